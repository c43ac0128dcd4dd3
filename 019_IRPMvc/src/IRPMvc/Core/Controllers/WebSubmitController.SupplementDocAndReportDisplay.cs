/*
 * Serves the supplement-document part of the web submission screen. It lists a fleet's uploaded
 * support documents as a jQuery DataTables JSON payload, and it shows one or several stored
 * reports through _CoreUtil.ShowOrPrintReport. It also deletes uploaded document records along
 * with their files and any folders left empty. The listing and delete actions both read a
 * '#'-separated argument string whose first five fields are account, fleet, jurisdiction, expiry
 * year and expiry month. The document-tracking helpers form a chain: DocumentTrackingFetchGridRows
 * calls the database fetch, which asks DocumentTrackingSorting for a direction, then regroups rows
 * per vehicle before they are converted to grid view models.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPMvc.Core.Controllers;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Utility.Core.Models;
using Utility.Core.Models.WebProcessing;
using Utility.Standard.Dto;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Interface;
using System.Web;
using DocumentTrackingGridRowVM = Utility.Core.Models.Document.DocumentTrackingVM.DocumentTrackingGridRowVM;

namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {
        /// <summary>
        /// Builds the support-document grid for the fleet named in the posted "Arguments" field. It
        /// answers in the DataTables shape (sEcho, iTotalRecords, iTotalDisplayRecords, aaData)
        /// plus flags for the scroll bar, page number and delete button.
        /// </summary>
        public ActionResult BindSupplementtDocument(JQueryDataTableParamModel param)
        {
            SessionContext context = webContext.ToSessionContext();
            SubmitVM vmModel = new SubmitVM();
            List<string> disableProp = new List<string>();
            disableProp.Add("AccountNo");
            disableProp.Add("FleetNbr");
            disableProp.Add("FltExpYear");
            disableProp.Add("FltExpMm");
            disableProp.Add("SupplementNo");
            disableProp.Add("LegalName");
            // Marks the screen's header fields as disabled on the view model.
            vmModel.setDisableProp(disableProp);

            DataSet dsLogdetails = new DataSet();
           
            int accountNo = 0;
            Int16 fleetNo = 0;
            Int16 jurLd = 0;
            Int16 expiredYear = 0;
            Int16 expiredMonth = 0;

            // Keys are taken only when the string splits into more than five parts. For example,
            // "1001#2#5#30#6#X" gives account 1001, fleet 2, jurisdiction 5, year 30 and month 6.
            // With five or fewer parts every key stays 0.
            string searchIds = Request.Form["Arguments"].ToString();

            if (searchIds.Split('#').Count() > 5)
            {
                accountNo = searchIds.Split('#')[0].ConvertToInt();
                fleetNo = searchIds.Split('#')[1].ConvertToShort();
                jurLd = searchIds.Split('#')[2].ConvertToShort();
                expiredYear = searchIds.Split('#')[3].ConvertToShort();
                expiredMonth = searchIds.Split('#')[4].ConvertToShort();
            }
            int totalCount = -1;
            // Integer division turns the row offset into a one-based page: offset 50 with a block
            // size of 25 gives 50/25+1 = 3.
            int pageNo = param.iDisplayStart / Convert.ToInt32(UtilSettings.BLOCK_SIZE) + 1;
            _iMcsIrWebProcessDocCommandService.getMcsIrWebProcessFleetSupportDocDtos(accountNo, vmModel.FleetDocumentName, jurLd, fleetNo, expiredMonth, -1, expiredYear, string.Empty, false);
            // Each returned row maps one-to-one onto a voSupportDocument, and its description is
            // looked up from the document type.
            List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtos = _iMcsIrWebProcessDocCommandService.getMcsIrWebProcessFleetSupportDocDtos(accountNo, vmModel.documentName, jurLd, fleetNo, expiredMonth, -1, expiredYear, string.Empty, false);
            List<voSupportDocument> voSupportDocuments = new List<voSupportDocument>();
            foreach (McsIrWebProcessDocDto dt in mcsIrWebProcessDocDtos)
            {
                string viewDMSUrl = string.Empty;
                voSupportDocument supportDocument = new voSupportDocument();
                supportDocument.DocumentType = dt.DocType;
                supportDocument.DocDescription = getFleetDocumentDescription(dt.DocType);
                supportDocument.FileName = dt.FileName;
                supportDocument.FilePath = dt.Path;
                supportDocument.DocRefNbr = dt.DocRefNbr;
                supportDocument.QueueId = dt.QueueId;
                supportDocument.DocNbr = dt.DocNbr;
                supportDocument.DocStatus = dt.DocStatus;
                // A DMS view URL is requested only for documents with a positive reference number;
                // the others keep ViewDMSUrl unset, which becomes "" in the grid row.
                if (dt.DocRefNbr > 0)
                {
                    _iDocumentQueryService.getDmsRedirectionUrlForView(context, dt.DocRefNbr, out viewDMSUrl);
                    supportDocument.ViewDMSUrl = viewDMSUrl;
                }

                voSupportDocuments.Add(supportDocument);
            }
            string isInernal = context.IsInternal ? "Y" : "N";
            // The delete button is offered only to internal users, and only when at least one
            // document exists.
            string deleteButton = context.IsInternal && voSupportDocuments.Count > 0 ? "Y" : "N";
            string userId = context.UserId;
            string isSubmitted = "false";
            McsIrWebProcessDto mcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(accountNo, jurLd, fleetNo, expiredMonth, userId);
            // Becomes "true" when a web-process record exists with status CLS or PEN, compared
            // case-insensitively; a null record leaves it "false". Both flags are sent as strings
            // on every row.
            if (mcsIrWebProcessDto != null && mcsIrWebProcessDto.StatusInd.equalsIgnoreCaseOr("CLS", "PEN")) { isSubmitted = "true"; }
            // Each row is a positional array that the client reads by index, so inserting a column
            // shifts every later index. Columns 3 and 9 carry the same value: the path run through
            // _serviceUtil.getZenleVikForUrl and URL-encoded, or "" when the path is null or
            // empty. Column 12 falls back to WebprocessingDocStatus.Pending when the status is
            // blank.
            var results = (from t in voSupportDocuments
                           select new object[]
                           {
                               "",
                               t.DocDescription,
                               t.FileName,
                               t.FilePath == null || t.FilePath == string.Empty ? String.Empty : System.Web.HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(t.FilePath)),
                               isInernal,
                               isSubmitted,
                               t.DocRefNbr,
                               t.QueueId,
                               t.DocNbr,
                               t.FilePath == null || t.FilePath == string.Empty ? "" : System.Web.HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(t.FilePath)),
                               t.DocRefNbr > 0,
                               t.ViewDMSUrl == null || t.ViewDMSUrl == string.Empty ? "" : System.Web.HttpUtility.UrlEncode(t.ViewDMSUrl),
                               t.DocStatus.isEmptyTrim() ? Utility.Standard.Util.Constants.WebprocessingDocStatus.Pending : t.DocStatus,
                               t.DocumentType
                           });

            // The total and display counts are the same number, because the whole list is returned
            // without server-side paging. The scroll bar flag turns on once that count exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            totalCount = results.Count();
            int totalNumber = totalCount;
            var result = Json(new
            {
                param.sEcho,
                iTotalRecords = totalNumber,
                iTotalDisplayRecords = totalCount,
                aaData = results,
                blnShowScrollBar = (totalCount > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                pagebnoforscrl = pageNo,
                deleteButton = deleteButton
            });
            return result;
        }

        /// <summary>
        /// Passes reportPath through _serviceUtil.getCelticDecrypted, trims it, and hands it to
        /// ShowOrPrintReport in mode "D". The message that comes back is returned as JSON.
        /// </summary>
        public JsonResult ReportDisplayGridSelect(string reportPath, string item)
        {
            string fileName = "Upoladed Image File";
            string msg = null;
            string filepath = _serviceUtil.getCelticDecrypted(reportPath).Trim();
            _CoreUtil.ShowOrPrintReport(filepath, fileName, "D", UtilSettings.AppUrl, out msg, webContext);
            // Only this exact opening-tag text and the closing tag are removed, leaving the script
            // body for the client to run.
            msg = msg.Replace("<script language='javascript' type='text/javascript'>", "").Replace("</script>", "");
            return Json(msg);
        }
       
        /// <summary>
        /// The decrypted text is a comma-separated list, and item is the zero-based index of the
        /// path to show. For example, "a,b,c" with item "1" shows "b". An index at or past the
        /// count throws IndexOutOfRangeException.
        /// </summary>
        public JsonResult ReportDisplayGridMultiSelect(string reportPath, string item)
        {
            string fileName = "Upoladed Image File";
            string msg = null;
            string html = _serviceUtil.getCelticDecrypted(reportPath);
            string[] filePaths = html.Split(',');
            html = filePaths[item.ConvertToInt()];
            _CoreUtil.ShowOrPrintReport(html, fileName, "D", UtilSettings.AppUrl, out msg, webContext);
            msg = msg.Replace("<script language='javascript' type='text/javascript'>", "").Replace("</script>", "");
            return Json(msg);
        }

        /// <summary>
        /// Expects args1 to hold at least ten '#'-separated fields. Fields 0–4 are the keys, 7 is a
        /// label used both as a filter and as a folder suffix, 8 is the URL-encoded encrypted path,
        /// and 9 is text whose part before its first '-' is the equipment type. Fields 5 and 6 are
        /// not read.
        /// </summary>
        public JsonResult ReportDisplayGridDelete(string args1)
        {
            int accountNo = 0;
            Int16 fleetNbr = 0;
            Int16 jurisdictionLd = 0;
            Int16 flExpCcyy = 0;
            Int16 flExpMm = 0;            
            string isVIN = string.Empty;
            string equipType = string.Empty;
            string docPath = string.Empty;
            string filepath = string.Empty;
            string filepath1 = string.Empty;
            if (args1 != null)
            {
                string[] args = args1.Split(new char[] { '#' });
                if (args1.Count() != 0)
                {
                    accountNo = args[0].ConvertToInt();
                    fleetNbr = args[1].ConvertToShort();
                    jurisdictionLd = args[2].ConvertToShort();
                    flExpCcyy = args[3].ConvertToShort();
                    flExpMm = args[4].ConvertToShort();
                    filepath1 = args[7].ToString();
                    string encryptedFilePath = HttpUtility.UrlDecode(args[8]);
                    filepath = _serviceUtil.getCelticDecrypted(encryptedFilePath);
                    equipType = args[9].Split('-')[0].ToString().clean();
                }
            }
            string msg = string.Empty;
            // When field 7 matches lblForAllVehicle case-insensitively, every record returned for
            // the keys and equipment type is deleted whatever its path, no files are touched, and
            // lblDocumentType is returned.
            if (StringUtil.equalsIgnoreCase(filepath1, Utility.Standard.Resources.AppResources.lblForAllVehicle))
            {
                List<McsIrWebProcessDocDto> dtoObjects = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNo, jurisdictionLd, fleetNbr, flExpMm, -1, equipType, flExpCcyy, filepath1, false);
                foreach (McsIrWebProcessDocDto d in dtoObjects)
                {
                    _iMcsIrWebProcessDocCommandService.deleteMcsIrWebProcessDocDto(d.AccountNbr, d.DocType, d.FlExpCcyy, d.FlExpMm, d.FlNbr, d.SupNbr, d.Uid1, d.VinId);
                }
                msg = Utility.Standard.Resources.AppResources.lblDocumentType;
            }
            else
            {
                List<McsIrWebProcessDocDto> dtoObjects = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNo, jurisdictionLd, fleetNbr, flExpMm, -1, string.Empty, flExpCcyy, filepath1, false);
                foreach (McsIrWebProcessDocDto dt in dtoObjects)
                {
                    // Only records whose stored path equals the decrypted path are removed, and
                    // docPath keeps the last one matched. If none match, docPath stays empty, its
                    // split has a single element, and the file step below is skipped.
                    if (StringUtil.equalsIgnoreCase(dt.Path, filepath))
                    {
                        _iMcsIrWebProcessDocCommandService.deleteMcsIrWebProcessDocDto(dt.AccountNbr, dt.DocType, dt.FlExpCcyy, dt.FlExpMm, dt.FlNbr, dt.SupNbr, dt.Uid1, dt.VinId);
                        docPath = dt.Path;
                    }
                }
                String[] docPaths = docPath.Split("\\");
                // Rebuilds the upload folder name, with field 7 appended directly and no
                // separator. For example, account 1001, fleet 2, jurisdiction 5, year 30, month 6
                // and field 7 "V1" give "1001-2-5-30-6V1". A blank or whitespace-only field 7 adds
                // nothing.
                string filepat = accountNo.ToString() + "-" + fleetNbr.ToString() + "-" + jurisdictionLd.ToString() + "-" + flExpCcyy.ToString() + "-" + flExpMm.ToString() + (filepath1.Trim() == string.Empty ? string.Empty : filepath1);
                // The subfolder is the second-to-last backslash segment of the record path,
                // meaning the folder that directly holds the file: "...\abc\doc.pdf" gives "abc".
                string deleteFilePath = ReportFolderPath.IRP.WebUserDocumentUploadPath + filepat + "\\" + (docPaths.Length > 1 ? docPaths[docPaths.Length - 2] : string.Empty);
                // Both the fleet folder and the subfolder must pass IsInsideUploadFolder before
                // anything on disk is deleted or removed.
                bool withinUploadFolder = IsInsideUploadFolder(ReportFolderPath.IRP.WebUserDocumentUploadPath + filepat) && IsInsideUploadFolder(deleteFilePath);
                if (withinUploadFolder && docPaths.Length > 1 && Directory.Exists(deleteFilePath))
                {
                    List<string> files = Directory.GetFiles(deleteFilePath).ToList();

                    foreach (string p in files)
                    {
                        // Only the file whose full path matches the record path, compared
                        // case-insensitively, is deleted; any other files in the subfolder stay.
                        if (StringUtil.equalsIgnoreCase(p, docPath))
                            System.IO.File.Delete(p);
                    }

                    // The subfolder is listed again after the deletion and is removed only when no
                    // files remain.
                    files = Directory.GetFiles(deleteFilePath).ToList();

                    if (files.Count == 0)
                    {
                        Directory.Delete(deleteFilePath);
                    }
                }
                if (withinUploadFolder && Directory.Exists(ReportFolderPath.IRP.WebUserDocumentUploadPath + filepat))
                {
                    // The fleet folder is removed only when it has no subdirectories left.
                    if (Directory.GetDirectories(ReportFolderPath.IRP.WebUserDocumentUploadPath + filepat).Count() == 0)
                    {
                        Directory.Delete(ReportFolderPath.IRP.WebUserDocumentUploadPath + filepat);
                    }
                }
                msg = Utility.Standard.Resources.AppResources.lblDocument;
            }
            return Json(msg);
        }

        /// <summary>
        /// Chains the database fetch with the view-model conversion. totalcount is passed by ref,
        /// so the caller gets the count the query service sets.
        /// </summary>
        private List<DocumentTrackingGridRowVM> DocumentTrackingFetchGridRows(JQueryDataTableParamModel param, int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, short supplementNo, int vehicleId, int pageNo, ref int totalcount)
        {
            List<McsDocumentTrackingVO> documentTrackingEDmsCumulativeVOs = DocumentTrackingFetchMcsDocumentTrackingVosFromDatabase(param, accountNo, fleetNo, fleetExpCcYy, fleetExpMm, supplementNo, vehicleId, pageNo, ref totalcount);

            List<DocumentTrackingGridRowVM> gridRowVmList = DocumentTrackingConvertDocTrackVoToDocTrackVm(documentTrackingEDmsCumulativeVOs);
            return gridRowVmList;
        }

        /// <summary>
        /// Returns the sort direction and writes the column name into sortingText. A non-zero
        /// iSortCol_0 picks that entry from param.sColumns, so "A,B,C" with index 2 gives "C".
        /// Index 0, a null param or a blank name falls back to PLATE_NBR. sSortDir_0 equal to
        /// "asc", in any case, gives Asc; any other non-null value gives Desc.
        /// </summary>
        private SortDirection DocumentTrackingSorting(JQueryDataTableParamModel param, ref string sortingText)
        {
            SortDirection direction;

            Int32 iSortCol = ((String)Request.Form["iSortCol_0"]).ConvertToInt();
            StringValues sSortDir = Request.Form["sSortDir_0"];
            if (iSortCol != 0)
            {
                sortingText = (param == null) ? "PLATE_NBR" : param.sColumns.Split(',')[iSortCol];
            }
            if ((sortingText == null) || (sortingText.Trim() == string.Empty))
            {
                sortingText = "PLATE_NBR";
            }
            if (sSortDir.ToString() is null || StringUtil.equalsIgnoreCase((string)sSortDir, "asc"))
            {
                direction = SortDirection.Asc;
            }
            else
            {
                direction = SortDirection.Desc;
            }
            return direction;
        }

        /// <summary>
        /// Fetches one page of tracking rows ordered by VEH_ID in the direction from
        /// DocumentTrackingSorting, using UtilSettings.BlockSize as the page size.
        /// </summary>
        private List<McsDocumentTrackingVO> DocumentTrackingFetchMcsDocumentTrackingVosFromDatabase(JQueryDataTableParamModel param, int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, short supplementNo, int vehicleId, int pageNo, ref int totalcount)
        {
            string sortingText = string.Empty;
            SortDirection direction = DocumentTrackingSorting(param, ref sortingText);
            List<McsDocumentTrackingVO> documentTrackingEDmsCumulativeVOs =
                _iDocumentQueryService.getMcsDocumentTrackingVos(accountNo, fleetNo, fleetExpCcYy, fleetExpMm, supplementNo, vehicleId, null, "VEH_ID", direction, pageNo, UtilSettings.BlockSize, ref totalcount);

            List<McsDocumentTrackingVO> filteredDocumentTrackingEDmsCumulativeVOs = new List<McsDocumentTrackingVO>();

            // Goes through vehicles in first-seen order and, for each, takes at most one row per
            // DocumentsOrder name, in enum declaration order, matching document types through
            // DocumentsEnumToConstants. Rows whose type maps to no enum name are dropped, and so
            // are second rows of the same type for the same vehicle, because FirstOrDefault keeps
            // the first.
            string[] documentsOrderString = Enum.GetNames(typeof(DocumentsOrder));
            foreach (var vehId in documentTrackingEDmsCumulativeVOs.Select(a => a.VehId).Distinct())
            {
                var filteredMcsDocs = documentTrackingEDmsCumulativeVOs.Where(a => a.VehId == vehId).ToList();
                for (int i = 0; i < documentsOrderString.Length; ++i)
                {
                    var filteredMcsDoc = filteredMcsDocs.FirstOrDefault(a => a.DocType == DocumentsEnumToConstants[documentsOrderString[i]]);
                    if (filteredMcsDoc == null)
                    {
                        continue;
                    }
                    // A blank status is replaced with "N" on the row object itself, so the
                    // returned list carries the changed value.
                    if (filteredMcsDoc.DocStatus.isBlank())
                        filteredMcsDoc.DocStatus = "N";
                    filteredDocumentTrackingEDmsCumulativeVOs.Add(filteredMcsDoc);
                }
            }
            return filteredDocumentTrackingEDmsCumulativeVOs;
        }
    }
}
