/*
 * Handles the vehicle-document part of a web submission: it checks the submitted vehicle rows,
 * updates their web-processing document status, and for rows that are selected and approved either
 * marks the enterprise document satisfied or, when the scan-link setting is "Y", gets a DMS scan
 * queue and uploads the row's files. A first pass over the rows only checks whether any row is
 * selected. A second pass sends each row to one of three branches: all vehicles with all
 * documents, all vehicles with one document type, or a single vehicle. A single AppErrors instance
 * collects errors and messages, and one SessionContext is changed and handed to the services. The
 * method then updates fleet-level processing, copies the results into ModelState, rebinds the
 * lists and returns the WebSubmit view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IRPMvc.Core.Controllers;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Utility.Core.Interface;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Standard.Resources;

namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {
        #region public method Definitions
        #region Submit Action Method Defination
        /// <summary>
        /// UploadVehicleDocumentToDMS
        /// </summary>
        /// <param name="mdlSubmit"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult UploadVehicleDocumentToDMS(Utility.Core.Models.WebProcessing.SubmitVM mdlSubmit)
        {
            string redirectURL = string.Empty;
            // Becomes true as soon as any submitted row has SelectFlag set. It decides between the
            // IRPBILL48 error, added when nothing is selected, and the IRPWEBP67 message added
            // near the end.
            bool isselectFlag = false;
            bool isOutStandingDocument = false;
            string selectListMsg = string.Empty;

            logger.info("Entering WebSubmitController.UploadVehicleDocumentToDMS()");
            // One SessionContext object serves the whole request. The approved-row code below
            // overwrites its account, fleet, TIN, USDOT and module fields. Values set while
            // handling one row are still on the object when a later row calls the DMS services.
            SessionContext webAppContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            // Hides the office-location control by setting its visibility entry to false, using
            // the id the helper builds from the OfficeLoc expression. It runs before the try
            // block, so it holds even when processing throws.
            mdlSubmit.VisiblePropDictionary[WelvidexGenericHtmlHelper.cIdForController(_SubmitVMHelper, (Utility.Core.Models.WebProcessing.SubmitVM m) => m.OfficeLoc).ToString()] = false;
            try
            {
                // These five converted keys (account, expiry year, expiry month, fleet,
                // supplement) are reused for every lookup and update below. Most service calls
                // receive them in an order that differs from the order they are declared, so check
                // each call's argument order when changing one.
                int accountNbr = StringUtil.ConvertToInt(mdlSubmit.AccountNo);
                short flExpCcyy = StringUtil.ConvertToShort(mdlSubmit.FltExpYear);
                short flExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                short flNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                short supNbr = StringUtil.ConvertToShort(mdlSubmit.SupplementNo);
                // Existing web-process document rows for this fleet and supplement, loaded once.
                // The branches below search this list for the row whose Uid1 is copied into each
                // status-update DTO.
                List<Utility.Standard.Dto.IRP.McsIrWebProcessDocDto> webProcessingDtoGetDocList = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNbr, flExpCcyy, flNbr, supNbr, -1, string.Empty, flExpMm, string.Empty, false);
                // Only isselectFlag is carried out of this first pass. The lookups made inside the
                // loop live in locals scoped to each iteration, and no update is sent from here.
                if(StringUtil.isNotBlank(mdlSubmit.SubmitVehicleVMList.ToString()))
                {
                    foreach (var item in mdlSubmit.SubmitVehicleVMList)
                    {
                        string DocType = string.Empty;
                        string OtherModelJson = string.Empty;
                        isselectFlag = isselectFlag || item.SelectFlag;
                        Utility.Standard.Dto.IRP.McsDocumentRelIrpDto mcsDocumentRelIrpDto = new Utility.Standard.Dto.IRP.McsDocumentRelIrpDto();
                        Utility.Standard.Dto.IRP.McsIrWebProcessDocDto webProcessingDtoGet = new Utility.Standard.Dto.IRP.McsIrWebProcessDocDto();
                        // Rows whose VinId matches either "all" label, compared without regard to
                        // case, get no per-document lookup in this pass.
                        if (!StringUtil.equalsIgnoreCaseOr(item.VinId, AppResources.lblForAllVehicle, AppResources.lblForAllDocument))
                        {
                            mcsDocumentRelIrpDto = _iDocumentQueryService.getMcsDocumentRelIrpDto(StringUtil.ConvertToInt(item.DocNbr.ToString()));
                            // The null test inside the predicate means a missing relation record
                            // produces no match instead of an exception. FirstOrDefault gives the
                            // first matching row, or null when none match.
                            webProcessingDtoGet = webProcessingDtoGetDocList.Where(a => mcsDocumentRelIrpDto != null && StringUtil.equalsIgnoreCase(a.VinId, item.VinId) && StringUtil.equalsIgnoreCase(a.DocType, mcsDocumentRelIrpDto.DocType)).FirstOrDefault();
                        }
                    }
                }
                // With no selected row, the IRPBILL48 error is added. That makes extractErrors
                // non-null, so the processing block below is skipped.
                if (!isselectFlag)
                {
                    appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPBILL48));
                }
                // The update pass runs only when extractErrors gives null, meaning no error has
                // been recorded so far. In practice that means at least one row was selected.
                if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // Each row takes exactly one branch. Rows that match neither "all" condition
                    // fall into the final else branch, and so do unselected rows that carry the
                    // all-vehicle label.
                    foreach (var item in mdlSubmit.SubmitVehicleVMList)
                    {
                        List<Utility.Standard.Dto.IRP.McsIrWebProcessDocDto> webProcessingDtoGetDocListByDocNbr = null;
                        // Both VinId and DocType are compared with the same all-vehicle label, and
                        // the row must be selected. A row with the all-vehicle VinId and any other
                        // DocType goes to the next branch instead.
                        if (StringUtil.equalsIgnoreCase(item.VinId, AppResources.lblForAllVehicle) && StringUtil.equalsIgnoreCase(item.DocType, AppResources.lblForAllVehicle) && item.SelectFlag)
                        {
                            string selectedFiltrdRadioButton = item.DocType;
                            // Only the first row of this result is used. It is stamped and saved,
                            // and it supplies the Path and FileName copied onto every generated
                            // entry.
                            webProcessingDtoGetDocListByDocNbr = _iMcsIrWebProcessDocCommandService.fetchMcsIrpWebProcessDocForALLDocument(accountNbr, flExpCcyy, flExpMm, flNbr, supNbr);
                            // The Uid1 for every generated entry comes from the preloaded row
                            // whose DocType equals the all-vehicle label.
                            Utility.Standard.Dto.IRP.McsIrWebProcessDocDto webProcessingDtoGet = webProcessingDtoGetDocList.Where(a => StringUtil.equalsIgnoreCase(a.DocType, AppResources.lblForAllVehicle)).FirstOrDefault();
                            // These are the vehicle documents the tracking service returns for
                            // this fleet, using the "VEH" argument. The keys are converted again
                            // from the model, and the fleet number comes before the expiry year
                            // and month.
                            List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto> documentsToBeProcessed = _iDocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithOutstandingstatus(StringUtil.ConvertToInt(mdlSubmit.AccountNo), StringUtil.ConvertToShort(mdlSubmit.FleetNbr), StringUtil.ConvertToShort(mdlSubmit.FltExpYear), StringUtil.ConvertToShort(mdlSubmit.FltExpMm), StringUtil.ConvertToShort(mdlSubmit.SupplementNo), "VEH");
                            List<Utility.Standard.Dto.IRP.McsIrWebProcessDocDto> webProcessingDtoGetList = new List<Utility.Standard.Dto.IRP.McsIrWebProcessDocDto>();
                            // If the all-documents fetch returns nothing, no entries are built.
                            // The list stays empty and the loop at the next step does no work for
                            // this row.
                            if (webProcessingDtoGetDocListByDocNbr != null && webProcessingDtoGetDocListByDocNbr.Count > 0)
                            {
                                // Before the per-document entries are built, the first fetched row
                                // is stamped with the session's workstation, office and user, the
                                // current time, and the status submitted on the row, and then
                                // saved.
                                webProcessingDtoGetDocListByDocNbr[0].WorkstationId = webAppContext.WorkstationId;
                                webProcessingDtoGetDocListByDocNbr[0].OfficeId = webAppContext.OfficeId;
                                webProcessingDtoGetDocListByDocNbr[0].LastUpdUserid = webAppContext.UserId;
                                webProcessingDtoGetDocListByDocNbr[0].LastUpdTs = DateTime.Now;
                                webProcessingDtoGetDocListByDocNbr[0].DocStatus = item.VehicleDocStatus;
                                _iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocStatusDto(webProcessingDtoGetDocListByDocNbr[0]);
                                // Builds one in-memory entry per tracked document. The VIN comes
                                // from the vehicle looked up by the document's VehId, the fleet
                                // keys from the document, and DocRefNbr and status from the
                                // submitted row. Nothing here is saved; the entries drive the DMS
                                // loop below.
                                foreach (var doc in documentsToBeProcessed)
                                {
                                    Utility.Standard.Dto.IRP.VehicleDto vehicleDtoDoc = _iVehicleQueryService.fetchVehicleDetails(doc.VehId);
                                    Utility.Standard.Dto.IRP.McsIrWebProcessDocDto webProcessingDto = new Utility.Standard.Dto.IRP.McsIrWebProcessDocDto();
                                    webProcessingDto.AccountNbr = accountNbr;
                                    webProcessingDto.FlExpCcyy = doc.FlExpCcyy;
                                    webProcessingDto.FlExpMm = doc.FlExpMm;
                                    webProcessingDto.FlNbr = doc.FlNbr;
                                    webProcessingDto.Uid1 = webProcessingDtoGet.Uid1;
                                    webProcessingDto.VinId = vehicleDtoDoc.VIN;
                                    webProcessingDto.LastUpdUserid = webAppContext.UserId;
                                    webProcessingDto.LastUpdTs = DateTime.Now;
                                    webProcessingDto.OfficeId = webAppContext.OfficeId;
                                    webProcessingDto.DocNbr = doc.DocNbr;
                                    webProcessingDto.DocRefNbr = item.DocRefNbr;
                                    webProcessingDto.DocType = doc.DocType;
                                    webProcessingDto.WorkstationId = webAppContext.WorkstationId;
                                    webProcessingDto.DocStatus = item.VehicleDocStatus;
                                    webProcessingDto.SupNbr = doc.SupNbr;
                                    webProcessingDto.Path = webProcessingDtoGetDocListByDocNbr[0].Path;
                                    webProcessingDto.FileName = webProcessingDtoGetDocListByDocNbr[0].FileName;
                                    webProcessingDtoGetList.Add(webProcessingDto);
                                }
                            }
                            // Shared by every entry of this row. The first document handled while
                            // it is still 0 uploads each file and then records its own queue id.
                            // Example: FilePath "a.pdf,b.pdf", with documents on queues 11 and 12.
                            // The first uploads both files with (11, 0), queueId becomes 11, and
                            // the second calls the upload with ("", 12, 11).
                            long queueId = 0;
                            foreach (var webProcessingDto in webProcessingDtoGetList)
                            {
                                isselectFlag = isselectFlag || item.SelectFlag;
                                // Only selected rows whose submitted status equals Approved,
                                // compared without regard to case, reach the document and DMS
                                // steps. For any other row, the collected errors are copied into
                                // ModelState at the else.
                                if (item.SelectFlag && StringUtil.equalsIgnoreCase(item.VehicleDocStatus, Utility.Standard.Util.Constants.WebprocessingDocStatus.Approved))
                                {
                                    isselectFlag = true;
                                    // These context fields are read back through the getters in
                                    // the registrant lookup and are also carried to the DMS
                                    // services. The registrant name is taken from the submitted
                                    // model.
                                    webAppContext.AccountNumber = accountNbr;
                                    webAppContext.FleetNumber = flNbr;
                                    webAppContext.FleetExpCcYy = flExpCcyy;
                                    webAppContext.FleetExpMm = flExpMm;
                                    webAppContext.SupplementNbr = supNbr;
                                    webAppContext.RegistrantName = mdlSubmit.LegalName;
                                    Utility.Standard.Dto.IRP.VehicleDto vehicleDto = null;
                                    Utility.Standard.Dto.IRP.RegistrantDto registrantDto = null;
                                    // vehicleDto is set to null just above, so the lookup runs for
                                    // every entry whose VIN is not the all-vehicle label.
                                    if (webProcessingDto.VinId != AppResources.lblForAllVehicle && (vehicleDto == null || vehicleDto.VIN != webProcessingDto.VinId))
                                    {
                                        vehicleDto = _iVehicleQueryService.fetchVehicleDetails(webProcessingDto.VinId);
                                        // The registrant is found by the fleet keys stored on the
                                        // context plus the vehicle id. Its TIN and USDOT number
                                        // are stored on the context for the DMS calls.
                                        registrantDto = _iVehicleQueryService.fetchRegistrantDetails(Convert.ToInt32(webAppContext.getAccountNumber()), webAppContext.getFleetNumber(), webAppContext.getFleetExpCcYy(), webAppContext.getFleetExpMm(), webAppContext.getSupplementNbr(), vehicleDto.VehicleID);
                                        webAppContext.Tin = registrantDto.TIN;
                                        webAppContext.UsdotNo = registrantDto.UsdotNo;
                                    }
                                    Utility.Standard.Dto.Enterprise.McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt(webProcessingDto.DocNbr.ToString()));
                                    // The relation record is looked up from the generated entry's
                                    // DocNbr. Both it and the document
                                    // record must exist, or this document is skipped without an
                                    // error.
                                    Utility.Standard.Dto.IRP.McsDocumentRelIrpDto mcsDocumentRelIrpDto1 = _iDocumentQueryService.getMcsDocumentRelIrpDto(StringUtil.ConvertToInt(webProcessingDto.DocNbr.ToString()));
                                    if (mcsDocumentDto != null && mcsDocumentRelIrpDto1 != null)
                                    {
                                        // Unless the scan-link setting equals "Y" (compared
                                        // without regard to case), the document is marked
                                        // SATISFIED straight away and saved, with no file upload.
                                        if (!StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
                                        {
                                            mcsDocumentDto.DocStatInd = Utility.Standard.Util.Constants.DocumentStatus.SATISFIED;
                                            mcsDocumentDto.LastUpdTs = DateTime.Now;
                                            mcsDocumentDto.LastUpdUserid = webAppContext.UserId;
                                            mcsDocumentDto.WorkStationId = webAppContext.WorkstationId;
                                            mcsDocumentDto.OfficeId = webAppContext.OfficeId;
                                            _iDocumentCommandService.updateMcsDocumentDto(mcsDocumentDto);
                                            logger.info("McsDocumentDtoBefore : " + webProcessingDto.getString() + " ,McsDocumentDtoAfter : " + mcsDocumentDto.getString());
                                        }
                                        else
                                        {
                                            // DMS path. The document is reset to OUTSTANDING with
                                            // the entry's type, and single-item lists are passed
                                            // by ref, so the loop below works on whatever
                                            // documents the scan service leaves in the list.
                                            List<Utility.Standard.Dto.Enterprise.McsDocumentDto> mcsDocumentDtoList = new List<Utility.Standard.Dto.Enterprise.McsDocumentDto>();
                                            mcsDocumentDto.DocType = webProcessingDto.DocType;
                                            mcsDocumentDto.DocStatInd = Utility.Standard.Util.Constants.DocumentStatus.OUTSTANDING;
                                            // In this branch the entry takes its QueueId from the
                                            // stored document. The zero test that follows
                                            // therefore asks whether the document already has a
                                            // scan queue.
                                            webProcessingDto.QueueId = mcsDocumentDto.QueueId;
                                            mcsDocumentDtoList.Add(mcsDocumentDto);
                                            List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = new List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto>();
                                            mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDto1);
                                            string redirectionUrl = "";
                                            long docrefNbr = 0;
                                            if (webProcessingDto.QueueId == 0)
                                            {
                                                webAppContext.ModuleName = "VEHICLE";
                                                // A scan queue is requested only for a document
                                                // without one. The module is set to VEHICLE and the
                                                // VIN is passed as the lookup value, and any errors
                                                // the service returns are added to appErrors.
                                                appErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(webAppContext, "IRP", "VIN", vehicleDto.VIN, out redirectionUrl, ref mcsDocumentDtoList, ref mcsDocumentRelIrpDtos));
                                            }
                                            foreach (var kvp in mcsDocumentDtoList)
                                            {
                                                if (queueId == 0)
                                                {
                                                    // FilePath holds comma-separated paths, and each
                                                    // part is uploaded. An empty FilePath splits into
                                                    // one empty string, so one upload call is still
                                                    // made.
                                                    string[] split = item.FilePath.Split(',');
                                                    if (split != null)
                                                    {
                                                        foreach (string x in split)
                                                        {
                                                            // docrefNbr is an out value, so each upload
                                                            // overwrites it. Only the number from the last file
                                                            // in the list is kept on the document.
                                                            appErrors.addAppErrors(_iDocumentQueryService.uploadFileToDMSUsingWebService(webAppContext, x, kvp.QueueId, queueId, out docrefNbr));
                                                        }

                                                    }
                                                    queueId = kvp.QueueId;
                                                }
                                                else
                                                {
                                                    appErrors.addAppErrors(_iDocumentQueryService.uploadFileToDMSUsingWebService(webAppContext, string.Empty, kvp.QueueId, queueId, out docrefNbr));
                                                }
                                                kvp.LastUpdTs = DateTime.Now;
                                                kvp.DocRefNbr = docrefNbr;
                                                // The document becomes SATISFIED only when the
                                                // upload returned a positive reference number.
                                                // Otherwise it is saved as OUTSTANDING with a new
                                                // timestamp.
                                                if (docrefNbr > 0)
                                                {
                                                    kvp.DocStatInd = Utility.Standard.Util.Constants.DocumentStatus.SATISFIED;
                                                }
                                                _iDocumentCommandService.updateMcsDocumentDto(kvp);
                                                logger.info("McsDocumentDtoAfter : " + kvp.getString());
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Runs for each entry that is not selected and approved. It
                                    // copies what appErrors holds at that point, and the same
                                    // entries can be copied again at the end of the method.
                                    _CoreUtil.setModelErrors(appErrors, ModelState);
                                }
                            }

                        }
                        else if ((StringUtil.equalsIgnoreCase(item.VinId, AppResources.lblForAllVehicle)) && item.SelectFlag)
                        {
                            string selectedFiltratedRadioButton = item.DocType;
                            webProcessingDtoGetDocListByDocNbr = _iMcsIrWebProcessDocCommandService.fetchMcsIrWebProcessVehDocDtos(accountNbr, flExpCcyy, flExpMm, flNbr, supNbr, selectedFiltratedRadioButton);
                            // Shared across this row's documents in the same way as in the
                            // all-documents branch: the first document with a queue uploads the
                            // files, and later ones pass that queue id with an empty path.
                            long queueId = 0;
                            foreach (var webProcessingDto in webProcessingDtoGetDocListByDocNbr)
                            {
                                Utility.Standard.Dto.IRP.McsDocumentRelIrpDto mcsDocumentRelIrpDto1 = _iDocumentQueryService.getMcsDocumentRelIrpDto(StringUtil.ConvertToInt(webProcessingDto.DocNbr.ToString()));
                                // Rows whose document number has no relation record are skipped
                                // silently.
                                if (mcsDocumentRelIrpDto1 == null)
                                {
                                    continue;
                                }
                                // The match uses the row's VinId, which is the all-vehicle label
                                // here, together with the relation's document type. A row with no
                                // match is skipped before any update.
                                Utility.Standard.Dto.IRP.McsIrWebProcessDocDto webProcessingDtoGet = webProcessingDtoGetDocList.Where(a => StringUtil.equalsIgnoreCase(a.VinId, item.VinId) && StringUtil.equalsIgnoreCase(a.DocType, mcsDocumentRelIrpDto1.DocType)).FirstOrDefault();
                                if (webProcessingDtoGet == null)
                                {
                                    continue;
                                }
                                // The real vehicle is found through the relation's VehId, because
                                // the submitted row carries only the label.
                                Utility.Standard.Dto.IRP.VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(mcsDocumentRelIrpDto1.VehId);
                                // The status update is saved for every matched document before the
                                // approval test, so rows with a rejected or other status still
                                // have their web-process status written. VinId stores the row's
                                // label, not the vehicle's VIN.
                                Utility.Standard.Dto.IRP.McsIrWebProcessDocDto webProcessingDtoGetapprvldate = new Utility.Standard.Dto.IRP.McsIrWebProcessDocDto();
                                webProcessingDtoGetapprvldate.AccountNbr = accountNbr;
                                webProcessingDtoGetapprvldate.FlExpCcyy = flExpCcyy;
                                webProcessingDtoGetapprvldate.FlExpMm = flExpMm;
                                webProcessingDtoGetapprvldate.FlNbr = flNbr;
                                webProcessingDtoGetapprvldate.Uid1 = webProcessingDtoGet.Uid1;
                                webProcessingDtoGetapprvldate.VinId = item.VinId;
                                webProcessingDtoGetapprvldate.LastUpdUserid = webAppContext.UserId;
                                webProcessingDtoGetapprvldate.LastUpdTs = DateTime.Now;
                                webProcessingDtoGetapprvldate.OfficeId = webAppContext.OfficeId;
                                webProcessingDtoGetapprvldate.DocNbr = webProcessingDto.DocNbr;
                                webProcessingDtoGetapprvldate.DocRefNbr = item.DocRefNbr;
                                webProcessingDtoGetapprvldate.DocType = mcsDocumentRelIrpDto1.DocType;
                                webProcessingDtoGetapprvldate.WorkstationId = webAppContext.WorkstationId;
                                webProcessingDtoGetapprvldate.DocStatus = item.VehicleDocStatus;
                                webProcessingDtoGetapprvldate.SupNbr = supNbr;
                                _iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocStatusDto(webProcessingDtoGetapprvldate);
                                isselectFlag = isselectFlag || item.SelectFlag;
                                if (item.SelectFlag && StringUtil.equalsIgnoreCase(item.VehicleDocStatus, Utility.Standard.Util.Constants.WebprocessingDocStatus.Approved))
                                {
                                    isselectFlag = true;
                                    webAppContext.AccountNumber = accountNbr;
                                    webAppContext.FleetNumber = flNbr;
                                    webAppContext.FleetExpCcYy = flExpCcyy;
                                    webAppContext.FleetExpMm = flExpMm;
                                    webAppContext.SupplementNbr = supNbr;
                                    webAppContext.RegistrantName = mdlSubmit.LegalName;
                                    Utility.Standard.Dto.IRP.VehicleDto viewModelVehicleDto = null;
                                    Utility.Standard.Dto.IRP.RegistrantDto registrantDto = null;
                                    // viewModelVehicleDto is always null here, so the vehicle is
                                    // fetched again by VIN and the registrant is refreshed for
                                    // each document.
                                    if (viewModelVehicleDto == null || viewModelVehicleDto.VIN != vehicleDto.VIN)
                                    {
                                        viewModelVehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicleDto.VIN);
                                        registrantDto = _iVehicleQueryService.fetchRegistrantDetails(Convert.ToInt32(webAppContext.getAccountNumber()), webAppContext.getFleetNumber(), webAppContext.getFleetExpCcYy(), webAppContext.getFleetExpMm(), webAppContext.getSupplementNbr(), viewModelVehicleDto.VehicleID);
                                        webAppContext.Tin = registrantDto.TIN;
                                        webAppContext.UsdotNo = registrantDto.UsdotNo;
                                    }
                                    Utility.Standard.Dto.Enterprise.McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt(webProcessingDto.DocNbr.ToString()));
                                    // The relation record was already checked above, so only the
                                    // document lookup decides whether this document is handled.
                                    if (mcsDocumentDto != null && mcsDocumentRelIrpDto1 != null)
                                    {
                                        if (!StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
                                        {
                                            mcsDocumentDto.DocStatInd = Utility.Standard.Util.Constants.DocumentStatus.SATISFIED;
                                            mcsDocumentDto.LastUpdTs = DateTime.Now;
                                            mcsDocumentDto.LastUpdUserid = webAppContext.UserId;
                                            mcsDocumentDto.WorkStationId = webAppContext.WorkstationId;
                                            mcsDocumentDto.OfficeId = webAppContext.OfficeId;
                                            _iDocumentCommandService.updateMcsDocumentDto(mcsDocumentDto);
                                            logger.info("McsDocumentDtoBefore : " + webProcessingDto.getString() + " ,McsDocumentDtoAfter : " + mcsDocumentDto.getString());
                                        }
                                        else
                                        {
                                            List<Utility.Standard.Dto.Enterprise.McsDocumentDto> mcsDocumentDtoList = new List<Utility.Standard.Dto.Enterprise.McsDocumentDto>();
                                            mcsDocumentDto.DocType = mcsDocumentRelIrpDto1.DocType;
                                            mcsDocumentDto.DocStatInd = Utility.Standard.Util.Constants.DocumentStatus.OUTSTANDING;
                                            mcsDocumentDto.QueueId = webProcessingDto.QueueId;
                                            mcsDocumentDtoList.Add(mcsDocumentDto);
                                            List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = new List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto>();
                                            mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDto1);
                                            string redirectionUrl = "";
                                            long docrefNbr = 0;
                                            // The document's queue id is copied from the fetched
                                            // web-processing row. When that row has no queue
                                            // id, a new scan queue is requested for the
                                            // document.
                                            if (webProcessingDto.QueueId == 0)
                                            {
                                                webAppContext.ModuleName = "VEHICLE";
                                                appErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(webAppContext, "IRP", "VIN", viewModelVehicleDto.VIN, out redirectionUrl, ref mcsDocumentDtoList, ref mcsDocumentRelIrpDtos));
                                            }
                                            // Each document returned by the scan service is
                                            // uploaded and saved using the shared-queue scheme
                                            // described for queueId above.
                                            foreach (var kvp in mcsDocumentDtoList)
                                            {
                                                if (queueId == 0)
                                                {
                                                    string[] split = item.FilePath.Split(',');
                                                    if (split != null)
                                                    {
                                                        foreach (string x in split)
                                                        {
                                                            appErrors.addAppErrors(_iDocumentQueryService.uploadFileToDMSUsingWebService(webAppContext, x, kvp.QueueId, queueId, out docrefNbr));
                                                        }
                                                    }
                                                    queueId = kvp.QueueId;
                                                }
                                                else
                                                {
                                                    appErrors.addAppErrors(_iDocumentQueryService.uploadFileToDMSUsingWebService(webAppContext, string.Empty, kvp.QueueId, queueId, out docrefNbr));
                                                }
                                                kvp.LastUpdTs = DateTime.Now;
                                                kvp.DocRefNbr = docrefNbr;
                                                // As in the other branches, SATISFIED is set only
                                                // when the last upload call returned a positive
                                                // reference number.
                                                if (docrefNbr > 0)
                                                {
                                                    kvp.DocStatInd = Utility.Standard.Util.Constants.DocumentStatus.SATISFIED;
                                                }
                                                _iDocumentCommandService.updateMcsDocumentDto(kvp);
                                                logger.info("McsDocumentDtoAfter : " + kvp.getString());
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    _CoreUtil.setModelErrors(appErrors, ModelState);
                                }
                            }
                        }
                        else
                        {
                            // Single vehicle and document. The relation comes from the row's own
                            // DocNbr, and the preloaded row is matched by VIN and the relation's
                            // document type.
                            Utility.Standard.Dto.IRP.McsDocumentRelIrpDto mcsDocumentRelIrpDto = _iDocumentQueryService.getMcsDocumentRelIrpDto(StringUtil.ConvertToInt(item.DocNbr.ToString()));
                            Utility.Standard.Dto.IRP.McsIrWebProcessDocDto webProcessingDtoGet = webProcessingDtoGetDocList.Where(a => mcsDocumentRelIrpDto != null && StringUtil.equalsIgnoreCase(a.VinId, item.VinId) && StringUtil.equalsIgnoreCase(a.DocType, mcsDocumentRelIrpDto.DocType)).FirstOrDefault();
                            // This status update is not gated by SelectFlag, so a matched row is
                            // written even when the user did not select it.
                            if (webProcessingDtoGet != null)
                            {
                                Utility.Standard.Dto.IRP.McsIrWebProcessDocDto webProcessingDtoGetapprvldate = new Utility.Standard.Dto.IRP.McsIrWebProcessDocDto();
                                webProcessingDtoGetapprvldate.AccountNbr = accountNbr;
                                webProcessingDtoGetapprvldate.FlExpCcyy = flExpCcyy;
                                webProcessingDtoGetapprvldate.FlExpMm = flExpMm;
                                webProcessingDtoGetapprvldate.FlNbr = flNbr;
                                webProcessingDtoGetapprvldate.Uid1 = webProcessingDtoGet.Uid1;
                                webProcessingDtoGetapprvldate.VinId = item.VinId;
                                webProcessingDtoGetapprvldate.LastUpdUserid = webAppContext.UserId;
                                webProcessingDtoGetapprvldate.LastUpdTs = DateTime.Now;
                                webProcessingDtoGetapprvldate.OfficeId = webAppContext.OfficeId;
                                webProcessingDtoGetapprvldate.DocNbr = item.DocNbr;
                                webProcessingDtoGetapprvldate.DocRefNbr = item.DocRefNbr;
                                webProcessingDtoGetapprvldate.DocType = mcsDocumentRelIrpDto.DocType;
                                webProcessingDtoGetapprvldate.WorkstationId = webAppContext.WorkstationId;
                                webProcessingDtoGetapprvldate.DocStatus = item.VehicleDocStatus;
                                webProcessingDtoGetapprvldate.SupNbr = supNbr;
                                _iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocStatusDto(webProcessingDtoGetapprvldate);
                            }
                            isselectFlag = isselectFlag || item.SelectFlag;
                            if (item.SelectFlag && StringUtil.equalsIgnoreCase(item.VehicleDocStatus, Utility.Standard.Util.Constants.WebprocessingDocStatus.Approved))
                            {
                                isselectFlag = true;
                                webAppContext.AccountNumber = accountNbr;
                                webAppContext.FleetNumber = flNbr;
                                webAppContext.FleetExpCcYy = flExpCcyy;
                                webAppContext.FleetExpMm = flExpMm;
                                webAppContext.SupplementNbr = supNbr;
                                webAppContext.RegistrantName = mdlSubmit.LegalName;
                                Utility.Standard.Dto.IRP.VehicleDto viewModelVehicleDto = null;
                                Utility.Standard.Dto.IRP.RegistrantDto registrantDto = null;
                                // The vehicle is always fetched by the row's VIN, because
                                // viewModelVehicleDto starts as null.
                                if (viewModelVehicleDto == null || viewModelVehicleDto.VIN != item.VinId)
                                {
                                    viewModelVehicleDto = _iVehicleQueryService.fetchVehicleDetails(item.VinId);
                                    registrantDto = _iVehicleQueryService.fetchRegistrantDetails(Convert.ToInt32(webAppContext.getAccountNumber()), webAppContext.getFleetNumber(), webAppContext.getFleetExpCcYy(), webAppContext.getFleetExpMm(), webAppContext.getSupplementNbr(), viewModelVehicleDto.VehicleID);
                                    webAppContext.Tin = registrantDto.TIN;
                                    webAppContext.UsdotNo = registrantDto.UsdotNo;
                                }
                                // The document is fetched by the row's DocNbr. Both it and the
                                // relation record must exist, or the row is skipped without an
                                // error.
                                Utility.Standard.Dto.Enterprise.McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt(item.DocNbr.ToString()));
                                if (mcsDocumentDto != null && mcsDocumentRelIrpDto != null)
                                {
                                    if (!StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
                                    {
                                        mcsDocumentDto.DocStatInd = Utility.Standard.Util.Constants.DocumentStatus.SATISFIED;
                                        mcsDocumentDto.LastUpdTs = DateTime.Now;
                                        mcsDocumentDto.LastUpdUserid = webAppContext.UserId;
                                        mcsDocumentDto.WorkStationId = webAppContext.WorkstationId;
                                        mcsDocumentDto.OfficeId = webAppContext.OfficeId;
                                        _iDocumentCommandService.updateMcsDocumentDto(mcsDocumentDto);
                                        logger.info("McsDocumentDtoAfter : " + mcsDocumentDto.getString());
                                    }
                                    else
                                    {
                                        List<Utility.Standard.Dto.Enterprise.McsDocumentDto> mcsDocumentDtoList = new List<Utility.Standard.Dto.Enterprise.McsDocumentDto>();
                                        mcsDocumentDto.DocType = mcsDocumentRelIrpDto.DocType;
                                        mcsDocumentDto.DocStatInd = Utility.Standard.Util.Constants.DocumentStatus.OUTSTANDING;
                                        // The queue id comes from the submitted row. A scan queue
                                        // is requested only when the row has none.
                                        mcsDocumentDto.QueueId = item.QueueId;
                                        mcsDocumentDtoList.Add(mcsDocumentDto);
                                        List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = new List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto>();
                                        mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDto);
                                        string redirectionUrl = "";
                                        long docrefNbr = 0;
                                        if (item.QueueId == 0)
                                        {
                                            webAppContext.ModuleName = "VEHICLE";
                                            appErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(webAppContext, "IRP", "VIN", item.VinId, out redirectionUrl, ref mcsDocumentDtoList, ref mcsDocumentRelIrpDtos));
                                        }
                                        // Unlike the other branches, no queue id is shared here.
                                        // Every returned document uploads all of the row's files,
                                        // with 0 as the second queue argument.
                                        foreach (var kvp in mcsDocumentDtoList)
                                        {
                                            string[] split = item.FilePath.Split(',');
                                            if (split != null)
                                            {
                                                foreach (string x in split)
                                                {
                                                    appErrors.addAppErrors(_iDocumentQueryService.uploadFileToDMSUsingWebService(webAppContext, x, kvp.QueueId, 0, out docrefNbr));
                                                }
                                            }
                                            kvp.LastUpdTs = DateTime.Now;
                                            kvp.DocRefNbr = docrefNbr;
                                            if (docrefNbr > 0)
                                            {
                                                kvp.DocStatInd = Utility.Standard.Util.Constants.DocumentStatus.SATISFIED;
                                            }
                                            _iDocumentCommandService.updateMcsDocumentDto(kvp);
                                            logger.info("McsDocumentDtoAfter : " + kvp.getString());
                                        }
                                    }
                                }
                            }
                            else
                            {
                                _CoreUtil.setModelErrors(appErrors, ModelState);
                            }
                        }
                    }
                    // Runs once, after every row has been handled, with the fleet keys and the
                    // changed context. It is skipped when validation failed.
                    _iWebProcessingCommandService.checkForDocumentsAndUpdateWbProcessing(accountNbr, flNbr, flExpCcyy, flExpMm, supNbr, webAppContext);
                }
                // IRPWEBP67 is added whenever any row was selected, even if errors were collected
                // while processing the rows.
                if (isselectFlag)
                {
                    appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP67));
                }
                // GEN1450 is added only when isErrorFound reports no error after the previous
                // message was added.
                if (!appErrors.isErrorFound())
                {
                    appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1450));
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the try block is logged as fatal and added as an AppError
                // with the exception text. Updates already sent to the services before the
                // exception are not reversed by this method.
                logger.fatal("Exception in WebProcessingController.UploadVehicleDocumentToDMS(): " + ex.Message, ex);
                appErrors.addAppError(new AppError("Exception in WebProcessingController.UploadVehicleDocumentToDMS(): " + ex));
            }
            logger.info("Exiting WebSubmitController.UploadVehicleDocumentToDMS()");
            // Errors or messages are copied into ModelState only when at least one of them was
            // extracted.
            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) != null || Utility.Standard.Util.Constants.AppUtil.extractMessages(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            // Reached on every path, including after an exception. The vehicle-document panel is
            // shown, the dropdowns and document list are rebound, and the same WebSubmit view is
            // returned with the model.
            mdlSubmit.isdisplayVehicleDocPanel = true;
            bindAllDropDowns(mdlSubmit);
            bindDocumentList(mdlSubmit);
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.WebSubmit.ToString(), mdlSubmit);
        }
        #endregion
        #endregion
    }
}
