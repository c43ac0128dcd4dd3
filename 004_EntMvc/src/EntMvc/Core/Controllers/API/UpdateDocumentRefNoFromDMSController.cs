/*
 * Receives a batch of document numbers posted by the document management system and applies each
 * one to the stored document found by its queue id. Before processing, the request is serialized
 * to XML and inserted as an interface audit record. In finally, the response list is serialized
 * and saved onto that same record, and then the session is abandoned. A positive number marks the
 * document satisfied. A zero number on a document that already has a reference clears it, marks it
 * not required and writes a delete activity entry. Each item gets its own response entry and its
 * own catch, so one failing item does not stop the rest.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using Utility.Core;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers.API
{
    /// <summary>
    /// The attribute routes combine, so the action below answers POST
    /// API/UpdateDocumentRefNoFromDMS/UpdateDocumentRefNumberFromDMS.
    /// </summary>
    [Route("API/UpdateDocumentRefNoFromDMS")]
    [Controller]
    public class UpdateDocumentRefNoFromDMSController : ControllerBase
    {
        private readonly ISessionQueryService _SessionQueryService;
        private readonly IDocumentQueryService _DocumentQueryService;
        private readonly IDocumentCommandService _DocumentCommandService;
        private readonly IUICMasterCommandService _UICMasterCommandService;
        /// <summary>
        /// The session context is captured once in the constructor. It supplies the IP address and
        /// session context for the activity log entries.
        /// </summary>
        private readonly WebSessionContext webContext;
        private readonly IHttpContextAccessor _HttpContextAccessor;
        private readonly McsDocumentRelIrpDao _McsDocumentRelIrpDao;
        private readonly McsDocumentRelCparsDao _McsDocumentRelCparsDao;
        private readonly ActivityLog _ActivityLog;
        /// <summary>
        /// The audit record is created by InsertIntoUicMaster and completed by UpdateUicMaster. It
        /// lives on this instance, so both calls must run on the same controller instance, in that
        /// order.
        /// </summary>
        private UICMasterDto uicMaster = null;

        public UpdateDocumentRefNoFromDMSController(ISessionQueryService sessionQueryService, IDocumentQueryService documentQueryService, IDocumentCommandService documentCommandService, IUICMasterCommandService uICMasterCommandService, IHttpContextAccessor httpContextAccessor, McsDocumentRelIrpDao mcsDocumentRelIrpDao, McsDocumentRelCparsDao mcsDocumentRelCparsDao, ActivityLog activityLog)
        {
            _SessionQueryService = sessionQueryService;
            _DocumentQueryService = documentQueryService;
            _DocumentCommandService = documentCommandService;
            _UICMasterCommandService = uICMasterCommandService;
            _HttpContextAccessor = httpContextAccessor;
            // The session is read in the constructor, so an HttpContext with a session must exist
            // when the controller is created.
            webContext = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
            _McsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _McsDocumentRelCparsDao = mcsDocumentRelCparsDao;
            _ActivityLog = activityLog;
        }

        /// <summary>
        /// Response codes set below: "0" means updated, "1" means no document for the queue id, and
        /// "3" means either an exception or a zero number for a document that has no reference.
        /// </summary>
        [Route("UpdateDocumentRefNumberFromDMS")]
        [HttpPost]
        public List<DocumentDetailResponse> UpdateDocumentRefNumberFromDMS([FromBody] List<DocumentDetailRequest> request)
        {

            List<DocumentDetailResponse> documentDetailResponses = new List<DocumentDetailResponse>();
            string requestXml = string.Empty;
            string responseXml = string.Empty;

            try
            {
                // The request is serialized before the null check, so a null or empty body is
                // still recorded in the audit row. In that case the returned list stays empty.
                requestXml = GratisUtil.getSerializedXml(typeof(List<DocumentDetailRequest>), request);
                // If this insert throws, the outer catch returns a single entry with QUEUE_ID 0.
                // The finally block still runs.
                InsertIntoUicMaster(requestXml, "UpdateDocument");

                if (request != null && request.Count > 0)
                {
                    foreach (var documentDetail in request)
                    {
                        DocumentDetailResponse documentDetailResponse = new DocumentDetailResponse();

                        try
                        {
                            // QUEUE_ID is copied into the response before any branching, so every
                            // item's response names its queue, even when the lookup fails.
                            McsDocumentDto mcsdocumentDto = _DocumentQueryService.getMcsDocumentDtoByQueueId(documentDetail.QUEUE_ID);
                            documentDetailResponse.QUEUE_ID = documentDetail.QUEUE_ID;

                            if (mcsdocumentDto != null)
                            {
                                // This is the positive number path. For example, DOCUMENT_NO
                                // "12345" sets DocRefNbr to 12345 and the status to SATISFIED,
                                // replacing any earlier reference.
                                if (StringUtil.isNotBlank(documentDetail.DOCUMENT_NO) && StringUtil.ConvertToLongInt(documentDetail.DOCUMENT_NO) > 0)
                                {
                                    mcsdocumentDto.DocRefNbr = StringUtil.ConvertToLongInt(documentDetail.DOCUMENT_NO);
                                    mcsdocumentDto.DocStatInd = Constants.DocumentStatus.SATISFIED;
                                    mcsdocumentDto.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
                                    mcsdocumentDto.LastUpdUserid = "DMSWEB";
                                    _DocumentCommandService.updateMcsDocumentDto(mcsdocumentDto);
                                    documentDetailResponse.ERROR_CODE = "0";
                                    documentDetailResponse.ERROR_MESSAGE = "Document No. is updated successfully for Queue Id: " + documentDetail.QUEUE_ID;
                                }
                                else
                                {
                                    // The related IRP or CPARS row is loaded by application type
                                    // so the delete can be logged with account details. Any other
                                    // application type loads neither row.
                                    McsDocumentRelIrpDto McsDocumentRelIrpDto = null;
                                    McsDocumentRelCparsDto mcsDocumentRelCparsDto = null;

                                    switch (mcsdocumentDto.ApplicationType.ToUpper())
                                    {
                                        case "ENT":
                                        case "IRP":
                                            McsDocumentRelIrpDto = _McsDocumentRelIrpDao.getMcsDocumentRelIrpDto(mcsdocumentDto.DocNbr);
                                            break;
                                        case "O/O":
                                            mcsDocumentRelCparsDto = _McsDocumentRelCparsDao.getMcsDocumentRelCparsDto(mcsdocumentDto.DocNbr);
                                            break;
                                    }

                                    // A zero can only clear an existing reference. A document
                                    // whose DocRefNbr is not positive gets code "3".
                                    if (mcsdocumentDto.DocRefNbr > 0)
                                    {
                                        if (StringUtil.ConvertToLongInt(documentDetail.DOCUMENT_NO) == 0)
                                        {
                                            // The old number is captured before it is overwritten,
                                            // so the activity data reads, for example,
                                            // DELETED:12345.
                                            string strOldDocRefNo = mcsdocumentDto.DocRefNbr.ToString();
                                            mcsdocumentDto.DocRefNbr = StringUtil.ConvertToLongInt(documentDetail.DOCUMENT_NO);
                                            mcsdocumentDto.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
                                            mcsdocumentDto.DocStatInd = Constants.DocumentStatus.NOTREQUIRED;
                                            mcsdocumentDto.LastUpdUserid = Constants.DMSUserName;
                                            _DocumentCommandService.updateMcsDocumentDto(mcsdocumentDto);
                                            string activityData = "DELETED:" + strOldDocRefNo;
                                            string activityName = "";

                                            // A found IRP row whose module is not "CST" gives
                                            // SRV_DMS_DOC_DELETE. Every other case, including all
                                            // O/O documents, gives DMS_DOC_DELETE.
                                            if (McsDocumentRelIrpDto != null && McsDocumentRelIrpDto.ModuleName != "CST")
                                            {
                                                activityName = "SRV_DMS_DOC_DELETE";
                                            }
                                            else
                                            {
                                                activityName = "DMS_DOC_DELETE";
                                            }

                                            // A log entry is written only when the related row was
                                            // found. The document update above is already saved
                                            // either way, and the item still gets code "0".
                                            switch (mcsdocumentDto.ApplicationType.ToUpper())
                                            {
                                                case "ENT":
                                                    // The ENT and IRP entries differ only in the
                                                    // application type character passed first.
                                                    if (McsDocumentRelIrpDto != null)
                                                        _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), mcsdocumentDto.LastUpdUserid, McsDocumentRelIrpDto.OfficeId, McsDocumentRelIrpDto.WorkStationId, webContext.IPAddress, activityName, McsDocumentRelIrpDto.AccountNbr, (int)McsDocumentRelIrpDto.FlNbr, (int)McsDocumentRelIrpDto.FlExpCcyy, (int)McsDocumentRelIrpDto.FlExpMm, (int)McsDocumentRelIrpDto.SupNbr, "", McsDocumentRelIrpDto.VehId, activityData, webContext.ToSessionContext());
                                                    break;
                                                case "IRP":
                                                    if (McsDocumentRelIrpDto != null)
                                                        _ActivityLog.addActivityToLog(Convert.ToChar(AppType.IRP), mcsdocumentDto.LastUpdUserid, McsDocumentRelIrpDto.OfficeId, McsDocumentRelIrpDto.WorkStationId, webContext.IPAddress, activityName, McsDocumentRelIrpDto.AccountNbr, (int)McsDocumentRelIrpDto.FlNbr, (int)McsDocumentRelIrpDto.FlExpCcyy, (int)McsDocumentRelIrpDto.FlExpMm, (int)McsDocumentRelIrpDto.SupNbr, "", McsDocumentRelIrpDto.VehId, activityData, webContext.ToSessionContext());
                                                    break;
                                                case "O/O":
                                                    // O/O documents use the overload that carries permit
                                                    // code, year, month, sequence and number from the
                                                    // CPARS row.
                                                    if (mcsDocumentRelCparsDto != null)
                                                        _ActivityLog.addActivityToLog(Convert.ToChar(AppType.OO), mcsdocumentDto.LastUpdUserid, mcsDocumentRelCparsDto.OfficeId, mcsDocumentRelCparsDto.WorkStationId, webContext.IPAddress, activityName, mcsDocumentRelCparsDto.AccountNbr, (int)mcsDocumentRelCparsDto.SupNbr, mcsDocumentRelCparsDto.PermitCd, mcsDocumentRelCparsDto.PermitCcyy, 0, mcsDocumentRelCparsDto.SeqNbr, 0, mcsDocumentRelCparsDto.PermitNbr, string.Empty, activityData, mcsDocumentRelCparsDto.PermitMm, webContext.ToSessionContext());
                                                    break;
                                            }

                                            documentDetailResponse.ERROR_CODE = "0";
                                            documentDetailResponse.ERROR_MESSAGE = "Document No. is updated successfully for Queue Id: " + documentDetail.QUEUE_ID;
                                        }
                                    }
                                    else
                                    {
                                        documentDetailResponse.ERROR_CODE = "3";
                                        documentDetailResponse.ERROR_MESSAGE = "Document No. is zero for Queue Id: " + documentDetail.QUEUE_ID;
                                    }
                                }
                            }
                            else
                            {
                                documentDetailResponse.ERROR_CODE = "1";
                                documentDetailResponse.ERROR_MESSAGE = "Document is not found for Queue Id: " + documentDetail.QUEUE_ID;
                            }
                        }
                        catch (Exception ex)
                        {
                            documentDetailResponse.ERROR_CODE = "3";
                            documentDetailResponse.ERROR_MESSAGE = "Exception occured for Queue Id: " + documentDetail.QUEUE_ID + " due to: " + ex.Message;
                        }

                        documentDetailResponses.Add(documentDetailResponse);
                    }
                }
            }
            catch (Exception e)
            {
                // Reached only when a failure happens outside the per-item try, such as
                // serialization or the audit insert. The error is reported as one entry with
                // QUEUE_ID 0.
                DocumentDetailResponse documentDetailResponse = new DocumentDetailResponse();

                documentDetailResponse.QUEUE_ID = 0;
                documentDetailResponse.ERROR_CODE = "3";
                documentDetailResponse.ERROR_MESSAGE = "Exception occured due to: " + e.Message;
                documentDetailResponses.Add(documentDetailResponse);
            }
            finally
            {
                // Runs whether or not processing threw, so the audit record receives exactly the
                // list that is returned, before the session is abandoned.
                responseXml = GratisUtil.getSerializedXml(typeof(List<DocumentDetailResponse>), documentDetailResponses);
                UpdateUicMaster(responseXml);
                _SessionQueryService.sessionAbandon();
            }

            return documentDetailResponses;
        }

        /// <summary>
        /// Creates the audit record for this request and keeps it in uicMaster for UpdateUicMaster.
        /// A failure is rethrown with the method name prefixed and the original exception as the
        /// inner exception.
        /// </summary>
        private void InsertIntoUicMaster(string requestXml, String Operation)
        {
            try
            {
                uicMaster = new UICMasterDto()
                {
                    InterfaceType = "DMSINBOUND",
                    Operation = Operation,
                    RequestXml = requestXml,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = "DMSWEB",
                    WorkStation = string.Empty,
                    OfficeId = string.Empty
                };
                _UICMasterCommandService.InsertUICMaster(uicMaster);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in UpdateDocumentRefNoFromDMS.InsertIntoUicMaster():" + e.Message, e);
            }
        }

        /// <summary>
        /// Must run after InsertIntoUicMaster, because it adds the response XML to that same
        /// uicMaster instance and saves it.
        /// </summary>
        private void UpdateUicMaster(string responseXml)
        {
            try
            {
                uicMaster.ResponseXml = responseXml;
                _UICMasterCommandService.UpdateUICMaster(uicMaster);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in UpdateDocumentRefNoFromDMS.UpdateUicMaster():" + e.Message, e);
            }
        }
    }
}
