/*
 * Handles a submitted vehicle-document grid for one fleet filing and returns the submission view.
 * It parses the filing keys from the model, requires at least one selected row, and then treats
 * each row as one of three cases: an all-vehicle, all-document entry; an all-vehicle entry for one
 * document type; or a single vehicle document. For approved, selected rows, each stored document
 * is either marked satisfied or, when the scan link setting is "Y", given a queue through the
 * redirection service, uploaded to document management, and saved with the returned reference
 * number. The session context carries fleet keys, TIN and USDOT number into those service calls.
 * Errors and messages collected along the way go into the model state before the document lists
 * and drop-downs are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;
using DocumentStatus = Utility.Standard.Util.Constants.DocumentStatus;
using ErrorMessages = Utility.Standard.Util.Constants.ErrorMessages;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;
namespace IRPMvc.Core.Controllers
{
    public partial class WebProcessingController : BaseController
    {
        /// <summary>
        /// NonAction keeps MVC routing from exposing this method as an endpoint, so it runs only
        /// when other controller code calls it with an already-bound model.
        /// </summary>
        [NonAction]
        public ActionResult UploadVehicleDocumentToDMS(SubmitVM mdlSubmit)
        {
            string checkDocumentStatus = string.Empty;
            // Starts false and can only become true. Once any selected row sets it, the
            // no-selection error is skipped.
            bool selectionFlag = false;
            logger.info("Entering WebProcessingController.UploadVehicleDocumentToDMS()");
            // Fields set on this context further down (fleet keys, registrant name, TIN, USDOT
            // number, module name) are how the filing and vehicle identity reach the registrant
            // and document management services.
            SessionContext sessionContext = webContext.ToSessionContext();
            // Collects both errors and messages. The error check before the row loop decides
            // whether anything is processed, and the check at the end decides whether anything is
            // copied to the model state.
            AppErrors appErrors = new AppErrors();
            // The office location field is hidden whenever this page is shown again.
            mdlSubmit.VisiblePropDictionary[_SubmitVMHelper.cIdForController(m => m.OfficeLoc).ToString()] = false;
            IRPServiceLayer.Standard.Util.IrpTransLog transLog = _irpTransLog;

            try
            {
                // The fleet filing keys are parsed once from the model's string fields. They are
                // reused for every query and update below.
                int accountNo = StringUtil.ConvertToInt(mdlSubmit.AccountNo);
                short year = StringUtil.ConvertToShort(mdlSubmit.FltExpYear);
                short month = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                // leaseOfficeCode is filled from FleetNbr and is passed wherever the services
                // expect the fleet number.
                short leaseOfficeCode = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                short supplementNo = StringUtil.ConvertToShort(mdlSubmit.SupplementNo);
                // Holds every web-process document record of the filing. The branches below search
                // it by VIN and document type to find the record whose Uid1 is copied onto the
                // records they write back.
                List<McsIrWebProcessDocDto> lstProcessDocDtos = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNo, year, leaseOfficeCode, supplementNo, -1, string.Empty, month, string.Empty,false);



                // selectionFlag turns true if any row is selected. With no selection, the
                // IRPWEBP33 error is added and none of the documents are touched.
                if (StringUtil.isNotBlank(mdlSubmit.SubmitVehicleVMList.ToString()))
                {
                    // Every row is scanned, not just the first, so a selection anywhere in the
                    // grid counts.
                    foreach (SubmitRowGridVM item in mdlSubmit.SubmitVehicleVMList)
                    {
                        // With OR-assignment a later unselected row cannot clear a true value. For
                        // rows marked false, true, false, the flag ends as true.
                        selectionFlag |= item.SelectFlag ? true : false;
                    }

                }

                if (!selectionFlag)
                {
                    // Because this adds an error, the following check sees errors and skips the
                    // whole row loop. The method goes straight to the model-state copy and view
                    // rebuild.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP33));
                }

                // Processing runs only when no errors have been collected so far. Errors added
                // later inside the loop do not stop the rows that follow.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // Each row takes exactly one branch, chosen by its VinId and DocType labels.
                    // An exception in any row jumps to the catch, so later rows and the
                    // filing-level status check after the loop do not run.
                    foreach (SubmitRowGridVM item in mdlSubmit.SubmitVehicleVMList)
                    {
                        // Declared per row so each branch fills it from its own fetch.
                        List<McsIrWebProcessDocDto> lstProcessVehDocDtos = null;
                        // A row whose VIN and document type both carry the all-vehicle label
                        // stands for every outstanding vehicle document of the fleet filing. Its
                        // one status and file list are applied to each of them.
                        if (StringUtil.equalsIgnoreCase(item.VinId, AppResources.lblForAllVehicle) && StringUtil.equalsIgnoreCase(item.DocType, AppResources.lblForAllVehicle) && item.SelectFlag)
                        {
                            string docType = item.DocType;
                            // Fetches the web-process records that stand for the all-documents
                            // entry of the filing. Only the first one returned is used below.
                            lstProcessVehDocDtos = _iMcsIrWebProcessDocCommandService.fetchMcsIrpWebProcessDocForALLDocument(accountNo, year, month, leaseOfficeCode, supplementNo);
                            // FirstOrDefault yields null when no record in the filing list carries
                            // the all-vehicle document type.
                            McsIrWebProcessDocDto irWebProcessDocDto = lstProcessDocDtos.Where(a => StringUtil.equalsIgnoreCase(a.DocType, AppResources.lblForAllVehicle)).FirstOrDefault();

                            // The fleet keys are parsed again from the model here. They match
                            // accountNo, leaseOfficeCode, year, month and supplementNo above.
                            // "VEH" limits the result to vehicle-level documents.
                            List<McsDocumentRelIrpDto> irpDtos = _iDocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithOutstandingstatus(StringUtil.ConvertToInt(mdlSubmit.AccountNo), StringUtil.ConvertToShort(mdlSubmit.FleetNbr), StringUtil.ConvertToShort(mdlSubmit.FltExpYear), StringUtil.ConvertToShort(mdlSubmit.FltExpMm), StringUtil.ConvertToShort(mdlSubmit.SupplementNo), "VEH");

                            // Per-vehicle records are built here only to drive the loop below.
                            // They are not written back as web-process records in this branch.
                            List<McsIrWebProcessDocDto> vehDocDtos = new List<McsIrWebProcessDocDto>();
                            // When the fetch returns nothing, vehDocDtos stays empty. In that case
                            // the loop below does nothing and no document is touched for this row.
                            if (lstProcessVehDocDtos != null && lstProcessVehDocDtos.Count > 0)
                            {
                                // Only the first record returned for the all-documents entry gets
                                // the new status. Its Path and FileName are copied onto every
                                // per-vehicle record built below.
                                lstProcessVehDocDtos[0].WorkstationId = sessionContext.WorkstationId;
                                lstProcessVehDocDtos[0].OfficeId = sessionContext.OfficeId;
                                lstProcessVehDocDtos[0].LastUpdUserid = sessionContext.UserId;
                                lstProcessVehDocDtos[0].LastUpdTs = DateTime.Now;
                                lstProcessVehDocDtos[0].DocStatus = item.VehicleDocStatus;
                                // Only this one all-documents record has its web-process status
                                // written in this branch.
                                _iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocStatusDto(lstProcessVehDocDtos[0]);

                                // One per-vehicle record is built for each outstanding vehicle
                                // document from the tracking lookup, so three outstanding
                                // documents give three records.
                                foreach (McsDocumentRelIrpDto irpDto in irpDtos)
                                {
                                    // The vehicle is looked up by its id only to get the VIN
                                    // placed on the per-vehicle record.
                                    VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(irpDto.VehId);

                                    McsIrWebProcessDocDto webProcessDocDto = new McsIrWebProcessDocDto();
                                    webProcessDocDto.AccountNbr = accountNo;
                                    // Expiry year, month and fleet number come from the tracking
                                    // record rather than from the parsed model values.
                                    webProcessDocDto.FlExpCcyy = irpDto.FlExpCcyy;
                                    webProcessDocDto.FlExpMm = irpDto.FlExpMm;
                                    webProcessDocDto.FlNbr = irpDto.FlNbr;
                                    // Uid1 is taken from the all-documents record that matches the
                                    // label. If that record is not present, this line throws, and
                                    // the catch below reports the exception.
                                    webProcessDocDto.Uid1 = irWebProcessDocDto.Uid1;
                                    webProcessDocDto.VinId = vehicleDto.VIN;
                                    webProcessDocDto.LastUpdUserid = sessionContext.UserId;
                                    webProcessDocDto.LastUpdTs = DateTime.Now;
                                    webProcessDocDto.OfficeId = sessionContext.OfficeId;
                                    // The tracking record's document number is cast to long to fit
                                    // the web-process record.
                                    webProcessDocDto.DocNbr = (long)irpDto.DocNbr;
                                    // Every per-vehicle record takes the reference number, status
                                    // and files of the single all-documents row.
                                    webProcessDocDto.DocRefNbr = item.DocRefNbr;
                                    webProcessDocDto.DocType = irpDto.DocType;
                                    webProcessDocDto.WorkstationId = sessionContext.WorkstationId;
                                    webProcessDocDto.DocStatus = item.VehicleDocStatus;
                                    webProcessDocDto.SupNbr = irpDto.SupNbr;
                                    webProcessDocDto.Path = lstProcessVehDocDtos[0].Path;
                                    webProcessDocDto.FileName = lstProcessVehDocDtos[0].FileName;
                                    vehDocDtos.Add(webProcessDocDto);
                                }
                            }
                            // Zero means no file has been uploaded yet for this row. It is
                            // declared outside the record loop so the first upload is shared by
                            // every record of the row.
                            long previousQueueIdSelect = 0;

                            foreach (McsIrWebProcessDocDto bcDto in vehDocDtos)
                            {
                                selectionFlag |= item.SelectFlag ? true : false;
                                // This branch is entered only when item.SelectFlag is true, so in
                                // practice only the approved status decides whether a record is
                                // processed.
                                if (item.SelectFlag && StringUtil.equalsIgnoreCase(item.VehicleDocStatus, WebprocessingDocStatus.Approved))
                                {
                                    selectionFlag = true;
                                    // The fleet keys and the registrant name are put on the
                                    // session context because the registrant lookup and the
                                    // document management calls below read them from there.
                                    sessionContext.AccountNumber = accountNo;
                                    sessionContext.FleetNumber = leaseOfficeCode;
                                    sessionContext.FleetExpCcYy = year;
                                    sessionContext.FleetExpMm = month;
                                    sessionContext.SupplementNbr = supplementNo;
                                    sessionContext.RegistrantName = mdlSubmit.LegalName;
                                    // Both start as null on every record, so the check below
                                    // always fetches the vehicle and registrant unless the VIN
                                    // equals the all-vehicle label.
                                    VehicleDto vehicle = null;
                                    RegistrantDto registrantDto = null;

                                    if (bcDto.VinId != AppResources.lblForAllVehicle)
                                    {
                                        if (vehicle == null || vehicle.VIN != bcDto.VinId)
                                        {
                                            vehicle = _iVehicleQueryService.fetchVehicleDetails(bcDto.VinId);
                                            // The registrant lookup reads the filing keys back
                                            // from the session context set just above, plus the
                                            // fetched vehicle's id.
                                            registrantDto = _iVehicleQueryService.fetchRegistrantDetails(Convert.ToInt32(sessionContext.getAccountNumber()), sessionContext.getFleetNumber(), sessionContext.getFleetExpCcYy(), sessionContext.getFleetExpMm(), sessionContext.getSupplementNbr(), vehicle.VehicleID);
                                            // TIN and USDOT number are taken from the registrant
                                            // of this vehicle and carried on the session context
                                            // to the document management calls.
                                            sessionContext.Tin = registrantDto.TIN;
                                            sessionContext.UsdotNo = registrantDto.UsdotNo;
                                        }
                                    }
                                    // Both lookups use the record's document number, converted
                                    // through a string to int.
                                    McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt(bcDto.DocNbr.ToString()));
                                    McsDocumentRelIrpDto irpDto = _iDocumentQueryService.getMcsDocumentRelIrpDto(StringUtil.ConvertToInt(bcDto.DocNbr.ToString()));

                                    // When either the document or its tracking record is missing,
                                    // the record is passed over without an error.
                                    if (mcsDocumentDto != null && irpDto != null)
                                    {
                                        // When the scan link setting is anything other than "Y",
                                        // nothing is uploaded and the document is only marked
                                        // satisfied. With "Y", the files go to the document
                                        // management system first.
                                        if (!StringUtil.equalsIgnoreCase(Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
                                        {
                                            // Without the scan link setting, no file is sent and
                                            // no reference number is set. The document is saved as
                                            // satisfied with the user, workstation and office of
                                            // the session.
                                            mcsDocumentDto.DocStatInd = DocumentStatus.SATISFIED;
                                            mcsDocumentDto.LastUpdTs = DateTime.Now;
                                            mcsDocumentDto.LastUpdUserid = sessionContext.UserId;
                                            mcsDocumentDto.WorkStationId = sessionContext.WorkstationId;
                                            mcsDocumentDto.OfficeId = sessionContext.OfficeId;
                                            _iDocumentCommandService.updateMcsDocumentDto(mcsDocumentDto);
                                            // Logs the web-process record next to the updated
                                            // document.
                                            logger.info("McsDocumentDtoBefore : " + bcDto.getString() + " ,McsDocumentDtoAfter : " + mcsDocumentDto.getString());
                                        }
                                        else
                                        {
                                            List<McsDocumentDto> lstMcsDocumentDto = new List<McsDocumentDto>();
                                            // The document is first set to outstanding. It becomes
                                            // satisfied only if an upload below returns a positive
                                            // reference number.
                                            mcsDocumentDto.DocType = bcDto.DocType;
                                            mcsDocumentDto.DocStatInd = DocumentStatus.OUTSTANDING;
                                            // The per-vehicle record takes the stored document's
                                            // queue, so the next check asks whether the document
                                            // already has a queue.
                                            bcDto.QueueId = mcsDocumentDto.QueueId;
                                            lstMcsDocumentDto.Add(mcsDocumentDto);
                                            List<McsDocumentRelIrpDto> lstirpDto = new List<McsDocumentRelIrpDto>();
                                            lstirpDto.Add(irpDto);
                                            string dmsRedirectUrl = "";
                                            // Each upload call assigns this through out. After a
                                            // loop over several files it holds the number from the
                                            // last call.
                                            long docRefNbr = 0;
                                            // When the record has no queue yet, the redirection
                                            // call is asked for one. It can replace the contents
                                            // of lstMcsDocumentDto and lstirpDto through ref, so
                                            // the loop below runs over whatever it returns.
                                            if (bcDto.QueueId == 0)
                                            {
                                                // The module name is set on the session context only
                                                // when a queue is requested.
                                                sessionContext.ModuleName = "VEHICLE";
                                                // Passes the VIN of the vehicle fetched for this
                                                // record. Any errors the service returns are added
                                                // to appErrors and do not stop the loop.
                                                appErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(sessionContext, "IRP", "VIN", vehicle.VIN, out dmsRedirectUrl, ref lstMcsDocumentDto, ref lstirpDto));
                                            }
                                            // Without a redirection call, the list holds only the
                                            // one document added above.
                                            foreach (McsDocumentDto doc in lstMcsDocumentDto)
                                            {
                                                // The first document handled in this branch uploads
                                                // the real files and records its queue id. Every
                                                // later document sends an empty file name with that
                                                // queue id as the previous one, so the files go up
                                                // once per request and later documents point at
                                                // them. For queues 11 and 12, the files upload
                                                // against 11, then 12 is sent with an empty file and
                                                // previous id 11.
                                                if (previousQueueIdSelect == 0)
                                                {
                                                    // The row's FilePath is stored encrypted and is
                                                    // decrypted with the service helper before
                                                    // splitting.
                                                    string path = _serviceUtil.getCelticDecrypted(item.FilePath);
                                                    // FilePath holds a comma-separated list once
                                                    // decrypted, and each entry is trimmed before
                                                    // upload. For "a.pdf, b.pdf", two uploads are sent:
                                                    // "a.pdf" and "b.pdf". Each upload overwrites
                                                    // docRefNbr, so only the last file's reference
                                                    // number is kept.
                                                    string[] strFilePath = path.Split(',');
                                                    if (strFilePath != null && strFilePath.Length > 0)
                                                    {
                                                        foreach (string file in strFilePath)
                                                        {
                                                            // previousQueueIdSelect is still zero inside this
                                                            // block, so every file of the list is sent with
                                                            // previous id 0 and the document's own queue.
                                                            appErrors.addAppErrors(_iDocumentQueryService.uploadFileToDMSUsingWebService(sessionContext, file.Trim(), doc.QueueId, previousQueueIdSelect, out docRefNbr));
                                                        }
                                                    }
                                                    // If the document's queue is 0, the value stays 0.
                                                    // The next document then also uploads the real files
                                                    // instead of pointing back.
                                                    previousQueueIdSelect = doc.QueueId;
                                                }
                                                else
                                                {
                                                    // Sends no file, only the link from this document's
                                                    // queue to the queue that holds the files.
                                                    appErrors.addAppErrors(_iDocumentQueryService.uploadFileToDMSUsingWebService(sessionContext, string.Empty, doc.QueueId, previousQueueIdSelect, out docRefNbr));
                                                }
                                                // The timestamp and reference number are set on
                                                // whichever document object the list holds,
                                                // including any returned by the redirection call.
                                                doc.LastUpdTs = DateTime.Now;
                                                doc.DocRefNbr = docRefNbr;
                                                // The document is marked satisfied only when the
                                                // document management system returns a positive
                                                // reference number. Otherwise it keeps the
                                                // outstanding status set above, while its timestamp
                                                // and zero reference are still saved.
                                                if (docRefNbr > 0)
                                                {
                                                    doc.DocStatInd = DocumentStatus.SATISFIED;
                                                }
                                                // Saved whether or not the upload produced a
                                                // reference number.
                                                _iDocumentCommandService.updateMcsDocumentDto(doc);
                                                logger.info("McsDocumentDtoAfter : " + doc.getString());
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // For a record that is not approved, errors collected so far
                                    // are copied into the model state. The copy can run once per
                                    // such record.
                                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                                }
                            }
                        }


                        else if (StringUtil.equalsIgnoreCase(item.VinId, AppResources.lblForAllVehicle))
                        {
                            string vinId = string.Empty;
                            // The VIN argument is passed as an empty string. Each record returned
                            // here must also have a tracking record and a matching filing entry
                            // before it is processed.
                            lstProcessVehDocDtos = _iMcsIrWebProcessDocCommandService.fetchMcsIrWebProcessVehDocDtos(accountNo, year, month, leaseOfficeCode, supplementNo, vinId);

                            // Scoped to this row, so the upload-once rule does not carry over
                            // between rows.
                            long previousQueueIdSelect = 0;

                            foreach (McsIrWebProcessDocDto webDocDto in lstProcessVehDocDtos)
                            {
                                McsDocumentRelIrpDto irpDto = _iDocumentQueryService.getMcsDocumentRelIrpDto(StringUtil.ConvertToInt(webDocDto.DocNbr.ToString()));
                                // A record with no tracking record is skipped without an error.
                                if (irpDto == null)
                                {
                                    continue;
                                }
                                // item.VinId is the all-vehicle label in this branch, so the match
                                // is the label entry of the filing list for this record's document
                                // type.
                                McsIrWebProcessDocDto irWebProcessDocDto = lstProcessDocDtos.Where(a => StringUtil.equalsIgnoreCase(a.VinId, item.VinId) && StringUtil.equalsIgnoreCase(a.DocType, irpDto.DocType)).FirstOrDefault();
                                // With no label entry for the document type, the record is skipped
                                // before any status update.
                                if (irWebProcessDocDto == null)
                                {
                                    continue;
                                }
                                // The vehicle is found through the tracking record's vehicle id.
                                // Its VIN is used for the registrant and redirection calls below.
                                VehicleDto vehicle = _iVehicleQueryService.fetchVehicleDetails(irpDto.VehId);

                                McsIrWebProcessDocDto webProcessDocDto = new McsIrWebProcessDocDto();
                                webProcessDocDto.AccountNbr = accountNo;
                                webProcessDocDto.FlExpCcyy = year;
                                webProcessDocDto.FlExpMm = month;
                                webProcessDocDto.FlNbr = leaseOfficeCode;
                                webProcessDocDto.Uid1 = irWebProcessDocDto.Uid1;
                                // The written record carries the all-vehicle label as its VIN and
                                // the filing keys parsed from the model, not values from the
                                // tracking record.
                                webProcessDocDto.VinId = item.VinId;
                                webProcessDocDto.LastUpdUserid = sessionContext.UserId;
                                webProcessDocDto.LastUpdTs = DateTime.Now;
                                webProcessDocDto.OfficeId = sessionContext.OfficeId;
                                // The document number comes from the fetched web-process record
                                // rather than from the grid row.
                                webProcessDocDto.DocNbr = webDocDto.DocNbr;
                                webProcessDocDto.DocRefNbr = item.DocRefNbr;
                                webProcessDocDto.DocType = irpDto.DocType;
                                webProcessDocDto.WorkstationId = sessionContext.WorkstationId;
                                webProcessDocDto.DocStatus = item.VehicleDocStatus;
                                webProcessDocDto.SupNbr = supplementNo;
                                // The web-process status is written for every record, even one not
                                // selected or not approved. Uploading and later steps run only
                                // when the record has no reference number yet.
                                _iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocStatusDto(webProcessDocDto);
                                // A non-zero DocRefNbr means the document was already stored, so
                                // it is not uploaded again.
                                if (webDocDto.DocRefNbr == 0)
                                {

                                    // Reached only for records with no reference number, so a row
                                    // whose documents are all stored already leaves the selection
                                    // flag as it was.
                                    selectionFlag |= item.SelectFlag ? true : false;
                                    if (item.SelectFlag && StringUtil.equalsIgnoreCase(item.VehicleDocStatus, WebprocessingDocStatus.Approved))
                                    {
                                        selectionFlag = true;
                                        sessionContext.AccountNumber = accountNo;
                                        sessionContext.FleetNumber = leaseOfficeCode;
                                        sessionContext.FleetExpCcYy = year;
                                        sessionContext.FleetExpMm = month;
                                        sessionContext.SupplementNbr = supplementNo;
                                        sessionContext.RegistrantName = mdlSubmit.LegalName;
                                        // vehicleDto starts as null on each record, so the vehicle
                                        // is always fetched again by the VIN found above, along
                                        // with its registrant.
                                        VehicleDto vehicleDto = null;
                                        RegistrantDto registrantDto = null;

                                        if (vehicleDto == null || vehicleDto.VIN != vehicle.VIN)
                                        {
                                            vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicle.VIN);
                                            registrantDto = _iVehicleQueryService.fetchRegistrantDetails(Convert.ToInt32(sessionContext.getAccountNumber()), sessionContext.getFleetNumber(), sessionContext.getFleetExpCcYy(), sessionContext.getFleetExpMm(), sessionContext.getSupplementNbr(), vehicleDto.VehicleID);
                                            sessionContext.Tin = registrantDto.TIN;
                                            sessionContext.UsdotNo = registrantDto.UsdotNo;
                                        }

                                        // Looked up by the web-process record's document number,
                                        // the same key used for the tracking record.
                                        McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt(webDocDto.DocNbr.ToString()));

                                        // irpDto was already checked for null before the update,
                                        // so here only a missing document skips the upload.
                                        if (mcsDocumentDto != null && irpDto != null)
                                        {
                                            if (!StringUtil.equalsIgnoreCase(Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
                                            {
                                                mcsDocumentDto.DocStatInd = DocumentStatus.SATISFIED;
                                                mcsDocumentDto.LastUpdTs = DateTime.Now;
                                                mcsDocumentDto.LastUpdUserid = sessionContext.UserId;
                                                mcsDocumentDto.WorkStationId = sessionContext.WorkstationId;
                                                mcsDocumentDto.OfficeId = sessionContext.OfficeId;
                                                _iDocumentCommandService.updateMcsDocumentDto(mcsDocumentDto);
                                                logger.info("McsDocumentDtoBefore : " + webDocDto.getString() + " ,McsDocumentDtoAfter : " + mcsDocumentDto.getString());
                                            }
                                            else
                                            {
                                                List<McsDocumentDto> lstMcsDocumentDto = new List<McsDocumentDto>();
                                                mcsDocumentDto.DocType = irpDto.DocType;
                                                mcsDocumentDto.DocStatInd = DocumentStatus.OUTSTANDING;
                                                // The queue comes from the web-process record. A
                                                // record with queue 0 triggers a redirection call
                                                // even if the stored document has a queue.
                                                mcsDocumentDto.QueueId = webDocDto.QueueId;
                                                lstMcsDocumentDto.Add(mcsDocumentDto);
                                                List<McsDocumentRelIrpDto> lstirpDto = new List<McsDocumentRelIrpDto>();
                                                lstirpDto.Add(irpDto);
                                                string dmsRedirectUrl = "";
                                                long docRefNbr = 0;
                                                // The queue check here reads the web-process record,
                                                // which also supplies the queue placed on the
                                                // document.
                                                if (webDocDto.QueueId == 0)
                                                {
                                                    sessionContext.ModuleName = "VEHICLE";
                                                    // Uses the VIN of the vehicle fetched for this
                                                    // record.
                                                    appErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(sessionContext, "IRP", "VIN", vehicleDto.VIN, out dmsRedirectUrl, ref lstMcsDocumentDto, ref lstirpDto));
                                                }

                                                foreach (McsDocumentDto doc in lstMcsDocumentDto)
                                                {
                                                    // Same upload-once rule as the all-documents branch:
                                                    // only the first document sends files, and later
                                                    // ones pass an empty file with the first queue id.
                                                    // previousQueueIdSelect is declared outside the
                                                    // per-record loop, so this holds across every
                                                    // web-process record of the item.
                                                    if (previousQueueIdSelect == 0)
                                                    {
                                                        string path = _serviceUtil.getCelticDecrypted(item.FilePath);
                                                        string[] strFilePath = path.Split(',');
                                                        if (strFilePath != null && strFilePath.Length > 0)
                                                        {
                                                            foreach (string file in strFilePath)
                                                            {
                                                                appErrors.addAppErrors(_iDocumentQueryService.uploadFileToDMSUsingWebService(sessionContext, file.Trim(), doc.QueueId, previousQueueIdSelect, out docRefNbr));
                                                            }
                                                        }
                                                        // After the first document of the row sets this,
                                                        // every later record of the same row only links to
                                                        // that queue.
                                                        previousQueueIdSelect = doc.QueueId;
                                                    }
                                                    else
                                                    {
                                                        appErrors.addAppErrors(_iDocumentQueryService.uploadFileToDMSUsingWebService(sessionContext, string.Empty, doc.QueueId, previousQueueIdSelect, out docRefNbr));
                                                    }
                                                    doc.LastUpdTs = DateTime.Now;
                                                    // docRefNbr holds the value from the last upload
                                                    // call for this document, or from the linking call
                                                    // for later documents.
                                                    doc.DocRefNbr = docRefNbr;
                                                    if (docRefNbr > 0)
                                                    {
                                                        doc.DocStatInd = DocumentStatus.SATISFIED;
                                                    }
                                                    _iDocumentCommandService.updateMcsDocumentDto(doc);
                                                    // The logged value is mcsDocumentDto, the document
                                                    // placed in the list above, not the loop variable
                                                    // doc.
                                                    logger.info("McsDocumentDtoAfter : " + mcsDocumentDto.getString());
                                                }
                                            }
                                        }

                                        // These two messages are added once for each approved
                                        // record processed in this branch. They are then shown
                                        // through the model state at the end.
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP48));
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1450));


                                    }
                                    else
                                    {
                                        // Reached for records with no reference number whose row
                                        // is not both selected and approved.
                                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                                    }
                                }
                            }
                        }

                        else
                        {
                            // In a single-document row, the row's own document number drives both
                            // lookups.
                            McsDocumentRelIrpDto irpDto = _iDocumentQueryService.getMcsDocumentRelIrpDto(StringUtil.ConvertToInt(item.DocNbr.ToString()));
                            McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt(item.DocNbr.ToString()));
                            // A document that already has a reference number is skipped
                            // completely, including its web-process status update.
                            if (mcsDocumentDto.DocRefNbr == 0)
                            {
                                // The predicate tests irpDto first, so a missing tracking record
                                // gives no match rather than an exception.
                                McsIrWebProcessDocDto irWebProcessDocDto = lstProcessDocDtos.Where(a => irpDto != null && StringUtil.equalsIgnoreCase(a.VinId, item.VinId) && StringUtil.equalsIgnoreCase(a.DocType, irpDto.DocType)).FirstOrDefault();
                                // The web-process status is updated only when a matching record
                                // exists for this VIN and document type. Without one, the upload
                                // below can still run.
                                if (irWebProcessDocDto != null)
                                {
                                    McsIrWebProcessDocDto webProcessDocDto = new McsIrWebProcessDocDto();
                                    webProcessDocDto.AccountNbr = accountNo;
                                    webProcessDocDto.FlExpCcyy = year;
                                    webProcessDocDto.FlExpMm = month;
                                    webProcessDocDto.FlNbr = leaseOfficeCode;
                                    webProcessDocDto.Uid1 = irWebProcessDocDto.Uid1;
                                    webProcessDocDto.VinId = item.VinId;
                                    webProcessDocDto.LastUpdUserid = sessionContext.UserId;
                                    webProcessDocDto.LastUpdTs = DateTime.Now;
                                    webProcessDocDto.OfficeId = sessionContext.OfficeId;
                                    webProcessDocDto.DocNbr = item.DocNbr;
                                    // The reference number written comes from the grid row, not
                                    // from the stored document.
                                    webProcessDocDto.DocRefNbr = item.DocRefNbr;
                                    webProcessDocDto.DocType = irpDto.DocType;
                                    webProcessDocDto.WorkstationId = sessionContext.WorkstationId;
                                    webProcessDocDto.DocStatus = item.VehicleDocStatus;
                                    webProcessDocDto.SupNbr = supplementNo;
                                    _iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocStatusDto(webProcessDocDto);
                                }

                                // Runs for every single-document row whose document has no
                                // reference number, selected or not.
                                selectionFlag |= item.SelectFlag ? true : false;
                                // Only rows that are both selected and set to approved update the
                                // document. Other rows only copy the model errors collected so far
                                // into the model state.
                                if (item.SelectFlag && StringUtil.equalsIgnoreCase(item.VehicleDocStatus, WebprocessingDocStatus.Approved))
                                {
                                    selectionFlag = true;
                                    sessionContext.AccountNumber = accountNo;
                                    sessionContext.FleetNumber = leaseOfficeCode;
                                    sessionContext.FleetExpCcYy = year;
                                    sessionContext.FleetExpMm = month;
                                    sessionContext.SupplementNbr = supplementNo;
                                    sessionContext.RegistrantName = mdlSubmit.LegalName;
                                    // Both start as null, so the vehicle and registrant are always
                                    // fetched by the row's VIN for an approved row.
                                    VehicleDto vehicle = null;
                                    RegistrantDto registrantDto = null;

                                    if (vehicle == null || vehicle.VIN != item.VinId)
                                    {
                                        vehicle = _iVehicleQueryService.fetchVehicleDetails(item.VinId);
                                        registrantDto = _iVehicleQueryService.fetchRegistrantDetails(Convert.ToInt32(sessionContext.getAccountNumber()), sessionContext.getFleetNumber(), sessionContext.getFleetExpCcYy(), sessionContext.getFleetExpMm(), sessionContext.getSupplementNbr(), vehicle.VehicleID);
                                        sessionContext.Tin = registrantDto.TIN;
                                        sessionContext.UsdotNo = registrantDto.UsdotNo;
                                    }

                                    // mcsDocumentDto has already been dereferenced by the
                                    // reference number check, so in practice irpDto decides
                                    // whether the document is updated.
                                    if (mcsDocumentDto != null && irpDto != null)
                                    {
                                        if (!StringUtil.equalsIgnoreCase(Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
                                        {
                                            mcsDocumentDto.DocStatInd = DocumentStatus.SATISFIED;
                                            mcsDocumentDto.LastUpdTs = DateTime.Now;
                                            mcsDocumentDto.LastUpdUserid = sessionContext.UserId;
                                            mcsDocumentDto.WorkStationId = sessionContext.WorkstationId;
                                            mcsDocumentDto.OfficeId = sessionContext.OfficeId;
                                            _iDocumentCommandService.updateMcsDocumentDto(mcsDocumentDto);
                                            logger.info("McsDocumentDtoAfter : " + mcsDocumentDto.getString());
                                        }
                                        else
                                        {
                                            List<McsDocumentDto> lstMcsDocumentDto = new List<McsDocumentDto>();
                                            mcsDocumentDto.DocType = irpDto.DocType;
                                            mcsDocumentDto.DocStatInd = DocumentStatus.OUTSTANDING;
                                            // The queue comes from the grid row. A row with queue
                                            // 0 makes the redirection call below.
                                            mcsDocumentDto.QueueId = item.QueueId;
                                            lstMcsDocumentDto.Add(mcsDocumentDto);
                                            List<McsDocumentRelIrpDto> lstirpDto = new List<McsDocumentRelIrpDto>();
                                            lstirpDto.Add(irpDto);
                                            string dmsRedirectUrl = "";
                                            long docRefNbr = 0;
                                            if (item.QueueId == 0)
                                            {
                                                sessionContext.ModuleName = "VEHICLE";
                                                // Passes the row's VIN directly, with no vehicle
                                                // lookup result needed.
                                                appErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(sessionContext, "IRP", "VIN", item.VinId, out dmsRedirectUrl, ref lstMcsDocumentDto, ref lstirpDto));
                                            }

                                            foreach (McsDocumentDto doc in lstMcsDocumentDto)
                                            {
                                                // The row's file list is decrypted and split again
                                                // for every document in the list, so each document
                                                // uploads all of the files.
                                                string path = _serviceUtil.getCelticDecrypted(item.FilePath);
                                                string[] strFilePath = path.Split(',');
                                                if (strFilePath != null && strFilePath.Length > 0)
                                                {
                                                    foreach (string file in strFilePath)
                                                    {
                                                        // For a single document, every upload passes 0 as
                                                        // the previous queue id, so each document sends its
                                                        // own files and never points at an earlier queue.
                                                        appErrors.addAppErrors(_iDocumentQueryService.uploadFileToDMSUsingWebService(sessionContext, file.Trim(), doc.QueueId, 0, out docRefNbr));
                                                    }
                                                }
                                                doc.LastUpdTs = DateTime.Now;
                                                // With several files, only the reference number from
                                                // the last upload is kept. For files a and b, b's
                                                // number is saved.
                                                doc.DocRefNbr = docRefNbr;
                                                if (docRefNbr > 0)
                                                {
                                                    doc.DocStatInd = DocumentStatus.SATISFIED;
                                                }
                                                _iDocumentCommandService.updateMcsDocumentDto(doc);
                                                // Logs mcsDocumentDto, the document added to the
                                                // list above, even when doc is another document
                                                // returned by the redirection call.
                                                logger.info("McsDocumentDtoAfter : " + mcsDocumentDto.getString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // This runs once after all rows are handled, so the filing-level status can
                    // reflect every document update made above.
                    _iWebProcessingCommandService.checkForDocumentsAndUpdateWbProcessing(accountNo, leaseOfficeCode, year, month, supplementNo, sessionContext);


                }

            }
            catch (Exception e)
            {
                // Any exception from parsing, lookups or service calls ends the whole row loop and
                // lands here.
                logger.fatal("Exception in WebProcessingController.UploadVehicleDocumentToDMS(): " + e.Message, e);
                // Concatenating the exception uses its ToString, so the error text includes the
                // type, message and stack trace. It is copied into the model state below.
                appErrors.addAppError(new AppError("Exception in WebProcessingController.UploadVehicleDocumentToDMS(): " + e));
            }


            logger.info("Exiting WebProcessingController.UploadVehicleDocumentToDMS()");

            // Messages are copied to the model state as well as errors, so informational notices
            // show up too.
            if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
            {
                // Copies everything collected into the model state on any path that produced an
                // error or message. This includes the exception path and the no-selection path.
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }

            // The document panel and the lists are rebuilt on every path, including after an
            // exception, because the same submission view is always returned.
            mdlSubmit.isdisplayVehicleDocPanel = true;
            // The document list is rebuilt after the updates, so the returned page reflects any
            // statuses or reference numbers saved above.
            bindDocumentList(mdlSubmit);
            bindAllDropDowns(mdlSubmit);
            // The view name comes from the display page enum's ToString, so it stays the same
            // submission page whatever the outcome.
            return View(ControllerConstants.DisplayPage.webprocessingSubmit.ToString(), mdlSubmit);

        }

    }
}
