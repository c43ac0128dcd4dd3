/*
 * Records which files a user attached for one vehicle, or for all vehicles, and one document type
 * under a web-processing supplement. It also serves a single PDF upload and the fleet document
 * grid. SaveDocInToTable parses two '#'-delimited strings, collects validation failures in an
 * AppErrors, and only when none are recorded does it act on the file list. An empty list deletes
 * the records and the document folder. A non-empty list generates stored file names, merges them
 * with names already on file, and then either updates the existing record (copying the result to
 * related rows) or inserts a new one. IsSingleNameSegment guards the VIN and document type before
 * they become folder and file name parts. Upload and GetFileList manage an in-memory attachment
 * list capped at three, and FleetDocumentFetchRecords returns JSON rows for outstanding fleet
 * documents.
 */
#region Using Directives
using IRPMvc.Core.Models;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Transactions;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.WebProcessing;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Resources = Utility.Standard.Resources;
#endregion Using Directives
namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {
        /// <summary>
        /// othr is account#fleet#year#month#supplement#vin#doctype#Y/N, e.g.
        /// "1234#2#2024#12#0#ALL#ALL-All#Y"; the last field marks a common upload. doc holds
        /// '#'-separated entries, each a file name that may be followed by tab- or
        /// newline-separated text.
        /// </summary>
        [HttpPost]
        public ActionResult SaveDocInToTable(string doc, string othr)
        {
            AppErrors errors = new AppErrors();
            var context = webContext.ToSessionContext();
            SubmitVM vmModel = new SubmitVM();
            string strDupFileName = string.Empty;
            try
            {
                // A null doc becomes empty, so files holds one empty entry; when a record already
                // exists, that is handled as "delete all".
                doc = doc == null ? string.Empty : doc;
                string[] files = doc.Split('#');

                string[] Varibles = othr.Split('#');
                int intAccountNo = StringUtil.ConvertToInt(Varibles[0]);
                short shtFleetNo = StringUtil.ConvertToShort(Varibles[1].ToString());
                short shtFleetExpYear = StringUtil.ConvertToShort(Varibles[2].ToString());
                short shtFleetExpMonth = StringUtil.ConvertToShort(Varibles[3].ToString());
                short shtSuppNo = StringUtil.ConvertToShort(Varibles[4].ToString());
                string strVIN = Varibles[5].ToString() == "ALL" ? Resources.AppResources.lblForAllVehicle : Varibles[5].ToString();
                // Only the part before the first '-' is kept, so "CODE-Description" gives "CODE",
                // and "ALL" gives the all-document label.
                string strDocType = Varibles[6].ToString().Split('-')[0] == "ALL" ? Resources.AppResources.lblForAllDocument : Varibles[6].ToString().Split('-')[0];

                bool isCommonDocUpload = Varibles[7].ToString() == "Y" ? true : false;
                // The file grid applies when the request targets all vehicles, i.e. the VIN field
                // was "ALL".
                bool showFileGrid = (strVIN == Resources.AppResources.lblForAllVehicle) ? true : false;

                // strPath, e.g. "1234-2-2024-12-0-V1", becomes the per-key folder under the upload
                // root. strFolder, e.g. "1234_2_2024_12_0_V1", is the prefix of generated file
                // names.
                string strPath = intAccountNo.ToString()
                    + "-" + shtFleetNo.ToString()
                    + "-" + shtFleetExpYear.ToString()
                    + "-" + shtFleetExpMonth.ToString()
                    + "-" + shtSuppNo.ToString()
                    + "-" + strVIN;

                var strFolder = intAccountNo.ToString() + "_" + shtFleetNo.ToString() + "_" + shtFleetExpYear.ToString() + "_" + shtFleetExpMonth.ToString() + "_" + shtSuppNo.ToString() + "_" + strVIN;


                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(intAccountNo, shtFleetNo, shtFleetExpYear, shtFleetExpMonth, shtSuppNo);
                List<McsIrWebProcessDocDto> docVihDtoListForVin = new List<McsIrWebProcessDocDto>();
                List<McsIrWebProcessDocDto> docVihDtoListForAll = new List<McsIrWebProcessDocDto>();

                string uid1 = string.Empty;
                List<McsIrWebProcessDocDto> InsertMcsIrWebProcessDocDtos = new List<McsIrWebProcessDocDto>();

                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();
                List<VehicleDto> vehDtoList = new List<VehicleDto>();
                List<string> lstActiveDocforVIN = new List<string>();

                //Administrator permission to see all the data
                string strForAccessCondition = webContext.UserId;

                if (webContext.Role == "ADMINISTRATOR")
                {
                    strForAccessCondition = String.Empty;
                }

                // When the header exists but its status is neither INP nor ACR and PriorityInd is
                // empty, GENWEBP20 is recorded.
                McsIrWebProcessDto mcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(intAccountNo, shtFleetExpYear, shtFleetNo, shtSuppNo, strForAccessCondition);

                if (mcsIrWebProcessDto != null)
                {
                    if (mcsIrWebProcessDto != null && !StringUtil.equalsIgnoreCaseOr(mcsIrWebProcessDto.StatusInd, "INP", "ACR") && StringUtil.equalsIgnoreCase(mcsIrWebProcessDto.PriorityInd, ""))
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GENWEBP20));
                    }
                }

                // These first two lists use the all-vehicle label and feed only the common-upload
                // check below; both are fetched again after validation with the request's own
                // values.
                docVihDtoListForVin = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(intAccountNo, shtFleetExpYear, shtFleetNo, shtSuppNo, -1, string.Empty, shtFleetExpMonth, Resources.AppResources.lblForAllVehicle, false);

                docVihDtoListForAll = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(intAccountNo, shtFleetExpYear, shtFleetNo, shtSuppNo, -1, Resources.AppResources.lblForAllVehicle, shtFleetExpMonth, Resources.AppResources.lblForAllVehicle, false);

                List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtosDocType = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessVehDocDtos(intAccountNo, shtFleetExpYear, shtFleetExpMonth, shtFleetNo, shtSuppNo, string.Empty);

                // A common upload is rejected with IRPWEBP55 when vehicle-level document rows
                // exist, or when the VIN is blank and any row has a DocType or VinId other than
                // the all-vehicle label.
                if (isCommonDocUpload && (mcsIrWebProcessDocDtosDocType.Count > 0 || ((strVIN == null || strVIN.Trim() == string.Empty) && docVihDtoListForVin.Count > 0 && docVihDtoListForVin.Any(a => a.DocType != Resources.AppResources.lblForAllVehicle || a.VinId != Resources.AppResources.lblForAllVehicle))))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP55));
                }

                // A blank VIN is accepted only for grid or common uploads. In that case, the
                // document numbers with status OUTSTANDING are gathered for every vehicle on the
                // active supplement.
                if ((strVIN == null || strVIN.Trim() == string.Empty) && (showFileGrid || isCommonDocUpload))
                {
                    VehicleSupplementDto[] lstActSuppDto = _iVehicleQueryService.fetchVehicleACTSuppDetails(intAccountNo, shtFleetNo, shtFleetExpYear, shtFleetExpMonth, shtSuppNo);

                    foreach (VehicleSupplementDto actsuppdt in lstActSuppDto)
                    {
                        VehicleDto vehDto = _iVehicleQueryService.fetchVehicleDetails(actsuppdt.VehID, actsuppdt.SeqNo);
                        vehDtoList.Add(vehDto);
                        mcsDocumentRelIrpDtos.AddRange(_iDocumentQueryService.getMcsDocumentRelIrpLastUpdateDtoList(
                            StringUtil.ConvertToInt(intAccountNo),
                            StringUtil.ConvertToInt(shtFleetNo),
                            StringUtil.ConvertToInt(shtFleetExpYear),
                            StringUtil.ConvertToInt(shtFleetExpMonth),
                            actsuppdt.VehID,
                            strDocType
                            ));
                    }

                    foreach (McsDocumentRelIrpDto docRelIrp in mcsDocumentRelIrpDtos)
                    {
                        McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt((docRelIrp.DocNbr).ToString()));

                        if ((mcsDocumentDto != null) && (mcsDocumentDto.DocStatInd == DocumentStatus.OUTSTANDING))
                        {
                            lstActiveDocforVIN.Add(mcsDocumentDto.DocNbr.ToString());
                        }

                    }
                }
                else if (strVIN == null || strVIN.Trim() == string.Empty)
                {
                    // Any other blank VIN is a missing-field error.
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1287, Resources.AppResources.lblVin));
                }

                // The document type becomes a folder name and part of every generated file name,
                // so it must be present and a single path segment.
                if (strDocType == null || strDocType.Trim() == string.Empty)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1287, Resources.AppResources.lblDocumentType));
                }
                else if (!IsSingleNameSegment(strDocType))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1287, Resources.AppResources.lblDocumentType));
                }

                // A null VIN passes this test, because IsSingleNameSegment returns true for null.
                if (!IsSingleNameSegment(strVIN))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1287, Resources.AppResources.lblVin));
                }

                // For RWC supplements, DEV or AXF vehicles may submit only PLRTN, and all other
                // vehicles may not submit PLRTN; either mismatch records IRPWEBP46.
                if ((Constants.IsPlateReturnDate) && null != strVIN)
                {
                    VehicleDto vehDtoNew = _iVehicleQueryService.fetchVehicleDetails(strVIN);

                    if (null != vehDtoNew)
                    {
                        VehicleSupplementDto vehSuppDto = _iVehicleQueryService.fetchVehicleSupplementDetails(intAccountNo, shtFleetNo, shtFleetExpYear, shtFleetExpMonth, shtSuppNo, vehDtoNew.VehicleID);

                        if (null != vehSuppDto)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, "DEV", "AXF"))
                            {
                                if (!StringUtil.equalsIgnoreCase(strDocType, "PLRTN") && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "RWC"))
                                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP46, getDocumentFullName(strDocType, false), strVIN));
                            }

                            if (!StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, "DEV", "AXF"))
                            {
                                if (StringUtil.equalsIgnoreCase(strDocType, "PLRTN") && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "RWC"))
                                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP46, getDocumentFullName(strDocType, false), strVIN));
                            }

                        }

                    }
                }

                // These checks run only when the earlier validation recorded nothing.
                if (errors.size() == 0)
                {
                    var vehDocModelForcount = "";

                    // Grid and common uploads are stored under the all-vehicle label;
                    // single-vehicle uploads are stored under the VIN.
                    if (isCommonDocUpload || showFileGrid)
                    {
                        vehDocModelForcount = Resources.AppResources.lblForAllVehicle;
                    }
                    else
                    {
                        vehDocModelForcount = strVIN;
                    }
                    // After this swap, the folder, lookups and record use the all-document label
                    // for common uploads.
                    if (isCommonDocUpload)
                    {
                        strDocType = Resources.AppResources.lblForAllDocument;
                    }


                    docVihDtoListForVin = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(intAccountNo, shtFleetExpYear, shtFleetNo, shtSuppNo, -1, strDocType, shtFleetExpMonth, vehDocModelForcount, false);

                    docVihDtoListForAll = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(intAccountNo, shtFleetExpYear, shtFleetNo, shtSuppNo, -1, Resources.AppResources.lblForAllVehicle, shtFleetExpMonth, vehDocModelForcount, false);

                    // If the first matching record is already approved, IRPWEBP65 is recorded and
                    // nothing is saved.
                    if (docVihDtoListForVin.Count > 0 && StringUtil.equalsIgnoreCase(docVihDtoListForVin[0].DocStatus, WebprocessingDocStatus.Approved))
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP65, String.Format("VIN :" + vehDocModelForcount + " and "), getDocumentFullName(strDocType, false)));
                    }
                    else
                    {
                        string[] fileNames = null;
                        if (docVihDtoListForVin.Count > 0)
                            fileNames = docVihDtoListForVin[0].FileName.Split(',');

                        // The limit counts only the names already stored: with a limit of 5 and
                        // "a,b,c,d,e,f" on file, 6 > 5 fails; incoming files are not counted.
                        if (docVihDtoListForVin.Count > 0 && fileNames.Length > UtilSettings.MaxDocumentFileUploadLimit)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP68, UtilSettings.MaxDocumentFileUploadLimit.ToString(), vehDocModelForcount, isCommonDocUpload ? Resources.AppResources.lblForAllVehicle : getDocumentFullName(strDocType, false)));
                        }

                        if (!StringUtil.equalsIgnoreCase(strVIN, Resources.AppResources.lblForAllVehicle))
                        {
                            // isVINPresent receives errors so it can add its own failure; the
                            // all-vehicle label skips this check.
                            isVINPresent(intAccountNo, shtFleetNo, shtFleetExpYear, shtFleetExpMonth, shtSuppNo, strVIN, errors);
                        }

                    }

                }

                // Files and records are changed only when extractErrors reports nothing.
                if (AppUtil.extractErrors(errors) == null)
                {
                    if (files.Length > 0)
                    {
                        int index = 0;

                        string FilesDup = string.Empty;

                        string doc_vehIdc = string.Empty;

                        if (isCommonDocUpload || showFileGrid)
                        {
                            doc_vehIdc = Resources.AppResources.lblForAllVehicle;
                        }
                        else
                        {
                            doc_vehIdc = strVIN;
                        }

                        // For example, the upload root + "1234-2-2024-12-0-V1\TITLE". This folder
                        // is created, cleaned or deleted below.
                        string parentFolderPath = Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath + strPath + "\\" + strDocType;

                        // The all-document label is mapped back to the all-vehicle label here,
                        // because that is the DocType value stored on records (see the DocType
                        // assignment below).
                        List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtoList = _iMcsIrWebProcessDocCommandService.getMcsIrWebProcessFleetSupportDocDtos(intAccountNo, strDocType == Resources.AppResources.lblForAllDocument ? Resources.AppResources.lblForAllVehicle : strDocType, shtFleetExpYear, shtFleetNo, shtSuppNo, -1, shtFleetExpMonth, doc_vehIdc, false);

                        McsIrWebProcessDocDto McsIrWebProcessDocDto = null;

                        //if delete all the docs

                        if (files[0].Trim() == "" && mcsIrWebProcessDocDtoList.Count() > 0)
                        {
                            // An empty first entry with an existing record means every file was
                            // removed. Rows for this document type and rows with an empty type are
                            // deleted, then the folder's files and the folder itself.
                            _iMcsIrWebProcessDocCommandService.deleteMcsIrWebProcessDocDto(intAccountNo, strDocType == Resources.AppResources.lblForAllDocument ? Resources.AppResources.lblForAllVehicle : strDocType, shtFleetExpYear, shtFleetExpMonth, shtFleetNo, shtSuppNo, 0, strVIN);

                            _iMcsIrWebProcessDocCommandService.deleteMcsIrWebProcessDocDto(intAccountNo, string.Empty, shtFleetExpYear, shtFleetExpMonth, shtFleetNo, shtSuppNo, 0, strVIN);

                            if (Directory.Exists(parentFolderPath))
                            {

                                DirectoryInfo dir = new DirectoryInfo(parentFolderPath);

                                FileInfo[] fils = dir.GetFiles();

                                foreach (FileInfo file in fils)
                                {
                                    if (System.IO.File.Exists(file.FullName))
                                        System.IO.File.Delete(file.FullName);
                                }

                                // The files are removed first because a non-recursive
                                // Directory.Delete throws on a non-empty folder; that would reach
                                // the catch block and be rethrown.
                                System.IO.Directory.Delete(parentFolderPath);

                            }

                        }
                        else
                        {
                            // This method writes no file content; it records names and paths and
                            // prepares the folder.
                            if (StringUtil.isNotBlank(files[0].Trim()))
                            {
                                int remfileseq = 0;

                                if (!System.IO.Directory.Exists(parentFolderPath))
                                    System.IO.Directory.CreateDirectory(parentFolderPath);

                                if (mcsIrWebProcessDocDtoList.Count > 0)
                                {
                                    // New files continue the sequence from latestFileCount applied
                                    // to the names already stored.
                                    remfileseq = latestFileCount(mcsIrWebProcessDocDtoList[0].FileName);

                                }

                                for (int i = 0; i < files.Length; i++)
                                {

                                    // The file name is the text before the first tab; if that
                                    // still contains a newline, it is the text before the first
                                    // newline of the entry.
                                    string StrorgFileName = files[i].Split('\t')[0].ToString();

                                    if (StrorgFileName.Contains("\n"))
                                    {
                                        StrorgFileName = files[i].Split('\n')[0].ToString();
                                    }

                                    //If renaming files check for duplicate files then append with the uploaded file
                                    
                                    if (StrorgFileName.Contains('_') && StrorgFileName.Split('_')[0].ToString() == intAccountNo.ToString())
                                    {
                                        // A name beginning with "<account>_" is treated as an
                                        // already-stored name, e.g.
                                        // "1234_2_2024_12_0_V1_1_TITLE.pdf", and is kept unchanged
                                        // in the merged list.
                                        index++;
                                        strDupFileName = strDupFileName + (strDupFileName != "" ? ", " + StrorgFileName : StrorgFileName);
                                    }
                                    else
                                    {
                                        // Each new file gets the next sequence number. With two on
                                        // file, "scan.pdf" becomes
                                        // "1234_2_2024_12_0_V1_3_TITLE.pdf".
                                        remfileseq = remfileseq + 1;
                                        strPath = strPath + "-" + strVIN;
                                        strFolder = intAccountNo.ToString() + "_" + shtFleetNo.ToString() + "_" + shtFleetExpYear.ToString() + "_" + shtFleetExpMonth.ToString() + "_" + shtSuppNo.ToString();
                                        strFolder = strFolder + "_" + strVIN;
                                        string ext = Path.GetExtension(StrorgFileName);
                                        string _imagepath = string.Empty;
                                        if (mcsIrWebProcessDocDtoList.Count > 0)
                                        {
                                            _imagepath = strFolder + "_" + remfileseq.ToString() + "_" + strDocType.Trim() + ext.Trim();
                                            // While the merged list is still empty, the existing
                                            // record's FileName list is placed in front, so the
                                            // result is old names followed by new ones.
                                            strDupFileName = strDupFileName + (strDupFileName.Trim() != "" ? "," + _imagepath : mcsIrWebProcessDocDtoList[0].FileName + "," + _imagepath);
                                        }
                                        else
                                        {
                                            _imagepath = strFolder + "_" + remfileseq.ToString() + "_" + strDocType.Trim() + ext.Trim();

                                            strDupFileName = strDupFileName + (strDupFileName.Trim() != "" ? "," + _imagepath : _imagepath);
                                        }


                                        // FilesDup holds full paths of generated names only;
                                        // inserts use it as-is, while updates rebuild Path from
                                        // every merged name.
                                        if (StringUtil.isBlank(FilesDup))
                                        {
                                            FilesDup = parentFolderPath + "\\" + _imagepath;
                                        }
                                        else
                                        {
                                            FilesDup = FilesDup + "," + parentFolderPath + "\\" + _imagepath;
                                        }


                                    }
                                }

                                // update only one record for one VIN,one docType,one fleetNo,expYear and expMonth for webSubmitProcessing
                                McsIrWebProcessDocDto = new McsIrWebProcessDocDto();
                                // One record is kept per VIN, document type, fleet, expiry year
                                // and month.
                                McsIrWebProcessDocDto.AccountNbr = intAccountNo;
                                McsIrWebProcessDocDto.FlNbr = StringUtil.ConvertToShort(shtFleetNo);
                                McsIrWebProcessDocDto.FlExpCcyy = shtFleetExpYear;
                                McsIrWebProcessDocDto.FlExpMm = StringUtil.ConvertToShort(shtFleetExpMonth);
                                McsIrWebProcessDocDto.SupNbr = shtSuppNo;
                                McsIrWebProcessDocDto.FileName = strDupFileName;
                                McsIrWebProcessDocDto.Path = FilesDup;
                                McsIrWebProcessDocDto.DocStatus = WebprocessingDocStatus.Pending;
                                McsIrWebProcessDocDto.VinId = strVIN;
                                McsIrWebProcessDocDto.DocType = strDocType == Resources.AppResources.lblForAllDocument ? Resources.AppResources.lblForAllVehicle : strDocType;
                                McsIrWebProcessDocDto.OfficeId = context.OfficeId;
                                McsIrWebProcessDocDto.LastUpdTs = DateTime.Now;
                                McsIrWebProcessDocDto.CreateUserid = context.UserId;
                                McsIrWebProcessDocDto.CreateTs = DateTime.Now;
                                McsIrWebProcessDocDto.LastUpdUserid = context.UserId;
                                McsIrWebProcessDocDto.WorkstationId = context.WorkstationId;


                                if (mcsIrWebProcessDocDtoList.Count > 0)
                                {
                                    McsIrWebProcessDocDto.FileName = strDupFileName;

                                    // Path is rebuilt from every merged name so that it matches
                                    // FileName entry for entry, e.g. "a,b" gives
                                    // "<folder>\a,<folder>\b".
                                    string[] fileNamePath = strDupFileName.Split(',');
                                    string filePath = "";
                                    foreach (string fileName in fileNamePath)
                                    {
                                        if (filePath != "")
                                        {
                                            filePath = filePath + ",";
                                        }
                                        filePath = filePath + parentFolderPath + "\\" + fileName.Trim();
                                    }
                                    McsIrWebProcessDocDto.Path = filePath;
                                    // Uid1 copied from the existing row identifies which record
                                    // the update replaces.
                                    McsIrWebProcessDocDto.Uid1 = mcsIrWebProcessDocDtoList[0].Uid1;
                                    _iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocDto(McsIrWebProcessDocDto);

                                    //update all the records of same filename for make it consistent (If Others doc is not uploaded for VIN1 and uploaded with UPLOAD DIFFERENT DOC for VIN1 option)
                                    {
                                        // Rows with an empty document type for the same vehicle
                                        // key get the same FileName and Path, so both views of the
                                        // upload list the same files.
                                        List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtoForAllList = _iMcsIrWebProcessDocCommandService.getMcsIrWebProcessFleetSupportDocDtos(intAccountNo, String.Empty, shtFleetExpYear, shtFleetNo, shtSuppNo, -1, shtFleetExpMonth, doc_vehIdc, false);

                                        foreach (McsIrWebProcessDocDto allDoc in mcsIrWebProcessDocDtoForAllList)
                                        {
                                            allDoc.FileName = McsIrWebProcessDocDto.FileName;
                                            allDoc.Path = McsIrWebProcessDocDto.Path;
                                            _iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocDto(allDoc);
                                        }
                                    }

                                }
                                else
                                {
                                    // A new record is only queued here; it is inserted after every
                                    // branch has run.
                                    McsIrWebProcessDocDto.FileName = strDupFileName;
                                    McsIrWebProcessDocDto.Path = FilesDup;
                                    InsertMcsIrWebProcessDocDtos.Add(McsIrWebProcessDocDto);
                                }

                            }
                        }

                        // For a common upload with an existing record, files in the folder whose
                        // upper-cased names are not in the stored all-vehicle list are deleted.
                        // The list is read after the update above, so it already includes the new
                        // names.
                        if (strDocType == Resources.AppResources.lblForAllDocument && mcsIrWebProcessDocDtoList.Count > 0)
                        {
                            List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtoList2 = _iMcsIrWebProcessDocCommandService.getMcsIrWebProcessFleetSupportDocDtos(intAccountNo, Resources.AppResources.lblForAllVehicle, shtFleetExpYear, shtFleetNo, shtSuppNo, -1, shtFleetExpMonth, Resources.AppResources.lblForAllVehicle, false);

                            //remove all vin document from directory for common upload

                            if (mcsIrWebProcessDocDtoList2.Count > 0)
                            {
                                string[] actualfiles = mcsIrWebProcessDocDtoList2[0].FileName.ToUpper().Split(',');

                                for (int j = 0; j < actualfiles.Length; j++)
                                {
                                    actualfiles[j] = actualfiles[j].Trim();
                                }

                                DirectoryInfo fold = new DirectoryInfo(parentFolderPath);

                                if (fold.Exists)
                                {
                                    FileInfo[] fils = fold.GetFiles();
                                    foreach (FileInfo file in fils)
                                    {
                                        if (!actualfiles.Contains(file.Name.ToUpper()))
                                        {
                                            if (System.IO.File.Exists(parentFolderPath + "\\" + file.Name))
                                                System.IO.File.Delete(parentFolderPath + "\\" + file.Name);
                                        }
                                    }
                                }

                            }
                        }

                    }
                }

                if (InsertMcsIrWebProcessDocDtos.Count > 0)
                {

                    _iMcsIrWebProcessDocCommandService.insertMcsIrWebProcessDocDtos(InsertMcsIrWebProcessDocDtos);
                }

                if (AppUtil.extractMessages(errors) != null || AppUtil.extractErrors(errors) != null)
                {
                    // Errors and messages are copied into ModelState for the client.
                    _CoreUtil.setModelErrors(errors, ModelState);
                }

            }
            catch (Exception ex)
            {
                // The failure is logged, then rethrown wrapped with the same message text.
                logger.fatal("Exception in UserControl_InquiryView.saveDocInTable():" + ex.Message, ex);
                throw new Exception("Exception in UserControl_InquiryView.saveDocInTable():" + ex.Message, ex);
            }


            // Success is true only when extractErrors is null; otherwise Message carries
            // extractString of the errors.
            return Json(new { Success = !(AppUtil.extractErrors(errors) != null), Message = AppUtil.extractErrors(errors) != null ? AppUtil.extractString(errors) : "" });


        }

        private ActionResult Upload(SubmitVM model)
        {
            AppErrors errors = new AppErrors();
            // Only the form file named "UploadedFile_Name" is read; a missing or zero-length file
            // records GEN4072.
            var file = Request.Form.Files["UploadedFile_Name"];
            if (file != null && file.Length > 0 && !string.IsNullOrEmpty(file.FileName))
            {

                string fileName = Path.GetFileName(file.FileName);
                string extension = Path.GetExtension(file.FileName);
                // The extension must equal the PDF suffix, compared case-insensitively; anything
                // else records GEN4265.
                if (!extension.ToUpper().Equals(OO.CredentialFileSuffix.PDF.ToUpper()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("GEN4265", Resources.AppResources.lblAttached));
                }
                else
                {
                    var files = GetFileList(model);

                    // At most three attachments are allowed; a fourth records GEN4082, and a name
                    // already in the list records GEN4081.
                    if (files.Count < 3)
                    {
                        if (files.Select(a => a.AttachmentName).ToList().Contains(fileName))
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("GEN4081"));
                        }
                        else
                        {
                            var attachment = new SubmitVM.Attachment();

                            //Upload File to the desired path
                            if (!Directory.Exists(Utility.Standard.Util.Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath))
                            {
                                Directory.CreateDirectory(Utility.Standard.Util.Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath);
                            }

                            FileInfo f = new FileInfo(fileName);
                            // The application number is appended before the extension, so
                            // "scan.pdf" with ApplNbr 55 is saved as "scan_55.pdf" directly under
                            // the upload root.
                            string filename = fileName.Replace(f.Extension, string.Empty) + "_" + UtilSettings.SessionContext.ApplNbr.ToString() + extension;
                            string filepath = Utility.Standard.Util.Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath + filename;
                            file.SaveAs(filepath);
                            attachment.AttachmentName = fileName;
                            attachment.AttachmentId = "0";
                            files.Add(attachment);
                            // The rebuilt list keeps only id, name, time and user for each
                            // attachment; GEN4073 is then added to the message list.
                            model.AttchedDoc = files.Select(x => new SubmitVM.Attachment { AttachmentId = x.AttachmentId.ToString(), AttachmentName = x.AttachmentName, AttachmentTime = x.AttachmentTime, AttachmentUser = x.AttachmentUser }).ToList();
                            errors.addAppError(UtilSettings.ApplicationMessages("GEN4073"));
                        }
                    }
                    else
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages("GEN4082"));
                    }
                }

            }
            else
            {
                errors.addAppError(UtilSettings.ApplicationMessages("GEN4072"));
            }

            _CoreUtil.setModelErrors(errors, ModelState);
            // The full WebSubmitProcessing view is rendered again with the updated model and
            // messages.
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.WebSubmitProcessing.ToString(), model);
        }


        public ActionResult FleetDocumentFetchRecords(JQueryDataTableParamModel param)
        {
            List<string> actionList = new List<string>();
            List<string> returnList = new List<string>();
            var context = webContext.ToSessionContext();
            AppErrors errors = new AppErrors();

            // Keys come from posted form fields; a blank supplement number becomes 0.
            int intAccountNo = StringUtil.ConvertToInt(StringUtil.trimToEmpty(Request.Form["AccountNo"].ToString()));
            short shtFleetNumber = StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["FleetNo"].ToString()));
            short shtFleetExpYear = StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["FleetExpYear"].ToString()));
            short shtFleetExpMonth = StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["FleetExpMonth"].ToString()));
            short shtSuppNumber = StringUtil.isNotBlank(Request.Form["SupplementNo"].ToString()) ? StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["SupplementNo"].ToString())) : (Convert.ToInt16(0));
            string strcmndStr = string.Empty;
            bool bIsProcessingRd = false;
            bool bShowFileGrid = false;

            List<McsIrWebProcessDocDto> docVihDtoList = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessFleetDocDtos(intAccountNo, shtFleetExpYear, shtFleetNumber, shtSuppNumber, shtFleetExpMonth);

            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = _iDocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithOutstandingstatus(intAccountNo, shtFleetNumber, shtFleetExpYear, shtFleetExpMonth, shtSuppNumber, "FLT");

            // When any document row has type "ALL", every returned row is flagged as
            // ISPROCESSINGRD.
            if (docVihDtoList.Where(a => a.DocType == "ALL").Count() > 0)
            {
                bIsProcessingRd = true;
            }

            if (mcsDocumentRelIrpDtos.Count > 0)
            {
                foreach (McsDocumentRelIrpDto docDto in mcsDocumentRelIrpDtos)
                {
                    // Result is account, fleet, year, month and document type joined with
                    // CmndStrSep, followed by the flag, e.g. "1234|2|2024|12|TITLE|True" if the
                    // separator is '|'.
                    strcmndStr = string.Concat(intAccountNo.ToString() + Constants.CmndStrSep + shtFleetNumber + Constants.CmndStrSep + shtFleetExpYear + Constants.CmndStrSep + shtFleetExpMonth + Constants.CmndStrSep).ToString() + docDto.DocType + Constants.CmndStrSep + bIsProcessingRd.ToString();

                    bShowFileGrid = false;
                    // BShowFileGrid is set when a web-process document row of the same type
                    // exists, compared case-insensitively.
                    if (docVihDtoList.Where(a => StringUtil.equalsIgnoreCase(a.DocType, docDto.DocType)).Count() > 0)
                    {
                        bShowFileGrid = true;
                    }

                    // Each row is serialized to its own JSON string, so response is a list of
                    // JSON-encoded strings; actionList is cleared after each copy.
                    actionList.Add(JsonConvert.SerializeObject(new { DocNo = docDto.DocNbr, refNo = docDto.DocRefNbr, DOC_STAT_IND = docDto.DocStatus, DOC_TYPE_IND = docDto.DocType.ToString(), ISPROCESSINGRD = bIsProcessingRd, BShowFileGrid = bShowFileGrid, Result = strcmndStr }));
                    returnList.AddRange(actionList);
                    actionList.Clear();
                }
            }

            // sEcho is echoed back so the data table can match the response to its request.
            return Json(new
            {
                sEcho = param.sEcho,
                response = returnList
            });


        }

        #region util methods


        /// <summary>
        /// Returns true for null. Otherwise it rejects platform-invalid file name characters,
        /// either slash, and "." or ".." after trimming, so "TITLE" passes and "..\x" fails.
        /// </summary>
        private static bool IsSingleNameSegment(string name)
        {
            if (name == null)
                return true;
            string trimmed = name.Trim();
            return name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name.IndexOfAny(new[] { '\\', '/' }) < 0
                && trimmed != "."
                && trimmed != "..";
        }

        /// <summary>
        /// Copies only the trimmed name and the id of each attachment; a null AttchedDoc gives an
        /// empty list.
        /// </summary>
        private static List<SubmitVM.Attachment> GetFileList(SubmitVM model)
        {
            List<SubmitVM.Attachment> fileList = new List<SubmitVM.Attachment>();
            SubmitVM.Attachment attachment = null;
            if (model.AttchedDoc != null)
            {
                foreach (var file in model.AttchedDoc)
                {
                    attachment = new SubmitVM.Attachment();
                    string name = file.AttachmentName;
                    attachment.AttachmentName = name.Trim();
                    attachment.AttachmentId = file.AttachmentId;
                    fileList.Add(attachment);

                }
            }
            return fileList;
        }

        #endregion
    }
}
