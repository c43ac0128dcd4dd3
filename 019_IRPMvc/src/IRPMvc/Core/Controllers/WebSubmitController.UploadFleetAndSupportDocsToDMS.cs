/*
 * Handles two posts from the supplement submit page that push approved fleet or supporting
 * documents to the document management system (DMS) and record their status. Both methods parse
 * the account, fleet, expiry and supplement keys from the posted SubmitVM, load the web-processing
 * document records for those keys, then walk the grid rows. A selected row whose status is
 * Approved is handled in one of two ways. Either its document is marked SATISFIED directly, or,
 * when the scan-link setting is "Y", it gets a DMS queue and each stored file path is uploaded.
 * Before the document and billing services run, the account and fleet keys are written into the
 * shared SessionContext, so those calls can read them. Errors and messages collect in one
 * AppErrors, are copied into ModelState, and the SubmitSuppNewWP view is rendered again with the
 * same model.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Unity;
using Utility.Core.Interface;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using static Utility.Core.Models.WebProcessing.SubmitVM;

namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {


        /// <summary>
        /// Processes the fleet document grid. The web-processing record of every row with a match
        /// is updated, whether or not the row is selected, and only selected Approved rows reach
        /// the DMS. NonAction keeps MVC from routing requests to it, so it runs only when called
        /// from other controller code.
        /// </summary>
        [NonAction]
        public ActionResult UploadFleetDocumentToDMS(SubmitVM mdlSubmit)
        {
            // Set to true once any row's SelectFlag is true, and never reset. The same flag both
            // blocks the "nothing selected" error and later triggers the IRPWEBP67 message.
            bool selectFlag = false;

            logger.info("Entering WebSubmitController.UploadFleetDocumentToDMS()");

            // This one context object is handed to every DMS call below, and the loop writes
            // account, fleet and module values into it.
            SessionContext appContextSessionFA = webContext.ToSessionContext();

            AppErrors appErrors = new AppErrors();
            // Hides the office location field on the re-rendered page. The key is the element id
            // generated for SubmitVM.OfficeLoc.
            mdlSubmit.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_SubmitVMHelper, m => m.OfficeLoc)
                .ToString()] = false;

            try
            {
            // The posted strings are converted once here. The same numeric keys then feed the
            // lookups, the update DTOs and the session context.
            int lngAccountNo = StringUtil.ConvertToInt(mdlSubmit.AccountNo);
            short fltExpirationYear = StringUtil.ConvertToShort(mdlSubmit.FltExpYear);
            short fltExpirationMM = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
            short fleetNumber = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
            short supNbr = StringUtil.ConvertToShort(mdlSubmit.SupplementNo);
            string strCompanyName = mdlSubmit.LegalName.ToString();
            // Loads all web-processing document records for this account, fleet, expiry and
            // supplement in one query. Each row is then matched in memory by VIN and document type
            // instead of querying per row.
            List<McsIrWebProcessDocDto> listMcsIrWebProcessDocDto = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(lngAccountNo, fltExpirationYear, fleetNumber, supNbr, -1, string.Empty, fltExpirationMM, string.Empty, false);

            List<SubmitRowGridVM> selectedVMFleets = mdlSubmit.SubmitFleetVMList
            .Where(a => a.SelectFlag).ToList();
            if (StringUtil.isNotBlank(mdlSubmit.SubmitFleetVMList.ToString()))
            {
                if (mdlSubmit.SubmitFleetVMList.Count >= 1)
                {
                    // OR-accumulates the selection. For example, rows with SelectFlag false, true,
                    // false leave selectFlag true after the second row.
                    foreach (SubmitRowGridVM rowGridVM in mdlSubmit.SubmitFleetVMList)
                    {
                        selectFlag = ((selectFlag == true )|| (rowGridVM.SelectFlag == true));
                    }
                }
            }
            // With no row selected, IRPBILL48 is added here, and the processing block below is
            // meant to be skipped through the extractErrors check.
            if (!selectFlag)
            {
                appErrors.addAppError(Constants.UtilSettings
                    .ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPBILL48));
            }

            if (appErrors.extractErrors() == null)
            {
                foreach (SubmitRowGridVM rowGridVM in mdlSubmit.SubmitFleetVMList)
                {
                   
                        // The document's relation record supplies the DocType used both to match
                        // the web-processing record and to stamp the update.
                        McsDocumentRelIrpDto mcsDocumentRelIrpDto = _iDocumentQueryService.getMcsDocumentRelIrpDto(StringUtil.ConvertToInt(rowGridVM.DocNbr.ToString()));

                        // Matching is case-insensitive on both VinId and DocType, and
                        // FirstOrDefault takes the first hit when several match. When the relation
                        // lookup returned null, the DocType compared is null.
                        McsIrWebProcessDocDto mcsIrWebProcessDocDto = listMcsIrWebProcessDocDto.Where(a => StringUtil.equalsIgnoreCase(a.VinId, rowGridVM.VinId) && StringUtil.equalsIgnoreCase(a.DocType, mcsDocumentRelIrpDto?.DocType)).FirstOrDefault();

                        // A new DTO is built rather than editing the matched record. Only Uid1 is
                        // carried over from the existing record to identify the row being updated.
                        McsIrWebProcessDocDto mcsIrWebProcessDocDtoUpdate = new McsIrWebProcessDocDto();

                        mcsIrWebProcessDocDtoUpdate.AccountNbr = lngAccountNo;
                        mcsIrWebProcessDocDtoUpdate.FlExpCcyy = fltExpirationYear;
                        mcsIrWebProcessDocDtoUpdate.FlExpMm = fltExpirationMM;
                        mcsIrWebProcessDocDtoUpdate.FlNbr = fleetNumber;
                        if (mcsIrWebProcessDocDto != null)
                        {
                            mcsIrWebProcessDocDtoUpdate.Uid1 = mcsIrWebProcessDocDto.Uid1;
                        }
                        mcsIrWebProcessDocDtoUpdate.LastUpdUserid = appContextSessionFA.UserId;
                        mcsIrWebProcessDocDtoUpdate.LastUpdTs = System.DateTime.Now;
                        mcsIrWebProcessDocDtoUpdate.OfficeId = appContextSessionFA.OfficeId;
                        mcsIrWebProcessDocDtoUpdate.DocNbr = rowGridVM.DocNbr;
                        mcsIrWebProcessDocDtoUpdate.DocRefNbr = rowGridVM.DocRefNbr;
                        mcsIrWebProcessDocDtoUpdate.DocType = mcsDocumentRelIrpDto?.DocType;
                        mcsIrWebProcessDocDtoUpdate.WorkstationId = appContextSessionFA.WorkstationId;
                        mcsIrWebProcessDocDtoUpdate.DocStatus = rowGridVM.FleetDocStatus;
                        // VinId is always written empty on this update, even though the match
                        // above used the row's VinId.
                        mcsIrWebProcessDocDtoUpdate.VinId = string.Empty;
                        mcsIrWebProcessDocDtoUpdate.SupNbr = supNbr;
                        // Rows without an existing web-processing record get no update, so this
                        // path only changes records that already exist.
                        if (mcsIrWebProcessDocDto != null)
                        {
                            _iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocStatusDto(mcsIrWebProcessDocDtoUpdate);
                        }

                        selectFlag = (selectFlag == true ||(rowGridVM.SelectFlag == true));

                        // Only rows that are both selected and Approved (case-insensitive) go on
                        // to the DMS and document updates.
                        if (rowGridVM.SelectFlag && StringUtil.equalsIgnoreCase(rowGridVM.FleetDocStatus, Constants.WebprocessingDocStatus.Approved))
                        {
                            selectFlag = true;
                                                        
                            // These keys are stored into the shared session context so the DMS
                            // web-service calls below, which take only the context, know which
                            // fleet and supplement they belong to.
                            appContextSessionFA.AccountNumber = lngAccountNo;
                            appContextSessionFA.FleetNumber = fleetNumber;
                            appContextSessionFA.FleetExpCcYy = fltExpirationYear;
                            appContextSessionFA.FleetExpMm = fltExpirationMM;
                            appContextSessionFA.SupplementNbr = supNbr;
                            appContextSessionFA.RegistrantName = mdlSubmit.LegalName;

                            McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt(rowGridVM.DocNbr.ToString()));

                            // Both the document and its relation record must exist. If either is
                            // missing, the row is skipped silently, with no error added.
                            if (mcsDocumentDto != null && mcsDocumentRelIrpDto != null)
                            {
                                // When the scan-link setting is anything but "Y", the document is
                                // marked SATISFIED and saved at once, with no DMS interaction.
                                if (!StringUtil.equalsIgnoreCase(Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
                                {                                    
                                        mcsDocumentDto.DocStatInd = Constants.DocumentStatus.SATISFIED;
                                        mcsDocumentDto.LastUpdTs = System.DateTime.Now;
                                        mcsDocumentDto.LastUpdUserid = appContextSessionFA.UserId;
                                        mcsDocumentDto.WorkStationId = appContextSessionFA.WorkstationId;
                                        mcsDocumentDto.OfficeId = appContextSessionFA.OfficeId;
                                        _iDocumentCommandService.updateMcsDocumentDto(mcsDocumentDto);
                                        logger.info("McsDocumentDtoAfter : " + mcsDocumentDto.getString());
                                }
                                else
                                {
                                    // The scan path works on one-element lists because the
                                    // redirection call takes and may rewrite both lists by ref.
                                    // The document starts OUTSTANDING and is promoted only after
                                    // an upload returns a reference number.
                                    List<McsDocumentDto> listMcsDocumentDto = new List<McsDocumentDto>();
                                    mcsDocumentDto.DocType = mcsDocumentRelIrpDto.DocType;
                                    mcsDocumentDto.DocStatInd = Constants.DocumentStatus.OUTSTANDING;
                                    mcsDocumentDto.QueueId = rowGridVM.QueueId;
                                    listMcsDocumentDto.Add(mcsDocumentDto);

                                    List<McsDocumentRelIrpDto> listMcsDocumentDtls = new List<McsDocumentRelIrpDto>();
                                    listMcsDocumentDtls.Add(mcsDocumentRelIrpDto);

                                    string redirectUrl = "";
                                    long docrefNbr = 0;

                                    // A QueueId of 0 means the row has no DMS queue yet, so one is
                                    // requested under module "FLEET". A row that already has a
                                    // QueueId skips this call and reuses its queue.
                                    if (rowGridVM.QueueId == 0)
                                    {
                                        appContextSessionFA.ModuleName = "FLEET";
                                        appErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(appContextSessionFA,
                                                                                                                   "IRP", string.Empty, string.Empty, out redirectUrl, ref listMcsDocumentDto, ref listMcsDocumentDtls));
                                    }

                                    // Iterates whatever the redirection call left in the list. If
                                    // that call was skipped, this is just the single document
                                    // added above.
                                    foreach (McsDocumentDto mcs in listMcsDocumentDto)
                                    {
                                        // Path holds comma-separated file paths. For example,
                                        // "a.pdf,b.pdf" gives two uploads. A blank Path or no
                                        // matched record gives no upload, so docrefNbr stays 0.
                                        string[] reccPath = StringUtil.isNotBlank(mcsIrWebProcessDocDto?.Path) ? mcsIrWebProcessDocDto.Path.Split(',') : null;
                                        if (reccPath != null && reccPath.Length > 0)
                                        {
                                            foreach (string receiptPath in reccPath)
                                            {
                                                // Each upload overwrites docrefNbr, so with two
                                                // paths only the second upload's reference number is
                                                // kept on the document.
                                                appErrors.addAppErrors(_iDocumentQueryService.uploadFileToDMSUsingWebService(appContextSessionFA,
                                                                                              receiptPath,
                                                                                              mcs.QueueId,
                                                                                              0, out docrefNbr));
                                            }
                                        }

                                        mcs.LastUpdTs = System.DateTime.Now;
                                        mcs.DocRefNbr = docrefNbr;
                                        // A positive reference number means an upload succeeded,
                                        // so the document becomes SATISFIED. Otherwise it keeps
                                        // the status it already had.
                                        if (docrefNbr > 0)
                                        {
                                            mcs.DocStatInd = Constants.DocumentStatus.SATISFIED;
                                        }

                                        _iDocumentCommandService.updateMcsDocumentDto(mcs);
                                        logger.info("McsDocumentDtoAfter : " + mcs.getString());
                                    }
                                }
                            }
                        }
                    
                }

                // Reached only when selectFlag is true. IRPWEBP67 is then added as a result entry
                // alongside any errors collected above.
                if (selectFlag)
                {
                    appErrors.addAppError(Constants.UtilSettings
                                .ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP67));
                }

                // GEN1450 is added only when nothing flagged as an error was collected.
                if (!appErrors.isErrorFound())
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1450));
                }

            }
            }
            catch (System.Exception ex)
            {
                // Any exception is logged and turned into an AppError, so the page is still
                // rendered with the posted model instead of failing the request.
                logger.fatal("Exception in WebProcessingController.UploadFleetDocumentToDMS(): " + ex.Message, ex);
                appErrors.addAppError(new AppError("Exception in WebProcessingController.UploadFleetDocumentToDMS(): " + ex));
            }

            logger.info("Exiting WebProcessingController.UploadFleetDocumentToDMS()");

            // Copies collected errors or messages into ModelState so the view can display them.
            if (appErrors.extractErrors() != null || appErrors.extractMessages() != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }

            // After a fleet upload, both the vehicle and fleet document panels are shown, whatever
            // the supplement type.
            mdlSubmit.isdisplayVehicleDocPanel = true;
            mdlSubmit.isdisplayFleetDocPanel = true;

            // The binders run after all the writes above, so any lists they load from storage
            // reflect those changes.
            bindAllDropDowns(mdlSubmit);
            bindDocumentList(mdlSubmit);

            return View(ControllerConstants.DisplayPage.SubmitSuppNewWP.ToString(), mdlSubmit);
        }

        /// <summary>
        /// Processes the supporting document grid in two passes. First, selected Approved rows are
        /// gathered and registered through the billing service in one batch. Second, each row is
        /// resolved to its "INV" document, optionally uploaded to the DMS, and its web-processing
        /// record is updated.
        /// </summary>
        [NonAction]
        public ActionResult UploadSupportDocumentToDMS(SubmitVM mdlSubmit)
        {
            bool selectFlag = false;

            logger.info("Entering WebSubmitController.UploadSupportDocumentToDMS()");

            SessionContext appContextSessionFA = webContext.ToSessionContext();

            AppErrors appErrors = new AppErrors();
            mdlSubmit.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_SubmitVMHelper, m => m.OfficeLoc)
                .ToString()] = false;

            try
            {
            int lngAccountNo = StringUtil.ConvertToInt(mdlSubmit.AccountNo);
            short fltExpirationYear = StringUtil.ConvertToShort(mdlSubmit.FltExpYear);
            short fltExpirationMM = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
            short fleetNumber = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
            short supNbr = StringUtil.ConvertToShort(mdlSubmit.SupplementNo);
            string strCompanyName = mdlSubmit.LegalName.ToString();
            List<McsIrWebProcessDocDto> listMcsIrWebProcessDocDto = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(lngAccountNo, fltExpirationYear, fleetNumber, supNbr, -1, string.Empty, fltExpirationMM, string.Empty, false);

            // The list is rebuilt from SubmitSupportVMList filtered to selected rows.
            List<SubmitRowGridVM> selectedVMFleets = new List<SubmitRowGridVM>();
            selectedVMFleets = mdlSubmit.SubmitSupportVMList
            .Where(a => a.SelectFlag).ToList();

            // These two lists gather results across all qualifying rows, so insertUpdateDocuments
            // runs once for the whole grid instead of once per row.
            List<McsDocumentRelIrpDto> listMcsDocumentRelIrpDto = new List<McsDocumentRelIrpDto>();
            List<DocumentsVo> listDocumentVo = new List<DocumentsVo>();
            if (StringUtil.isNotBlank(mdlSubmit.SubmitSupportVMList.ToString()))
            {
                if (mdlSubmit.SubmitSupportVMList.Count >= 1)
                {
                    foreach (SubmitRowGridVM rowGridVM in mdlSubmit.SubmitSupportVMList)
                    {
                        selectFlag = (selectFlag || rowGridVM.SelectFlag);
                    }
                }
            }

            // The first pass runs before the selection check. With nothing selected, no row
            // qualifies, both lists stay empty and the billing call is skipped.
            if (appErrors.extractErrors() == null)
            {
                foreach (SubmitRowGridVM rowGridVM in mdlSubmit.SubmitSupportVMList)
                {
                    if (rowGridVM.SelectFlag &&
                        StringUtil.equalsIgnoreCase(rowGridVM.SupportDocStatus, Constants.WebprocessingDocStatus.Approved))
                    {
                        // Relation DTOs and document VOs are built per row by helpers of this
                        // controller and appended to the batch lists.
                        List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = FillDocumentDtoRelIrpDtosFromMainPnl(appContextSessionFA, rowGridVM);
                        foreach (McsDocumentRelIrpDto mcsRelIRPDto in mcsDocumentRelIrpDtoList)
                        {
                            listMcsDocumentRelIrpDto.Add(mcsRelIRPDto);
                        }

                        List<DocumentsVo> dVO = getDocumentVos(rowGridVM);
                        foreach (DocumentsVo documentsVo in dVO)
                        {
                            listDocumentVo.Add(documentsVo);
                        }
                    }
                }
                // Both lists must be non-empty. If either helper yields nothing, no documents are
                // inserted for any row.
                if (listDocumentVo.Count > 0 && listMcsDocumentRelIrpDto.Count > 0)
                {

                    // Marks the post as having work, so the IRPBILL48 "nothing selected" error
                    // below is not raised.
                    selectFlag = true;

                    appContextSessionFA.AccountNumber = lngAccountNo;
                    appContextSessionFA.FleetNumber = fleetNumber;
                    appContextSessionFA.FleetExpCcYy = fltExpirationYear;
                    appContextSessionFA.FleetExpMm = fltExpirationMM;
                    appContextSessionFA.SupplementNbr = supNbr;
                    appContextSessionFA.RegistrantName = mdlSubmit.LegalName;
                    // When the supplement exists, its session number and the matching older
                    // service transaction id are put on the session context before the billing
                    // call, which receives that context.
                    SupplementDto supplementDtoBil = _iSupplementQueryService.getSupplement(lngAccountNo,fleetNumber,fltExpirationYear,fltExpirationMM,supNbr);
                    if (supplementDtoBil != null)
                    {
                        appContextSessionFA.SessionNbr = supplementDtoBil.SessionNbr;
                        appContextSessionFA.TransectionId = _serviceTransDao.getOldServiceTransId(supplementDtoBil.SessionNbr);
                    }                    
                    List<McsDocumentDto> listMcsDocumentDto = new List<McsDocumentDto>();
                    // The listMcsDocumentDto passed in is a new empty list. The flag false and the
                    // code "L" are passed as fixed values.
                    _iBillingCommandService.insertUpdateDocuments(listDocumentVo, listMcsDocumentDto
                                                                  , appContextSessionFA, listMcsDocumentRelIrpDto, false, "L");
                }

            }

            // Reports IRPBILL48 when no row was selected and the first pass found nothing to
            // insert.
            if (!selectFlag)
            {
                appErrors.addAppError(Constants.UtilSettings
                            .ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPBILL48));
            }
            if (appErrors.extractErrors() == null)
            {
                // Declared outside the loop and reassigned for each row before use, so no value
                // carries over from one row to the next.
                McsIrWebProcessDocDto mcsIrWebProcessDocDto = new McsIrWebProcessDocDto();
                foreach (SubmitRowGridVM rowGridVM in mdlSubmit.SubmitSupportVMList)
                {
                    // The grid's DocType drives both the "INV" relation lookup and the
                    // web-processing record match for this row.
                    string Doctype = rowGridVM.DocType;
                   
                        selectFlag = (selectFlag == true || (rowGridVM.SelectFlag == true));

                        if (rowGridVM.SelectFlag && StringUtil.equalsIgnoreCase(rowGridVM.SupportDocStatus, Constants.WebprocessingDocStatus.Approved))
                        {
                            selectFlag = true;

                            appContextSessionFA.AccountNumber = lngAccountNo;
                            appContextSessionFA.FleetNumber = fleetNumber;
                            appContextSessionFA.FleetExpCcYy = fltExpirationYear;
                            appContextSessionFA.FleetExpMm = fltExpirationMM;
                            appContextSessionFA.SupplementNbr = supNbr;
                            appContextSessionFA.RegistrantName = mdlSubmit.LegalName;

                            // Fetches the relation records created for this document type. The
                            // loop below copies each one into a single DTO, so the last record's
                            // fields win. For example, with DocNbr 11 then 12, the row ends with
                            // DocNbr 12.
                            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = _iDocumentQueryService.getMcsDocumentRelIrpDtoListForSeparateDoc(lngAccountNo, fleetNumber, fltExpirationYear, fltExpirationMM,
                                                   supNbr, Doctype, string.Empty, "INV");
                            // Created before the loop, so it is never null. With an empty result
                            // it keeps default field values, and rowGridVM.DocNbr keeps its grid
                            // value.
                            McsDocumentRelIrpDto mcsDocumentRelIrpDto = new McsDocumentRelIrpDto();
                            foreach(McsDocumentRelIrpDto dto in mcsDocumentRelIrpDtos)
                            {                                
                                mcsDocumentRelIrpDto.AccountNbr = dto.AccountNbr;
                                mcsDocumentRelIrpDto.FlExpCcyy = dto.FlExpCcyy;
                                mcsDocumentRelIrpDto.FlExpMm = dto.FlExpMm;
                                mcsDocumentRelIrpDto.FlNbr = dto.FlNbr;
                                mcsDocumentRelIrpDto.LastUpdTs = System.DateTime.Now;
                                mcsDocumentRelIrpDto.OfficeId = dto.OfficeId;
                                mcsDocumentRelIrpDto.LastUpdUserid = dto.LastUpdUserid;
                                mcsDocumentRelIrpDto.VehId = dto.VehId;
                                mcsDocumentRelIrpDto.SupNbr = supNbr;
                                mcsDocumentRelIrpDto.WorkStationId = dto.WorkStationId;
                                mcsDocumentRelIrpDto.DocNbr = dto.DocNbr;
                                mcsDocumentRelIrpDto.DocRefNbr = dto.DocRefNbr;
                                mcsDocumentRelIrpDto.DocStatus = dto.DocStatus;
                                mcsDocumentRelIrpDto.DocType = dto.DocType;
                                mcsDocumentRelIrpDto.ModuleName = dto.ModuleName;
                                // Overwrites the grid row's DocNbr. The document lookup below and
                                // the web-processing update later both use this value.
                                rowGridVM.DocNbr = (long)dto.DocNbr;
                            }
                            mcsIrWebProcessDocDto = listMcsIrWebProcessDocDto.Where(a => StringUtil.equalsIgnoreCase(a.VinId, rowGridVM.VinId) && StringUtil.equalsIgnoreCase(a.DocType, Doctype)).FirstOrDefault();
                            
                            // The document is loaded by the DocNbr resolved above, not by the
                            // number originally posted in the grid.
                            McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt(rowGridVM.DocNbr.ToString()));

                            if (mcsDocumentDto != null && mcsDocumentRelIrpDto != null)
                            {
                                // When the scan-link setting is not "Y", the document is marked
                                // SATISFIED and saved directly, as in the fleet method.
                                if (!StringUtil.equalsIgnoreCase(Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
                                {
                                        mcsDocumentDto.DocStatInd = Constants.DocumentStatus.SATISFIED;
                                        mcsDocumentDto.LastUpdTs = System.DateTime.Now;
                                        mcsDocumentDto.LastUpdUserid = appContextSessionFA.UserId;
                                        mcsDocumentDto.WorkStationId = appContextSessionFA.WorkstationId;
                                        mcsDocumentDto.OfficeId = appContextSessionFA.OfficeId;
                                        _iDocumentCommandService.updateMcsDocumentDto(mcsDocumentDto);
                                        logger.info("McsDocumentDtoAfter : " + mcsDocumentDto.getString());
                                }
                                else
                                {
                                    List<McsDocumentDto> listMcsDocumentDto = new List<McsDocumentDto>();
                                    mcsDocumentDto.DocType = mcsDocumentRelIrpDto.DocType;
                                    mcsDocumentDto.DocStatInd = Constants.DocumentStatus.OUTSTANDING;
                                    mcsDocumentDto.QueueId = rowGridVM.QueueId;
                                    listMcsDocumentDto.Add(mcsDocumentDto);

                                    List<McsDocumentRelIrpDto> listMcsDocumentDtls = new List<McsDocumentRelIrpDto>();
                                    listMcsDocumentDtls.Add(mcsDocumentRelIrpDto);

                                    string redirectUrl = "";
                                    long docrefNbr = 0;
                                    // A queue is requested only when the row has none. Here the
                                    // context module is set to "BILLING" instead of "FLEET".
                                    if (rowGridVM.QueueId == 0)
                                    {
                                        appContextSessionFA.ModuleName = "BILLING";

                                        appErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(appContextSessionFA,
                                                                                                                   "IRP", string.Empty, string.Empty, out redirectUrl, ref listMcsDocumentDto, ref listMcsDocumentDtls));
                                    }

                                    foreach (McsDocumentDto mcs in listMcsDocumentDto)
                                    {
                                        // Path is split on commas, and each part is uploaded to
                                        // the row's queue. With several paths, only the last
                                        // upload's reference number is kept.
                                        string[] reccPath = StringUtil.isNotBlank(mcsIrWebProcessDocDto?.Path) ? mcsIrWebProcessDocDto.Path.Split(',') : null;
                                        if (reccPath != null && reccPath.Length > 0)
                                        {
                                            foreach (string receiptPath in reccPath)
                                            {
                                                appErrors.addAppErrors(_iDocumentQueryService.uploadFileToDMSUsingWebService(appContextSessionFA,
                                                                                              receiptPath,
                                                                                              mcs.QueueId,
                                                                                              0, out docrefNbr));
                                            }
                                        }
                                        mcs.LastUpdTs = System.DateTime.Now;
                                        mcs.DocRefNbr = docrefNbr;
                                        // The reference number is also written back to the grid
                                        // row, so the web-processing update below stores it. When
                                        // no upload happened, 0 is stored.
                                        rowGridVM.DocRefNbr = docrefNbr;
                                        if (docrefNbr > 0)
                                        {
                                            mcs.DocStatInd = Constants.DocumentStatus.SATISFIED;
                                        }
                                        _iDocumentCommandService.updateMcsDocumentDto(mcs);
                                        logger.info("McsDocumentDtoAfter : " + mcs.getString());
                                    }
                                }
                            }
                        }
                        // The record is looked up again outside the selected/Approved branch, so
                        // unselected rows also get their web-processing record updated when one
                        // exists.
                        mcsIrWebProcessDocDto = listMcsIrWebProcessDocDto.Where(a => StringUtil.equalsIgnoreCase(a.VinId, rowGridVM.VinId) && StringUtil.equalsIgnoreCase(a.DocType, Doctype)).FirstOrDefault();
                        if (mcsIrWebProcessDocDto == null)
                        {
                            // Rows with no matching web-processing record are skipped, as there is
                            // nothing to update.
                            continue;
                        }
                        
                        McsIrWebProcessDocDto mcsIrWebProcessDocDtoUpdate = new McsIrWebProcessDocDto();

                        mcsIrWebProcessDocDtoUpdate.AccountNbr = lngAccountNo;
                        mcsIrWebProcessDocDtoUpdate.FlExpCcyy = fltExpirationYear;
                        mcsIrWebProcessDocDtoUpdate.FlExpMm = fltExpirationMM;
                        mcsIrWebProcessDocDtoUpdate.FlNbr = fleetNumber;
                        mcsIrWebProcessDocDtoUpdate.Uid1 = mcsIrWebProcessDocDto.Uid1;
                        mcsIrWebProcessDocDtoUpdate.LastUpdUserid = appContextSessionFA.UserId;
                        mcsIrWebProcessDocDtoUpdate.LastUpdTs = System.DateTime.Now;
                        mcsIrWebProcessDocDtoUpdate.OfficeId = appContextSessionFA.OfficeId;
                        mcsIrWebProcessDocDtoUpdate.DocNbr = rowGridVM.DocNbr;
                        mcsIrWebProcessDocDtoUpdate.DocRefNbr = rowGridVM.DocRefNbr;
                        mcsIrWebProcessDocDtoUpdate.DocType = Doctype;
                        mcsIrWebProcessDocDtoUpdate.WorkstationId = appContextSessionFA.WorkstationId;
                        mcsIrWebProcessDocDtoUpdate.DocStatus = rowGridVM.SupportDocStatus;
                        mcsIrWebProcessDocDtoUpdate.VinId = string.Empty;
                        // The supplement number comes from the existing record, not from the
                        // posted SupplementNo that the fleet method uses.
                        mcsIrWebProcessDocDtoUpdate.SupNbr = mcsIrWebProcessDocDto.SupNbr;
                        _iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocStatusDto(mcsIrWebProcessDocDtoUpdate);

                   
                }
                // Runs once after every row has been updated. It receives the same keys and the
                // session context as it was left by the loop.
                _iWebProcessingCommandService.checkForDocumentsAndUpdateWbProcessing(lngAccountNo
                                                                                      , fleetNumber, fltExpirationYear
                                                                                      , fltExpirationMM, supNbr, appContextSessionFA);
                // IRPWEBP67 is added whenever any row was selected or the first pass inserted
                // documents.
                if (selectFlag)
                {
                    appErrors.addAppError(Constants.UtilSettings
                                .ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP67));
                }

                // GEN1450 is added only when no error has been collected.
                if (!appErrors.isErrorFound())
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1450));
                }

            }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and turned into an AppError, so the view below is still
                // rendered.
                logger.fatal("Exception in WebProcessingController.UploadSupportDocumentToDMS(): " + ex.Message, ex);
                appErrors.addAppError(new AppError("Exception in WebProcessingController.UploadSupportDocumentToDMS(): " + ex));
            }

            logger.info("Exiting WebProcessingController.UploadSupportDocumentToDMS()");

            if (appErrors.extractErrors() != null || appErrors.extractMessages() != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }
            // For supplement types CWT, CFF, CFN, RTG and RECC (matched case-insensitively), the
            // vehicle document panel is hidden. All other types show it. The fleet panel flag is
            // not changed here.
            if (StringUtil.equalsIgnoreCaseOr(mdlSubmit.SupplementType, new string[]
                                   {
                                       "CWT", "CFF", "CFN"
                                       , "RTG", "RECC"
                                   }))
            {
                mdlSubmit.isdisplayVehicleDocPanel = false;
            }
            else
            {
                mdlSubmit.isdisplayVehicleDocPanel = true;
            }

            // Lists are rebound after the updates so the re-rendered page is built from the state
            // that has just been written.
            bindAllDropDowns(mdlSubmit);
            bindDocumentList(mdlSubmit);

            return View(ControllerConstants.DisplayPage.SubmitSuppNewWP.ToString(), mdlSubmit);
        }        
    }
}
