/*
 * Handles the fleet and vehicle document part of a web-processing submission. It pushes approved
 * fleet documents into the document management system (DMS) and serves jQuery DataTables grids of
 * uploaded vehicle and fleet documents as JSON. It also renders a stored document as HTML and
 * deletes an uploaded document's record and folder. The grid and delete actions read the fleet
 * keys from '#'-separated strings, and the field order is not the same in every action. Grid rows
 * carry each file path in two forms, URL-encoded and encrypted with getCelticEncrypted, while the
 * upload and display actions decrypt incoming paths with getCelticDecrypted.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPUICOutbound.Standard;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Document = Utility.Core.Models.Document;

namespace IRPMvc.Core.Controllers
{
    public partial class WebProcessingController : BaseController
    {
        /// <summary>
        /// Uploadfile method for fleet documents
        /// </summary>
        /// <param name="mdlSubmit">SubmitVM</param>
        /// <returns>ActionResult</returns>
        [NonAction]
        public ActionResult UploadFleetDocumentToDMS(SubmitVM mdlSubmit)
        {
            string status = string.Empty;
            // Set when any grid row is ticked; if it is still false after the loop, the IRPWEBP33
            // message tells the user that nothing was selected.
            bool isFleetDocSelected = false;

            logger.debug("Entering WebProcessingController.UploadFleetDocumentToDMS()");
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors errors = new AppErrors();

            // Hides the office location field on the page that is re-rendered at the end of this
            // action.
            mdlSubmit.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_SubmitVMHelper, m => m.OfficeLoc).ToString()] = false;

            try
            {
                // These parsed keys identify the fleet and supplement for every query and update
                // below, so they must come from the same submitted model.
                var iAccountNbr = StringUtil.ConvertToInt(mdlSubmit.AccountNo);
                var iflExpCcyy = StringUtil.ConvertToShort(mdlSubmit.FltExpYear);
                var iflExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                var flNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                var supNbr = StringUtil.ConvertToShort(mdlSubmit.SupplementNo);
                var RegName = mdlSubmit.LegalName.ToString();

                // Loads the fleet's web-process document rows once, before the loop; each grid row
                // is then matched against this list by VIN and document type.
                var objList = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(iAccountNbr, iflExpCcyy, flNbr, supNbr, -1, string.Empty, iflExpMm, string.Empty, false);
                List<SubmitRowGridVM> selectedFleetdocumentTypes = mdlSubmit.SubmitFleetVMList.Where(a => a.SelectFlag == true).ToList();
                // Walks every grid row, not just the selected ones, so the document relation
                // lookup runs once per row either way.
                foreach (SubmitRowGridVM item in mdlSubmit.SubmitFleetVMList)
                {
                    isFleetDocSelected = isFleetDocSelected || item.SelectFlag == true;

                    // docDto can be null; the ?. operator then gives a null DocType, which the
                    // match below compares against.
                    var docDto = _iDocumentQueryService.getMcsDocumentRelIrpDto(StringUtil.ConvertToInt(item.DocNbr.ToString()));
                    // Takes the first row whose VinId and DocType match case-insensitively;
                    // duplicates after the first are ignored.
                    var objMcsirwebProcessDocDtoItem = objList.Where(a => StringUtil.equalsIgnoreCase(a.VinId, item.VinId) && StringUtil.equalsIgnoreCase(a.DocType, docDto?.DocType)).FirstOrDefault();
                    // The stored status is updated only for ticked rows that found a matching
                    // record; the new DTO takes Uid1 from that record and sets VinId blank.
                    if (item.SelectFlag == true && objMcsirwebProcessDocDtoItem != null)
                    {
                        var objMcsirwebProcessDocDto = new McsIrWebProcessDocDto();
                        objMcsirwebProcessDocDto.AccountNbr = iAccountNbr;
                        objMcsirwebProcessDocDto.FlExpCcyy = iflExpCcyy;
                        objMcsirwebProcessDocDto.FlExpMm = iflExpMm;
                        objMcsirwebProcessDocDto.FlNbr = flNbr;
                        objMcsirwebProcessDocDto.Uid1 = objMcsirwebProcessDocDtoItem.Uid1;
                        objMcsirwebProcessDocDto.LastUpdUserid = webContext.UserId;
                        objMcsirwebProcessDocDto.LastUpdTs = DateTime.Now;
                        objMcsirwebProcessDocDto.OfficeId = webContext.OfficeId;
                        objMcsirwebProcessDocDto.DocNbr = item.DocNbr;
                        objMcsirwebProcessDocDto.DocRefNbr = item.DocRefNbr;
                        objMcsirwebProcessDocDto.DocType = docDto?.DocType;
                        objMcsirwebProcessDocDto.WorkstationId = webContext.WorkstationId;
                        objMcsirwebProcessDocDto.DocStatus = item.FleetDocStatus;
                        objMcsirwebProcessDocDto.VinId = string.Empty;
                        _iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocStatusDto(objMcsirwebProcessDocDto);
                    }

                    // NEW START risk issue only approved
                    if (item.SelectFlag == true && StringUtil.equalsIgnoreCase(item.FleetDocStatus, Constants.WebprocessingDocStatus.Approved))
                    {
                        // Only ticked rows with Approved status reach the DMS steps; other
                        // statuses get just the status update above. The keys are copied to
                        // webContext for each such row, but sessionContext was built at method
                        // start, before these assignments.
                        isFleetDocSelected = true;
                        webContext.AccountNumber = iAccountNbr;
                        webContext.FleetNumber = flNbr;
                        webContext.FleetExpCcYy = iflExpCcyy;
                        webContext.FleetExpMm = iflExpMm;
                        webContext.SupplementNbr = supNbr;
                        webContext.RegistrantName = mdlSubmit.LegalName;
                        // Both the document and its relation record must exist, or this row does
                        // no DMS work and docRefNbr stays 0.
                        var objDocument = _iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt(item.DocNbr.ToString()));
                        // Stays 0 unless an upload returns a reference; the success messages
                        // further down depend on it.
                        long docRefNbr = 0;
                        if (objDocument != null && docDto != null)
                        {
                            // When the scan-link setting is not "Y", the document is marked
                            // satisfied directly and no file is uploaded.
                            if (!StringUtil.equalsIgnoreCase(Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
                            {
                                objDocument.DocStatInd = Constants.DocumentStatus.SATISFIED;
                                objDocument.LastUpdTs = DateTime.Now;
                                objDocument.LastUpdUserid = webContext.UserId;
                                objDocument.WorkStationId = webContext.WorkstationId;
                                objDocument.OfficeId = webContext.OfficeId;

                                _iDocumentCommandService.updateMcsDocumentDto(objDocument);
                                logger.info("McsDocumentDtoAfter : " + objDocument.getString());
                            }
                            else if (objDocument.DocRefNbr == 0)
                            {
                                // Reached only in scan-link mode, and only for documents with no
                                // DMS reference yet; documents that already have one are skipped.
                                // The document starts as OUTSTANDING with the row's queue id.
                                List<McsDocumentDto> lstobjMcsDocumentDto = new List<McsDocumentDto>();
                                objDocument.DocType = docDto.DocType;
                                objDocument.DocStatInd = Constants.DocumentStatus.OUTSTANDING;
                                objDocument.QueueId = item.QueueId;
                                lstobjMcsDocumentDto.Add(objDocument);

                                List<McsDocumentRelIrpDto> lstMcsDocumentRelIrpDto = new List<McsDocumentRelIrpDto>();
                                lstMcsDocumentRelIrpDto.Add(docDto);

                                string dmsRedirectionUrl = "";
                                // With no queue id, the redirection service is called first; both
                                // lists are passed by ref, so it may replace or fill them before
                                // the upload loop. Any errors it returns are collected.
                                if (item.QueueId == 0)
                                {
                                    webContext.ModuleName = "FLEET";
                                    errors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(sessionContext, "IRP", string.Empty, string.Empty, out dmsRedirectionUrl, ref lstobjMcsDocumentDto, ref lstMcsDocumentRelIrpDto));
                                }
                                // Uploads once per document in the list, each time using the same
                                // decrypted FilePath from the grid row, trimmed.
                                foreach (var objMcsDocumentDto in lstobjMcsDocumentDto)
                                {
                                    // upload file to dms
                                    var filesCount = _serviceUtil.getCelticDecrypted(item.FilePath);
                                    // The upload returns the DMS reference through docRefNbr; a
                                    // failed upload adds its errors and leaves the value as the
                                    // service set it.
                                    errors.addAppErrors(_iDocumentQueryService.uploadFileToDMSUsingWebService(sessionContext, filesCount.Trim(), objMcsDocumentDto.QueueId, 0, out docRefNbr));

                                    objMcsDocumentDto.LastUpdTs = DateTime.Now;
                                    objMcsDocumentDto.DocRefNbr = docRefNbr;
                                    // A positive reference marks the document satisfied; otherwise
                                    // it stays outstanding, though DocRefNbr is still written.
                                    if (docRefNbr > 0)
                                    {
                                        objMcsDocumentDto.DocStatInd = Constants.DocumentStatus.SATISFIED;
                                    }
                                    _iDocumentCommandService.updateMcsDocumentDto(objMcsDocumentDto);
                                    logger.info("McsDocumentDtoAfter : " + objDocument.getString());
                                }
                            }
                        }

                        // errors accumulates over the whole loop, so an error on an earlier row
                        // suppresses these messages for later rows. The messages can only appear
                        // in scan-link mode, because the other branch never sets docRefNbr.
                        if (!errors.isErrorFound() && docRefNbr > 0)
                        {
                            if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1450));
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP48));

                            }
                        }
                        // NEW END

                    }
                }
                if (!isFleetDocSelected)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP33));
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop; status and document updates already made for earlier
                // rows stay in place.
                logger.fatal("Exception in WebProcessingController.UploadFleetDocumentToDMS(): " + ex.Message, ex);
                errors.addAppError(new AppError("Exception in WebProcessingController.UploadFleetDocumentToDMS(): " + ex));
            }
            logger.debug("Exiting WebProcessingController.UploadFleetDocumentToDMS()");
            // Copies collected errors or messages into ModelState so the view shows them.
            if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);

            }

            // Both document panels are shown and the lists and dropdowns rebound, so the same
            // submit page re-renders with current data.
            mdlSubmit.isdisplayVehicleDocPanel = true;
            mdlSubmit.isdisplayFleetDocPanel = true;
            bindDocumentList(mdlSubmit);
            bindAllDropDowns(mdlSubmit);

            return View(ControllerConstants.DisplayPage.IRPWEBP_SUBMITFLEETINFO.ToString(), mdlSubmit);
        }

        /// <summary>
        /// This method is to display uploaded vehicle documents in a grid
        /// </summary>
        /// <param name="param"></param>
        /// <returns>Json dataset</returns>
        public ActionResult BindVehiceDocument(JQueryDataTableParamModel param)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            DataSet dsGetInfo = new DataSet();
            int AccountNbr = 0;
            short FleetExpCcyy = 0;
            short FleetExpMm = 0;
            short FleetNo = 0;
            short SupplementNo = 0;
            // Arguments has the form account#fleet#expYear#expMonth#supplement; fewer than five
            // parts makes an index throw.
            string res = this.Request.Form["Arguments"].ToString();
            AccountNbr = StringUtil.ConvertToInt(res.Split('#')[0]);
            FleetNo = StringUtil.ConvertToShort(res.Split('#')[1]);
            FleetExpCcyy = StringUtil.ConvertToShort(res.Split('#')[2]);
            FleetExpMm = StringUtil.ConvertToShort(res.Split('#')[3]);
            SupplementNo = StringUtil.ConvertToShort(res.Split('#')[4]);
            int pageSize = Constants.UtilSettings.BlockSize;

            #region Sort Order
            string sortExpression = string.Empty;
            SortDirection sortDir = SortDirection.ASC;
            // Maps grid column indexes to sort names; a blank result falls back to ACCOUNT_NBR.
            string[] colNames = { "Vin", "DocumentType", "FileName", "DocumentReferenceNumber", "DocumentStatus" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, colNames, out sortExpression, out sortDir);

            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "ACCOUNT_NBR";
            }
            #endregion

            // One-based page from the grid offset: with a block size of 10 and iDisplayStart 20,
            // currentPage is 20/10+1 = 3.
            int currentPage = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;

            // regDoc is the base list; rows from processDoc and irpProcessDoc are merged into it
            // below under the type and reference rules.
            var regDoc = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessVehDocDtos(AccountNbr, FleetExpCcyy, FleetNo, SupplementNo, FleetExpMm, string.Empty);
            var processDoc = _iMcsIrWebProcessDocCommandService.fetchMcsIrWebProcessVehDocDtos(AccountNbr, FleetExpCcyy, FleetExpMm, FleetNo, SupplementNo, "");
            var distinctVehProcess = _iMcsIrWebProcessDocCommandService.fetchMcsIrpWebProcessDocForALLDocument(AccountNbr, FleetExpCcyy, FleetExpMm, FleetNo, SupplementNo).OrderByDescending(x => x.DocRefNbr).ToList();
            var irpProcessDoc = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(AccountNbr, FleetExpCcyy, FleetNo, SupplementNo, -1, "", FleetExpMm, string.Empty, false);
            List<string> lstDocumentCode = new List<string>();
            List<string> lstDocRefNbr = new List<string>();
            // lstDocumentCode is still empty at this point, so every base row's reference number
            // is recorded once, without duplicates.
            foreach (var item in regDoc)
            {
                if (lstDocumentCode.Count == 0 || !lstDocumentCode.Contains(item.DocType))
                {
                    if (!lstDocRefNbr.Contains(item.DocRefNbr.ToString()))
                    {
                        lstDocRefNbr.Add(item.DocRefNbr.ToString());
                    }
                }
            }
            // Adds at most one processDoc row per document type: the first one seen wins, and its
            // type and reference are recorded.
            foreach (var item in processDoc)
            {
                if (!lstDocumentCode.Contains(item.DocType))
                {
                    regDoc.Add(item);
                    lstDocumentCode.Add(item.DocType);
                    lstDocRefNbr.Add(item.DocRefNbr.ToString());
                }
            }
            // An irpProcessDoc row is added when its reference is 0 or unseen, its type is unseen,
            // and regDoc has no row with the same type and VIN.
            foreach (var objitem in irpProcessDoc)
            {
                if (objitem.DocRefNbr == 0 || !lstDocRefNbr.Contains(objitem.DocRefNbr.ToString()))
                {
                    if (lstDocumentCode.Count == 0 || !lstDocumentCode.Contains(objitem.DocType))
                    {
                        if (regDoc.Where(a => a.DocType == objitem.DocType && a.VinId == objitem.VinId).Count() == 0)
                        {
                            regDoc.Add(objitem);
                            lstDocumentCode.Add(objitem.DocType.ToString());
                            lstDocRefNbr.Add(objitem.DocRefNbr.ToString());
                        }
                    }
                }
            }
            // Keeps only rows whose DocType matches a code in the VDOCTYP code table; the lookup
            // is skipped when the list is already empty.
            if (regDoc.Count > 0) // NEW Issue - unwanted record added
            {
                var vehicDocType = _iCodeTableQueryService.getAllFromCodeTable("VDOCTYP");
                regDoc = regDoc.Where(a => vehicDocType.Any(b => b.getTableCode().ToString() == a.DocType)).ToList();
            }
            // Stays -1 when no rows survive, which the client receives as the total.
            int iTotalRecords = -1;
            List<voVehicleDocument> lst = new List<voVehicleDocument>();
            voVehicleDocument item1 = null;
            string viewUrl = string.Empty;
            foreach (McsIrWebProcessDocDto item in regDoc)
            {
                var dir = string.Empty;
                item1 = new voVehicleDocument();
                item1.Vin = item.VinId;
                // Rows whose type equals the all-vehicle label keep that text; others show the
                // code-table description in the user's language.
                if (StringUtil.equalsIgnoreCase(item.DocType, AppResources.lblForAllVehicle))
                {
                    item1.DocumentType = item.DocType;
                }
                else
                {
                    item1.DocumentType = _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", item.DocType, webContext.UserLanguagePref);
                }
                var lstMcsDocument = _iDocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithOutstandingstatus(item.AccountNbr, (int)item.FlNbr, (int)item.FlExpCcyy, (int)item.FlExpMm, (int)item.SupNbr, "VEH");
                item1.FileName = item.FileName;
                item1.FilePath = item.Path;
                item1.DocRefNbr = item.DocRefNbr;
                item1.QueueId = item.QueueId;
                item1.DocNbr = item.DocNbr;
                item1.DocStatus = item.DocStatus;
                // A DMS view link is produced only for documents that already have a positive DMS
                // reference.
                if (item.DocRefNbr > 0)
                {
                    _iDocumentQueryService.getDmsRedirectionUrlForView(sessionContext, item.DocRefNbr, out dir);
                    item1.ViewDMSUrl = dir;
                }
                lst.Add(item1);
            }
            if (regDoc.Count > 0)
            {
                iTotalRecords = regDoc.Count;
            }
            string isInernal = webContext.IsInternal ? "Y" : "N";
            // "Y" only for internal users when at least one row is returned.
            string isDocAdded = (webContext.IsInternal && lst.Count > 0) ? "Y" : "N";

            // Column order the grid script reads by position: 0 counter, 1 VIN, 2 type, 3 file
            // name, 4 URL-encoded path, 5 internal flag, 6 DMS ref, 7 queue id, 8 doc number, 9
            // encrypted path, 10 has-ref flag, 11 view URL, 12 status. A blank status is sent as
            // Pending.
            IEnumerable<object[]> result = from t in lst select new object[] { "", //counter,
                                t.Vin, t.DocumentType, t.FileName, (t.FilePath == null || t.FilePath == string.Empty) ? "" : HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(t.FilePath)),
                                isInernal,t.DocRefNbr,t.QueueId,t.DocNbr, (t.FilePath == null || t.FilePath == string.Empty) ? "" : _serviceUtil.getCelticEncrypted(t.FilePath),(t.DocRefNbr > 0),
                                (t.ViewDMSUrl==null || t.ViewDMSUrl==string.Empty)?"":HttpUtility.UrlEncode(t.ViewDMSUrl),
                                StringUtil.isEmptyTrim(t.DocStatus)? Constants.WebprocessingDocStatus.Pending : t.DocStatus };

            // With no rows, -1 never exceeds the client-side limit, so IsClientSideBinding is
            // false.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = result,
                IsClientSideBinding = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                CurrentPage = currentPage,
                IsDocAdded = isDocAdded,
            });
        }
        /// <summary>
        /// This method is to display uploaded fleet documents in a grid
        /// </summary>
        /// <param name="param"></param>
        /// <returns>Json dataset</returns>
        public ActionResult BindFleetDocument(JQueryDataTableParamModel param)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            SubmitVM mdlSubmit = new SubmitVM();
            List<string> lstPropReq = new List<string>();
            lstPropReq.Add("AccountNo");
            lstPropReq.Add("FleetNbr");
            lstPropReq.Add("FltExpYear");
            lstPropReq.Add("FltExpMm");
            lstPropReq.Add("SupplementNo");
            lstPropReq.Add("LegalName");
            mdlSubmit.setDisableProp(lstPropReq);
            DataSet dsGetInfo = new DataSet();
            int AccountNbr = 0;
            short FleetExpCcyy = 0;
            short FleetExpMm = 0;
            short FleetNo = 0;
            short SupplementNo = 0;
            // Field order differs from BindVehiceDocument:
            // account#expYear#expMonth#fleet#supplement.
            string res = this.Request.Form["Arguments"].ToString();
            AccountNbr = StringUtil.ConvertToInt(res.Split('#')[0]);
            FleetExpCcyy = StringUtil.ConvertToShort(res.Split('#')[1]);
            FleetExpMm = StringUtil.ConvertToShort(res.Split('#')[2]);
            FleetNo = StringUtil.ConvertToShort(res.Split('#')[3]);
            SupplementNo = StringUtil.ConvertToShort(res.Split('#')[4]);
            #region Sort Order
            string sortExpression = string.Empty;
            SortDirection sortDir = SortDirection.ASC;
            string[] colNames = { "DocumentType", "FileName", "DocumentReferenceNumber", "DocumentStatus" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, colNames, out sortExpression, out sortDir);

            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "AccountNbr";
            }
            #endregion

            int iTotalRecords = -1;
            int currentPage = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;

            var objList = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessFleetDocDtos(AccountNbr, FleetExpMm, FleetExpCcyy, SupplementNo, FleetNo);
            List<voFleetDocument> lst = new List<voFleetDocument>();
            string viewUrl = string.Empty;
            foreach (McsIrWebProcessDocDto item in objList)
            {
                var dir = string.Empty;
                voFleetDocument item1 = new voFleetDocument();
                // Shown as code plus description, for example "AB - description", using
                // getFleetDocumentDescription.
                item1.DocumentType = item.DocType + " - " + getFleetDocumentDescription(item.DocType);
                item1.FileName = item.FileName;
                item1.FilePath = item.Path;
                item1.DocRefNbr = item.DocRefNbr;
                item1.QueueId = item.QueueId;
                item1.DocNbr = item.DocNbr;
                item1.DocStatus = item.DocStatus;

                // The view link is built only when the document has a positive DMS reference.
                if (item.DocRefNbr > 0)
                {
                    _iDocumentQueryService.getDmsRedirectionUrlForView(sessionContext, item.DocRefNbr, out dir);
                    item1.ViewDMSUrl = dir;
                }
                lst.Add(item1);
            }
            string isInernal = webContext.IsInternal ? "Y" : "N";
            string isDocAdded = (webContext.IsInternal && lst.Count > 0) ? "Y" : "N";
            string userId = webContext.UserId;
            string isSubmitted = "false";
            // Looks up the web-process record by account, expiry month and year, supplement and
            // user, without the fleet number; status CLS or PEN sends "true" to the grid.
            McsIrWebProcessDto irwebProcess = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(AccountNbr, FleetExpMm, FleetExpCcyy, SupplementNo, userId);
            if (irwebProcess != null && StringUtil.equalsIgnoreCaseOr(irwebProcess.StatusInd, "CLS", "PEN"))
            {
                isSubmitted = "true";
            }
            // Same layout as the vehicle grid minus the VIN, with isSubmitted inserted at index 5
            // after the internal flag.
            IEnumerable<object[]> result = from t in lst select new object[] { "", //counter,
                                t.DocumentType, t.FileName, (t.FilePath==null || t.FilePath==string.Empty)?"" : HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(t.FilePath)),
                                isInernal,isSubmitted,t.DocRefNbr,t.QueueId,t.DocNbr, (t.FilePath == null || t.FilePath == string.Empty) ? "" : _serviceUtil.getCelticEncrypted(t.FilePath),(t.DocRefNbr>0),
                                (t.ViewDMSUrl==null || t.ViewDMSUrl==string.Empty)?"":HttpUtility.UrlEncode(t.ViewDMSUrl),
                                StringUtil.isEmptyTrim(t.DocStatus)? Constants.WebprocessingDocStatus.Pending : t.DocStatus};
            // result is a deferred LINQ query, so Count() runs every row's projection (encoding
            // and encryption), and serialization runs it again. The total is 0, not -1, when there
            // are no rows.
            iTotalRecords = result.Count();
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = result,
                IsClientSideBinding = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                CurrentPage = currentPage,
                IsDocAdded = isDocAdded
            });
        }

        /// <summary>
        /// This method is to show scanned or uploaded fleet or vehicle document
        /// </summary>
        /// <param name="reportPath"></param>
        /// <returns></returns>
        public JsonResult ReportDisplayGridMultiSelect(string reportPath, string item)
        {
            string reportDesc = "Upoladed Image File";
            string html = null;
            // The decrypted value is a comma-separated list of paths, and item is a zero-based
            // index into it: for "a,b,c" with item "1", b is shown. An index past the end throws.
            string path = _serviceUtil.getCelticDecrypted(reportPath);
            string[] arr = path.Split(',');
            path = arr[StringUtil.ConvertToInt(item)];

            // Renders the chosen file into html through the shared report helper, in "D" mode.
            _CoreUtil.ShowOrPrintReport(path, reportDesc, "D", Constants.UtilSettings.AppUrl, out html, webContext, null);

            // Removes only that exact opening script tag and every closing tag; whatever sat
            // between them stays in the returned string.
            html = html.Replace("<script language='javascript' type='text/javascript'>", "").Replace("</script>", "");  // bug id 97404
            return Json(html);
        }

        /// <summary>
        /// Single-path form of ReportDisplayGridMultiSelect: decrypts reportPath, renders it,
        /// strips the same script tags and returns the HTML as JSON.
        /// </summary>
        public JsonResult ReportDisplayGridSelect(string reportPath)
        {
            string reportDesc = "Upoladed Image File";
            string html = null;
            string path = _serviceUtil.getCelticDecrypted(reportPath);
            _CoreUtil.ShowOrPrintReport(path, reportDesc, "D", Constants.UtilSettings.AppUrl, out html, webContext, null);
            html = html.Replace("<script language='javascript' type='text/javascript'>", "").Replace("</script>", "");  // bug id 97404
            return Json(html);
        }
        /// <summary>
        /// This method will delete scanned or uploaded document from grid
        /// </summary>
        /// <param name="args1"></param>
        /// <returns></returns>
        public JsonResult ReportDisplayGridDelete(string args1)
        {
            int AccountNo = 0;
            short flExpCcyy = 0;
            short flExpMm = 0;
            short flNbr = 0;
            short supNbr = 0;
            string DocType = string.Empty;
            string fileName = string.Empty;
            string folderName = string.Empty;
            // args1 fields by '#' position: 0 account, 1 fleet, 2 expiry year, 3 expiry month, 4
            // supplement, 7 document type, 8 URL-encoded encrypted path, 9 file name; 5 and 6 are
            // not read.
            if (args1 != null)
            {
                string[] arrArgs1 = args1.Split('#');
                // Count() here counts the characters of args1, so this only rejects an empty
                // string; fewer than ten fields makes an index throw.
                if (args1.Count() != 0)
                {
                    AccountNo = StringUtil.ConvertToInt(arrArgs1[0]);
                    flNbr = StringUtil.ConvertToShort(arrArgs1[1]);
                    flExpCcyy = StringUtil.ConvertToShort(arrArgs1[2]);
                    flExpMm = StringUtil.ConvertToShort(arrArgs1[3]);
                    supNbr = StringUtil.ConvertToShort(arrArgs1[4]);
                    DocType = arrArgs1[7].ToString();
                    string reportPath = HttpUtility.UrlDecode(arrArgs1[8]);
                    string imagePath = _serviceUtil.getCelticDecrypted(reportPath);
                    // Keeps the text before the first '-' of field 9 and passes it through
                    // StringUtil.clean.
                    fileName = StringUtil.clean(arrArgs1[9].Split('-')[0].ToString());
                }
            }

            // The database row is deleted before any path check. When args1 is null or empty, this
            // call runs with zero keys and empty names.
            _iMcsIrWebProcessDocCommandService.deleteMcsIrWebProcessDocDto(AccountNo, fileName, flExpCcyy, flExpMm, flNbr, supNbr, -1, DocType);

            // Folder name is account-fleet-year-month-supplement plus "-type" when a type is
            // given, for example 5-1-99-6-0-AB.
            string folderNameWithFlNbrSupNbr = AccountNo.ToString() + "-" + flNbr.ToString() + "-" + flExpCcyy.ToString() + "-" + flExpMm.ToString() + "-" + supNbr.ToString() + (DocType.Trim() == string.Empty ? string.Empty : "-" + DocType);
            string imagePath1 = Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath + folderNameWithFlNbrSupNbr + "\\" + fileName;
            string uploadFolderPath = Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath + folderNameWithFlNbrSupNbr;
            // Both paths must resolve inside the upload root; otherwise an empty JSON string is
            // returned and no files are touched.
            if (!IsInsideFolder(Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath, imagePath1) || !IsInsideFolder(Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath, uploadFolderPath))
            {
                return Json(string.Empty);
            }
            // The file-name path is treated as a directory: its files are deleted first, because
            // Directory.Delete without recursion fails on a non-empty folder.
            if (System.IO.Directory.Exists(imagePath1))
            {
                List<string> filesCountTemp = System.IO.Directory.GetFiles(imagePath1).ToList();
                foreach (string file in filesCountTemp)
                {
                    System.IO.File.Delete(file);
                }
                System.IO.Directory.Delete(imagePath1);
            }
            // The per-fleet folder is removed only when it has no subfolders left; leftover files
            // in it would make this delete throw.
            if (System.IO.Directory.Exists(Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath + folderNameWithFlNbrSupNbr))
            {
                if (System.IO.Directory.GetDirectories(Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath + folderNameWithFlNbrSupNbr).Count() == 0)
                {
                    System.IO.Directory.Delete(Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath + folderNameWithFlNbrSupNbr);
                }
            }

            // An empty string is returned as JSON on both the success and the rejected-path route.
            string html = string.Empty;
            return Json(html);
        }

        /// <summary>
        /// Resolves both paths to absolute form and checks by prefix whether the target lies under
        /// the base folder.
        /// </summary>
        private static bool IsInsideFolder(string basePath, string targetPath)
        {
            string baseFull = System.IO.Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath)
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            string targetFull = System.IO.Path.GetFullPath(targetPath);
            return targetFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }


    }
}
