/*
 * Builds the file-upload partial view for one vehicle document and provides helpers used around
 * the web submit flow. handleUpload reads the "id" query value and splits it into VIN, account,
 * fleet, expiry, supplement and document-type fields. It then loads the matching web-process
 * document rows and the process header, and turns each comma-separated file name and path pair
 * into an attachment row with a display status and a delete flag. The two query-string builders
 * pack SubmitVM fields into delimited strings and pass them through getCelticEncrypted.
 * getVehicleVinOustanding returns, as JSON, the VINs of a supplement's vehicles that match a typed
 * prefix.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Primitives;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using GenServiceLayer.Standard.Util;
using System.Web;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Authorization;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Models;
using Utility.Core.Extensions;

namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {
        /// <summary>
        /// NonAction stops MVC from exposing handleUpload as a routable action, so it runs only
        /// when other controller code calls it directly.
        /// </summary>
        [NonAction]
        public ActionResult handleUpload(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            SubmitVM model = new SubmitVM();
            ActionResult partialView = null;
            // Binds request values into the new model; Wait blocks on the async binder because
            // this method is synchronous.
            TryUpdateModelAsync(model).Wait();
            string encryptedQS = AppUtil.getQueryStringValue("id");
            if (StringUtil.isNotBlank(encryptedQS))
            {
                // The value is split exactly as received; no decryption step runs on it here.
                string decryptedQS = encryptedQS;
                string[] queryStrings = null;
                // Two separator formats are accepted: '?' when present, otherwise CmndStrSep.
                // Fields by position are 0 VIN or "ALL", 1 account, 2 fleet, 3 expiry year, 4
                // expiry month, 5 supplement and 6 document type, so "V1?1234?2?2024?12?0?TITLE"
                // fills all seven.
                if (encryptedQS.Contains('?'))
                {
                    queryStrings = decryptedQS.Split('?');
                }
                else
                {
                    queryStrings = decryptedQS.Split(Utility.Standard.Util.Constants.CmndStrSep);
                }
                if (queryStrings != null && queryStrings.Length > 0)
                {
                    // "ALL" is replaced by the localized all-vehicle label, which is the VIN value
                    // stored on records that cover every vehicle.
                    model.vin = queryStrings[0] == "ALL" ? AppResources.lblForAllVehicle : queryStrings[0];
                    model.AccountNo = StringUtil.ConvertToInt(queryStrings[1]);
                    model.FleetNbr = queryStrings[2];
                    model.FltExpYear = StringUtil.ConvertToShort(queryStrings[3]);
                    model.FltExpMm = queryStrings[4];
                    model.SupplementNo = StringUtil.ConvertToShort(queryStrings[5]);
                    string docType = queryStrings[6];

                    // The display name keeps the raw code: code "X" becomes "X-" followed by its
                    // VDOCTYP description in the user's language.
                    model.documentName = (docType + "-" + _iCodeTableQueryService.getCodeTableDesc("VDOCTYP", docType, webContext.UserLanguagePref));

                    model.FuelType = "Vehicle";

                    // The remap happens after documentName is built, so the page shows the raw
                    // code while the row filter below compares against the all-vehicle label.
                    docType = docType == "ALL" ? AppResources.lblForAllVehicle : docType;


                    // Passes string.Empty where SaveDocInToTable passes a document type, so rows
                    // of every type for this VIN come back; the filters below narrow them to
                    // docType.
                    List<McsIrWebProcessDocDto> docDtos = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(model.AccountNo.Value, model.FltExpYear.Value,
                                                StringUtil.ConvertToShort(model.FleetNbr), model.SupplementNo.Value, -1,
                                                string.Empty, StringUtil.ConvertToShort(model.FltExpMm), model.vin, false);

                    List<McsIrWebProcessDocDto> irWebProcessDocDtos = new List<McsIrWebProcessDocDto>();

                    string loggedInUser = webContext.UserId;
                    // An empty user id lets an administrator's header lookup match processes
                    // created by any user.
                    if (webContext.Role == "ADMINISTRATOR")
                    {
                        loggedInUser = string.Empty;
                    }
                    McsIrWebProcessDto webProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(model.AccountNo.Value, model.FltExpYear.Value,
                                                           StringUtil.ConvertToShort(model.FleetNbr), model.SupplementNo.Value, loggedInUser);
                    // When no rows exist, the grid flag and attachment list stay unset and the
                    // partial renders without attachments.
                    if (docDtos.Count > 0)
                    {
                        model.displayUploadGrid = true;

                        // While the process status is INP or ACR, every row of this document type
                        // is listed; in any other status only the first match is used.
                        if (StringUtil.equalsIgnoreCaseOr(webProcessDto.StatusInd, "INP", "ACR"))
                        {
                            irWebProcessDocDtos = docDtos.Where(a => a.DocType == docType).ToList();
                        }
                        else
                        {
                            irWebProcessDocDtos.Add(docDtos.Where(a => a.DocType == docType).FirstOrDefault());
                        }

                        model.AttchedDoc = new List<SubmitVM.Attachment>();

                        for (int i = 0; i < irWebProcessDocDtos.Count; i++)
                        {
                            if (irWebProcessDocDtos[i].FileName.Split(',').Count() > 0)
                            {
                                for (int j = 0; j < irWebProcessDocDtos[i].FileName.Split(',').Count(); j++)
                                {

                                    // The WPDOCS code table is read for each file and narrowed to
                                    // the entry whose value equals the row's DocStatus; the first
                                    // match's text becomes the displayed status.
                                    Dictionary<string, string> docStatus = _iCodeTableQueryService.getAllCodeTable("WPDOCS", webContext.UserLanguagePref);
                                    model.DocStatusList = AppUtil.getSelectListItemsWithCode(docStatus, false, "P").ToSelectListItems();
                                    model.DocStatusList = model.DocStatusList.Where(a => a.Value == irWebProcessDocDtos[i].DocStatus).ToList<SelectListItem>();
                                    SubmitVM.Attachment att = new SubmitVM.Attachment();
                                    att.AttachmentName = irWebProcessDocDtos[i].FileName.Split(',')[j];
                                    att.AttachmentTime = irWebProcessDocDtos[i].LastUpdTs;
                                    att.AttachmentUser = irWebProcessDocDtos[i].CreateUserid;
                                    att.docStatus = model.DocStatusList[0].Text;
                                    att.docRefNum = "";
                                    // FileName and Path are parallel comma lists, so the j-th name
                                    // pairs with the j-th path, e.g. "a.pdf,b.pdf" with
                                    // "D:\x\a.pdf,D:\x\b.pdf".
                                    string docPath = irWebProcessDocDtos[i].Path.Split(',')[j];

                                    // The stored path goes through getZenleVikForUrl and is
                                    // URL-encoded so it can travel in a link as the deleteMode
                                    // value.
                                    att.deleteMode = HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(docPath));

                                    // Deletion is offered only while the process is INP or ACR and
                                    // the document's status value is not "V".
                                    att.deleteAllowed = StringUtil.equalsIgnoreCaseOr(webProcessDto.StatusInd, "INP", "ACR") && !StringUtil.equalsIgnoreCase(model.DocStatusList[0].Value, "V") ? true : false;
                                    model.AttchedDoc.Add(att);
                                }
                                // For ACR or PEN, files from the first row of this type that are
                                // not already listed (trimmed name comparison) are appended, so no
                                // file name is shown twice.
                                if (StringUtil.equalsIgnoreCaseOr(webProcessDto.StatusInd, "ACR", "PEN"))
                                {
                                    McsIrWebProcessDocDto notSubmitted = docDtos.Where(a => a.DocType.Trim() == docType.Trim()).FirstOrDefault(); ;
                                    if (notSubmitted.FileName.Split(',').Count() > 0)
                                    {
                                        for (int j = 0; j < notSubmitted.FileName.Split(',').Count(); j++)
                                        {
                                            if (model.AttchedDoc.Where(a => a.AttachmentName.Trim() == notSubmitted.FileName.Split(',')[j].Trim()).Count() == 0)
                                            {
                                                Dictionary<string, string> docStatus = _iCodeTableQueryService.getAllCodeTable("WPDOCS", webContext.UserLanguagePref);
                                                model.DocStatusList = AppUtil.getSelectListItemsWithCode(docStatus, false, "P").ToSelectListItems();
                                                model.DocStatusList = model.DocStatusList.Where(a => a.Value == notSubmitted.DocStatus).ToList<SelectListItem>();
                                                SubmitVM.Attachment att = new SubmitVM.Attachment();
                                                att.AttachmentName = notSubmitted.FileName.Split(',')[j];
                                                att.AttachmentTime = notSubmitted.LastUpdTs;
                                                att.docStatus = model.DocStatusList[0].Text;
                                                att.docRefNum = "";
                                                string docPath = notSubmitted.Path.Split(',')[j];
                                                att.deleteMode = HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(docPath));
                                                att.deleteAllowed = StringUtil.equalsIgnoreCaseOr(webProcessDto.StatusInd, "INP", "ACR") && !StringUtil.equalsIgnoreCase(model.DocStatusList[0].Value, "V") ? true : false;
                                                model.AttchedDoc.Add(att);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                SubmitVM.Attachment att = new SubmitVM.Attachment();
                                att.AttachmentName = irWebProcessDocDtos[i].FileName;
                                att.AttachmentTime = irWebProcessDocDtos[i].LastUpdTs;
                                att.deleteAllowed = StringUtil.equalsIgnoreCaseOr(webProcessDto.StatusInd, "INP", "ACR") ? true : false;
                                model.AttchedDoc.Add(att);
                            }
                        }

                    }
                }
            }
            // The partial view is returned even when "id" is blank; the model then holds only the
            // values bound from the request.
            partialView = PartialView(ControllerConstants.DisplayPage.WebSubmitFileUpload.ToString(), model);
            return partialView;
        }

        private ActionResult BackBtnfromWebSubmit()
        {
            // Passes an encrypted "fromSubmit" marker to the WebProcessing ProcessRequest action,
            // asking it for the SR_Submitted_WP page.
            string encryptedExecuteFrom = _serviceUtil.getCelticEncrypted("fromSubmit");
            return RedirectToAction("ProcessRequest".ToString(), "WebProcessing".ToString(), new { displayPage = ControllerConstants.DisplayPage.SR_Submitted_WP.ToString(), fromSubmit = encryptedExecuteFrom });
        }

        /// <summary>
        /// Produces account#fleet#year#supplement##vin##N#0#0#month#submitSrc before encryption.
        /// For example, account 1234, fleet 2, year 2024, no supplement, VIN "V1" and month "12"
        /// give "1234#2#2024#-1##V1##N#0#0#12#submitSrc".
        /// </summary>
        [NonAction]
        private string DocumentTrackingSearchSetSearchQueryString(SubmitVM model)
        {
            StringBuilder searchQs = new StringBuilder();

            searchQs.Append(model.AccountNo.ToString() + "#");
            searchQs.Append(model.FleetNbr.ToString() + "#");
            searchQs.Append(model.FltExpYear.ToString() + "#");
            // A missing supplement number is written as -1.
            searchQs.Append((model.SupplementNo.HasValue? model.SupplementNo.ToString() : (-1).ToString()) + "#");
            searchQs.Append(StringUtil.trimToEmpty(string.Empty) + "#");
            searchQs.Append(StringUtil.trimToEmpty(model.vin) + "#");
            searchQs.Append(StringUtil.trimToEmpty(string.Empty) + "#");
            searchQs.Append("N#");
            searchQs.Append(0 + "#");
            searchQs.Append(0 + "#");
            searchQs.Append(model.FltExpMm == null ? "-1" : model.FltExpMm + "#");
            searchQs.Append("submitSrc");

            return _serviceUtil.getCelticEncrypted(searchQs.ToString());
        }
        /// <summary>
        /// Same idea with CmndStrSep: the SupplementList page name, then account, fleet, month,
        /// year and supplement (-1 when absent). An extra separator leaves one empty field before
        /// the "submitSrc" tail.
        /// </summary>
        [NonAction]
        private string DocumentSupplmentSearchSetSearchQueryString(SubmitVM model)
        {
            StringBuilder searchQs = new StringBuilder();

            searchQs.Append(ControllerConstants.DisplayPage.SupplementList.ToString() + Utility.Standard.Util.Constants.CmndStrSep);
            searchQs.Append(model.AccountNo.ToString() + Utility.Standard.Util.Constants.CmndStrSep);
            searchQs.Append(model.FleetNbr + Utility.Standard.Util.Constants.CmndStrSep);
            searchQs.Append(model.FltExpMm == null ? "-1" : model.FltExpMm + Utility.Standard.Util.Constants.CmndStrSep);
            searchQs.Append(model.FltExpYear.ToString() + Utility.Standard.Util.Constants.CmndStrSep);
            searchQs.Append((model.SupplementNo.HasValue ? model.SupplementNo.ToString() : (-1).ToString()) + Utility.Standard.Util.Constants.CmndStrSep);
            searchQs.Append(Utility.Standard.Util.Constants.CmndStrSep.ToString());
            searchQs.Append("submitSrc");

            return _serviceUtil.getCelticEncrypted(searchQs.ToString());
        }


        //Added For SideBoard Vin Auto Complete
        public ActionResult getVehicleVinOustanding(string prefixText, int count, string args)
        {

            // Uppercases and trims the prefix, so matching uses the same case whatever the user
            // typed.
            if (!string.IsNullOrEmpty(prefixText))
                prefixText = prefixText.ToUpper().Trim();

            int blockSize = Utility.Standard.Util.Constants.UtilSettings.BlockSize;


            int sortGridCol = Convert.ToInt32(HttpContext.Request.Query["iSortCol_0"]);
            // StringValues.ToString returns an empty string when the parameter is absent. Only the
            // exact value "asc" selects ascending; anything else, including a missing parameter,
            // selects descending.
            StringValues sDir = HttpContext.Request.Query["sSortDir_0"];

            string colName = null; 
                colName = "ACCOUNT_NBR";

            Utility.Standard.Vo.Enterprise.SortDirection sortCol;
            if (sDir.ToString()==null || sDir.ToString() == "asc")
            {
                sortCol = Utility.Standard.Vo.Enterprise.SortDirection.ASC;
            }
            else
            {
                sortCol = Utility.Standard.Vo.Enterprise.SortDirection.DESC;
            }

            int callType = 1; //1 for initial call, 2 for subsequent calls (to the database to get additional records)
            int accountNbr = 0;
            short fleetNbr = 0;
            short fltExpYear = 0;
            short supplementNbr = 0;
            short fltExpMm = 0;

            //Parse the arguments string
            if (StringUtil.isNotBlank(args))
            {
                // args is read as account#fleet#year#supplement#month, e.g. "1234#2#2024#0#12".
                // This order differs from the one DocumentTrackingSearchSetSearchQueryString
                // writes.
                string decryptedArgs = args.ToString();
                accountNbr = StringUtil.ConvertToInt(decryptedArgs.Split('#')[0]);
                fleetNbr = StringUtil.ConvertToShort(decryptedArgs.Split('#')[1]);
                fltExpYear = StringUtil.ConvertToShort(decryptedArgs.Split('#')[2]);
                supplementNbr = StringUtil.ConvertToShort(decryptedArgs.Split('#')[3]);
                fltExpMm= StringUtil.ConvertToShort(decryptedArgs.Split('#')[4]);
            }
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();

            // When no supplement matches, the loop is skipped and an empty JSON array is returned.
            SupplementDto suppDto= this._iSupplementQueryService.getSupplement(accountNbr, fleetNbr, fltExpYear, supplementNbr, fltExpMm);

            // callType 1 and BlockSize limit the fetch to the first block of vehicles, sorted by
            // ACCOUNT_NBR in the chosen direction and filtered by the prefix.
            List<VehicleSelectionDto> vDtos = _iVehicleQueryService.fetchWebProcessingSubmitVehicleSelectionDtos(colName, sortCol, accountNbr, fleetNbr, fltExpYear,
                                                                                                                supplementNbr, fltExpMm, callType, blockSize, prefixText, false);
            List<string> outstandindVins = new List<string>();
            if (suppDto != null)
            {
                bool docsRetrieved = false;
                foreach (VehicleSelectionDto vsd in vDtos)
                {
                    // A vehicle is included when IsPlateReturnDate is set, or when its service
                    // type is not DEV. checkForDocuments is called for each included vehicle
                    // before its VIN is added.
                    if (Utility.Standard.Util.Constants.IsPlateReturnDate || !StringUtil.equalsIgnoreCase(vsd.ServiceTypeInd, "DEV"))
                    {
                        docsRetrieved = this._iDocumentTrackingQueryService.checkForDocuments(accountNbr, fleetNbr, fltExpMm, fltExpYear, supplementNbr,
                                                                            "VEH", suppDto.SuppTypeInd, RequiredDocumentStatus.CREDENTIALS, sessionContext, ref appErrors,
                                                                            false, vsd.VehicleId, true);
                        outstandindVins.Add(vsd.Vin);
                    }

                }
            }
            // The response is a plain JSON array of VIN strings for the autocomplete.
            return Json(outstandindVins);

        }
    }
}
