/*
 * Sends DMS requests to one of three SOAP services (scan-queue insert, file upload, file download)
 * and keeps an audit row for each request. realExecute inserts a UICMasterDto record first and
 * then dispatches on the operation name. Each operation method then builds its proxy request from
 * the DTO, serializes it to XML and stores that XML on the same record. It calls the service
 * synchronously, maps the reply into a response DTO and, in its finally block, writes the response
 * XML and status fields back to the record. The uicMaster field carries the audit state between
 * these steps, so every operation method relies on realExecute having created and inserted it
 * first. How the client is built depends on the endpoint URL's scheme: https URLs get an explicit
 * transport-secured binding with per-client certificate settings, and other URLs use the client's
 * configured defaults plus a process-wide validation callback.
 */
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Security;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.DMS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutBound.ExternalServices.DMS.Service.Impl
{
    /// <summary>
    /// Implements DMSInterface; one instance holds the audit record from realExecute through the
    /// single operation method it dispatches to.
    /// </summary>
    class DMSInterfaceImpl : DMSInterface
    {
        /// <summary>
        /// Data access object that realExecute uses to insert the audit row and that each operation
        /// method uses for the later updates of that row.
        /// </summary>
        private readonly UICMasterDao _UICMasterDao;
        private AppLogger logger = new AppLogger(typeof(DMSInterfaceImpl));

        /// <summary>
        /// Audit record for the current call. realExecute replaces it, and the operation method
        /// that runs adds request XML, response XML and status to it, writing each change through
        /// UpdateUICMaster.
        /// </summary>
        private UICMasterDto uicMaster = new UICMasterDto { };
        public DMSInterfaceImpl(UICMasterDao uICMasterDao)
        {
            _UICMasterDao = uICMasterDao;
        }

        /// <summary>
        /// The audit row is inserted before dispatch, so a row exists even when the operation fails
        /// or the name is unknown. Operation names are matched exactly, including case. Any
        /// exception from the insert, a cast or an operation method is logged and rethrown wrapped
        /// in a new Exception that keeps the original as its inner exception.
        /// </summary>
        public UICOutput realExecute(UICInput input, SessionContext sentContext)
        {
            logger.debug("Entering DMSInterfaceImpl.realExecute()");
            UICOutput uicOutput = null;
            UICInput uicInput = input;
            SessionContext context = sentContext;
            // Starting with an empty output means an operation name that matches no case still
            // returns a non-null UICOutput, with no status or response set.
            uicOutput = new UICOutput { };
            try
            {
                if (uicOutput != null)
                {
                    AppErrors errors = new AppErrors { };
                    // RequestXml starts empty here and is filled in later by the operation method.
                    // Interface type, operation and user come from the input, and workstation and
                    // office come from the session context.
                    uicMaster = new UICMasterDto
                    {
                        InterfaceType = uicInput.InterfaceName,
                        Operation = uicInput.OperationName,
                        RequestXml = string.Empty,
                        LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                        LastUpdUser = uicInput.UNAME,
                        WorkStation = context.WorkstationId,
                        OfficeId = context.OfficeId
                    };
                    _UICMasterDao.InsertUICMaster(uicMaster);
                    switch (uicInput.OperationName)
                    {
                        case "InsertToScanDocQueue":
                            // If ParameterDto is not of this type, the cast throws
                            // InvalidCastException, which the catch below wraps and rethrows.
                            DocumentScanQueueUpdateRequestDto documentScanQueueUpdateRequestDto = (DocumentScanQueueUpdateRequestDto)uicInput.ParameterDto;
                            // This case passes the context carried on the request DTO, not the
                            // session context given to realExecute, so user identity and
                            // workstation come from the DTO.
                            uicOutput = insertToScanDocQueue(documentScanQueueUpdateRequestDto, documentScanQueueUpdateRequestDto.Context);
                            break;
                        case "UploadFileToDMS":
                            ScanQueueFileUploadRequestDto scanQueueFileUploadRequestDto = (ScanQueueFileUploadRequestDto)uicInput.ParameterDto;
                            uicOutput = uploadFileToDMS(scanQueueFileUploadRequestDto, context);
                            break;
                        // The key "DownloadFileToDMS" routes to downloadFileFromDMS; callers must
                        // send this exact string.
                        case "DownloadFileToDMS":
                            DocumentDownloadRequestDto documentDownloadRequestDto = (DocumentDownloadRequestDto)uicInput.ParameterDto;
                            uicOutput = downloadFileFromDMS(documentDownloadRequestDto, context);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Entering DMSInterfaceImpl.realExecute():" + ex.Message, ex);
                throw new Exception("Entering DMSInterfaceImpl.realExecute():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting DMSInterfaceImpl.realExecute()");
            return uicOutput;
        }

        /// <summary>
        /// Serializes the request for the audit row, calls the scan-queue update service, and turns
        /// each returned queue detail into a DocumentScanQueueUpdateDocDetailDto. Service-reported
        /// errors and exceptions are both returned as a UICOutput carrying AppErrors rather than
        /// thrown, and the audit row is updated in finally whichever path was taken.
        /// </summary>
        private UICOutput insertToScanDocQueue(DocumentScanQueueUpdateRequestDto request, SessionContext context)
        {
            logger.debug("Entering DMSInterfaceImpl.insertToScanDocQueue()");
            UICOutput uicOutput = null;
            string requestXmlString = string.Empty;
            string responseXmlString = string.Empty;

            logger.info("Start Time : " + DateTime.Now.ToString());
            bool matchesURL;
            AppErrors errors = new AppErrors { };
            DocumentScanQueueUpdateProxy.DocumentScanQueueUpdateClient documentScanQueueUpdateClient = null;
            try
            {
                DocumentScanQueueUpdateResponseDto documentScanQueueUpdateResponseDto = new DocumentScanQueueUpdateResponseDto { };
                DocumentScanQueueUpdateProxy.ScanQueueUpdateRequest scanQueueUpdateRequest = getScanQueueUpdateRequest(request, context);
                // The password is taken out before serialization so the XML that is logged and
                // stored in the audit row does not contain it. It is put back before the service
                // call, which still needs it.
                string password = scanQueueUpdateRequest.password;
                scanQueueUpdateRequest.password = null;
                requestXmlString = StringUtil.getSerializedXml(typeof(DocumentScanQueueUpdateProxy.ScanQueueUpdateRequest), scanQueueUpdateRequest);
                scanQueueUpdateRequest.password = password;
                logger.info("CVIEW DMSInterfaceImpl.insertToScanDocQueue Request XML: " + requestXmlString);
                // The audit row is updated before the network call, so the request XML is recorded
                // even if the call fails.
                uicMaster.RequestXml = requestXmlString;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                AppUtil.ApplyTLS1Configuration();
                BasicHttpBinding basicHttpBinding = null;
                string url = AppSettings.EndPointAEndpointAddress_DocumentScanQueueUpdate;
                matchesURL = url.ToLower().StartsWith("https");
                if (matchesURL)
                {
                    try
                    {
                        EndpointAddress address = new EndpointAddress(new Uri(url));
                        basicHttpBinding = new BasicHttpBinding();
                        // In buffered transfer mode WCF requires MaxBufferSize to equal
                        // MaxReceivedMessageSize; both are int.MaxValue (2147483647) here. The Max
                        // reader quotas lift the XML size limits as well.
                        basicHttpBinding.MaxBufferSize = int.MaxValue;
                        basicHttpBinding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                        basicHttpBinding.MaxReceivedMessageSize = 2147483647;
                        basicHttpBinding.AllowCookies = true;
                        // Transport mode means the message is protected by HTTPS itself, and no
                        // client credential is sent at the HTTP level.
                        basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;

                        documentScanQueueUpdateClient = new DocumentScanQueueUpdateProxy.DocumentScanQueueUpdateClient(basicHttpBinding, address);

                        // Sets chain-trust certificate validation with online revocation checking
                        // on this client only.
                        BypassCertificateError(documentScanQueueUpdateClient);
                    }
                    catch (Exception ex)
                    {
                        // A failure while building the binding or client is logged and added to
                        // errors instead of being rethrown.
                        logger.fatal("CVIEW DMSInterfaceImpl.insertToScanDocQueue()" + ex.Message, ex);
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1307, new string[] { "DMSInterfaceImpl", ex.Message }));
                    }
                }
                else
                {
                    // The parameterless constructor takes its binding from the client's
                    // configuration; only the endpoint address is replaced, with the configured
                    // URL.
                    documentScanQueueUpdateClient = new DocumentScanQueueUpdateProxy.DocumentScanQueueUpdateClient(); ;
                    documentScanQueueUpdateClient.Endpoint.Address = new EndpointAddress(url);
                    BypassCertificateError();
                }

                // Result blocks until the asynchronous call completes. A fault arrives wrapped in
                // an AggregateException, which the outer catch handles, so ex.Message there is the
                // aggregate's message.
                var response = documentScanQueueUpdateClient.generateAndInsertScanDocumentQueueAsync(scanQueueUpdateRequest).Result;
                DocumentScanQueueUpdateProxy.ScanQueueUpdateResponse scanQueueUpdateResponse = null;
                if (response != null)
                {
                    scanQueueUpdateResponse = response.Body.generateAndInsertScanDocumentQueueReturn;
                }
                // The reply counts as success when errorCode is 0 or errorMsg is blank. For
                // example, errorCode 5 with an empty message is treated as success, while
                // errorCode 5 with "Invalid token" goes to the error branch.
                if (scanQueueUpdateResponse.errorCode == 0 || StringUtil.isBlank(scanQueueUpdateResponse.errorMsg))
                {

                    documentScanQueueUpdateResponseDto.DocumentDetails = new List<DocumentScanQueueUpdateDocDetailDto>();
                    foreach (DocumentScanQueueUpdateProxy.QueueDetailsVO item in scanQueueUpdateResponse.queueDetails)
                    {
                        DocumentScanQueueUpdateDocDetailDto documentScanQueueUpdateDocDetailDto = new DocumentScanQueueUpdateDocDetailDto { };
                        // documentNo is converted to a long through StringUtil.ConvertToLongInt,
                        // and docType and queueId are copied as they are.
                        documentScanQueueUpdateDocDetailDto.DocRefNbr = StringUtil.ConvertToLongInt(item.documentNo);
                        documentScanQueueUpdateDocDetailDto.DocType = item.docType;
                        documentScanQueueUpdateDocDetailDto.QueueId = item.queueId;
                        documentScanQueueUpdateResponseDto.DocumentDetails.Add(documentScanQueueUpdateDocDetailDto);
                    }
                    // Status "0" marks success; ErrorCode and ErrorMessage stay unset.
                    uicOutput = new UICOutput { ResponseDto = documentScanQueueUpdateResponseDto, Status = "0" };
                }
                else
                {
                    // On a service-reported error, AppErrors receives "code : message", for
                    // example "5 : Invalid token". The output sets ErrorCode "1", leaves
                    // ErrorMessage empty and does not set Status.
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1446, new string[] { scanQueueUpdateResponse.errorCode + " : " + scanQueueUpdateResponse.errorMsg }));
                    uicOutput = new UICOutput { ResponseDto = null, ErrorCode = "1", ErrorMessage = string.Empty, AppErrors = errors };
                }
                // On the error branch the DTO is still empty, so the audit row receives XML for a
                // response with no document details.
                responseXmlString = StringUtil.getSerializedXml(typeof(DocumentScanQueueUpdateResponseDto), documentScanQueueUpdateResponseDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Entering DMSInterfaceImpl.insertToScanDocQueue():" + ex.Message, ex);
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1446, new string[] { ex.Message }));
                // On an exception, Status is "1" and ErrorCode is empty, the reverse of the
                // service-error branch. ErrorMessage keeps at most 50 characters: an 80-character
                // message is cut to its first 50, and a 30-character one is kept whole.
                uicOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = ex.Message.Length > 50 ? ex.Message.Substring(0, 50) : ex.Message, AppErrors = errors };
            }
            finally
            {
                // The client is closed in finally on every path, including when it was never
                // assigned.
                AppUtil.closeWebServiceClient(documentScanQueueUpdateClient);
                // When an exception occurred before serialization, responseXmlString is still
                // empty, so empty text is logged and stored.
                logger.info("CVIEW DMSInterfaceImpl.insertToScanDocQueue Response XML: " + responseXmlString);
                logger.info("End Time : " + DateTime.Now.ToString());
                // The audit row gets response, status and failure fields whenever an output was
                // set, on the success, service-error and exception branches.
                if (uicOutput != null)
                {
                    uicMaster.ResponseXml = responseXmlString;
                    uicMaster.FailureCode = uicOutput.ErrorCode;
                    uicMaster.FailureReason = uicOutput.ErrorMessage;
                    uicMaster.ReturnStatus = uicOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting DMSInterfaceImpl.insertToScanDocQueue()");
            }
            return uicOutput;
        }

        /// <summary>
        /// Copies user identity from the session context, including the password that the caller
        /// removes for logging, and the case fields from the request DTO. It then builds one
        /// QueueDetailsVO per document.
        /// </summary>
        private DocumentScanQueueUpdateProxy.ScanQueueUpdateRequest getScanQueueUpdateRequest(DocumentScanQueueUpdateRequestDto request, SessionContext context)
        {
            logger.debug("Entering DMSInterfaceImpl.getScanQueueUpdateRequest");
            DocumentScanQueueUpdateProxy.ScanQueueUpdateRequest requestDto = new DocumentScanQueueUpdateProxy.ScanQueueUpdateRequest { };
            try
            {
                requestDto.userId = context.UserId;
                requestDto.password = context.UserPass;
                requestDto.userLoc = context.LocId;
                requestDto.userPref = context.UserThemePref;
                requestDto.tokenId = request.TokenId;
                requestDto.packageType = request.AppType;
                requestDto.module = request.Module;
                requestDto.accountNo = request.Can;
                requestDto.accountName = request.AccountName;
                requestDto.fleetNo = request.FleetNo;
                requestDto.fleetRegYr = request.FleetExpCcYy;
                requestDto.jurisdiction = request.Jur;
                requestDto.mvNumber = request.UniqueId;
                requestDto.mvType = request.UniqueIdType;
                requestDto.suppFuelType = request.SupplementType;
                requestDto.supplementNo = request.SuppNo;
                // TIN is converted with ToString, so the service receives the taxpayer id as text.
                requestDto.taxpayerId = request.TIN.ToString();
                requestDto.usdotNo = request.USDOT;
                // The list is created before the loop, so a request with no document details sends
                // an empty queueDetails list rather than none.
                requestDto.queueDetails = new DocumentScanQueueUpdateProxy.ArrayOfQueueDetailsVO { };

                foreach (var doc in request.DocumentDetails)
                {
                    var queueDetailsVO = new DocumentScanQueueUpdateProxy.QueueDetailsVO { };
                    queueDetailsVO.docType = doc.DocType;
                    queueDetailsVO.documentNo = doc.DocRefNbr;
                    // requiredF is "Y" only when the document status is SATISFIED; every other
                    // status sends "N".
                    queueDetailsVO.requiredF = (doc.DocStatusInd == DocumentStatus.SATISFIED) ? "Y" : "N";

                    requestDto.queueDetails.Add(queueDetailsVO);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in DmsInterfaceImpl.getScanQueueUpdateRequest. Exception: " + ex, ex);
                // The exception is rethrown to the calling operation method, whose catch turns it
                // into a failure UICOutput.
                throw ex;
            }
            logger.debug("Exiting DMSInterfaceImpl.getScanQueueUpdateRequest");
            return requestDto;
        }
        /// <summary>
        /// Follows the same steps as insertToScanDocQueue against the file-download service: record
        /// the request, build the client by URL scheme, call, map the contents and update the audit
        /// row in finally. No value is removed before serialization here.
        /// </summary>
        private UICOutput downloadFileFromDMS(DocumentDownloadRequestDto request, SessionContext sessionContext)
        {
            logger.debug("Entering DMSInterfaceImpl.downloadFileFromDMS()");
            UICOutput uicOutput = null;
            string requestXmlString = string.Empty;
            string responseXmlString = string.Empty;

            logger.info("Start Time : " + DateTime.Now.ToString());
            bool matchesURL;
            AppErrors errors = new AppErrors { };
            FileDownload.FileDownloadClient fileDownloadClient = null;
            try
            {
                DocumentDownloadResponseDto DocumentDownloadResponseDto = new DocumentDownloadResponseDto { };
                FileDownload.FileDownloadRequest documentDownloadRequest = getDownloadFileRequst(request);
                requestXmlString = StringUtil.getSerializedXml(typeof(FileDownload.FileDownloadRequest), documentDownloadRequest);
                logger.info("CVIEW DMSInterfaceImpl.uploadFileToDMS Request XML: " + requestXmlString);
                uicMaster.RequestXml = requestXmlString;
                // Like the other operation methods, this writes the request XML to the audit row
                // before the service is called.
                uicMaster.WorkStation = sessionContext.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                AppUtil.ApplyTLS1Configuration();
                BasicHttpBinding basicHttpBinding = null;
                string url = AppSettings.EndPointAEndpointAddress_FileDownload;
                matchesURL = url.ToLower().StartsWith("https");
                if (matchesURL)
                {
                    try
                    {
                        EndpointAddress address = new EndpointAddress(new Uri(url));
                        basicHttpBinding = new BasicHttpBinding();
                        basicHttpBinding.MaxBufferSize = int.MaxValue;
                        basicHttpBinding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                        basicHttpBinding.MaxReceivedMessageSize = 2147483647;
                        basicHttpBinding.AllowCookies = true;
                        basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;

                        fileDownloadClient = new FileDownload.FileDownloadClient(basicHttpBinding, address);

                        // Sets chain-trust certificate validation with online revocation checking
                        // on the download client only.
                        BypassCertificateError(fileDownloadClient);
                    }
                    catch (Exception ex)
                    {
                        logger.fatal("CVIEW DMSInterfaceImpl.downloadFileFromDMS()" + ex.Message, ex);
                        // A failure while building the binding or client is logged and added to
                        // errors instead of being rethrown.
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1307, new string[] { "DMSInterfaceImpl", ex.Message }));
                    }
                }
                else
                {
                    fileDownloadClient = new FileDownload.FileDownloadClient(); ;
                    fileDownloadClient.Endpoint.Address = new EndpointAddress(url);
                    BypassCertificateError();
                }

                var response = fileDownloadClient.documentDownloadAsync(documentDownloadRequest).Result;
                FileDownload.FileDownloadResponse fileDownloadResponse = null;
                if (response != null)
                {
                    fileDownloadResponse = response.Body.documentDownloadReturn;
                }
                // Here a success value of 1 means success, while uploadFileToDMS treats 0 as
                // success, so the two services' flags are read differently.
                if (fileDownloadResponse.success == 1)
                {
                    // The service's errorMessage and success flag are copied even on success, so
                    // callers can see any message the service returned.
                    DocumentDownloadResponseDto.ErrorMessage = fileDownloadResponse.errorMessage;
                    DocumentDownloadResponseDto.Success = fileDownloadResponse.success;

                    DocumentDownloadResponseDto.DocumentDownloadDetails = new List<DocumentDownloadDetailDto>();
                    foreach (FileDownload.FileDownloadContent item in fileDownloadResponse.fileDownloadContents)
                    {
                        DocumentDownloadDetailDto documentScanQueueUpdateDocDetailDto = new DocumentDownloadDetailDto { };
                        documentScanQueueUpdateDocDetailDto.FileFormate = item.fileFormat;
                        documentScanQueueUpdateDocDetailDto.FileContent = item.fileContent;
                        // Every content entry gets the document number from the request, not from
                        // the returned item, so all entries carry the number that was asked for.
                        documentScanQueueUpdateDocDetailDto.DocumentNbr = request.DocumentNbr;
                        DocumentDownloadResponseDto.DocumentDownloadDetails.Add(documentScanQueueUpdateDocDetailDto);
                    }
                    uicOutput = new UICOutput { ResponseDto = DocumentDownloadResponseDto, Status = "0" };
                }
                else
                {
                    // On failure only the service's errorMessage goes into AppErrors. ErrorCode
                    // becomes "1" and Status is not set, as in the scan-queue method.
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1446, new string[] {fileDownloadResponse.errorMessage }));
                    uicOutput = new UICOutput { ResponseDto = null, ErrorCode = "1", ErrorMessage = string.Empty, AppErrors = errors };
                }
                responseXmlString = StringUtil.getSerializedXml(typeof(DocumentDownloadResponseDto), DocumentDownloadResponseDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in DMSInterfaceImpl.downloadFileFromDMS():" + ex.Message, ex);
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1446, new string[] { ex.Message }));
                // Failures from exceptions are truncated to 50 characters and marked Status "1",
                // the same rule the other operation methods use.
                uicOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = ex.Message.Length > 50 ? ex.Message.Substring(0, 50) : ex.Message, AppErrors = errors };
            }
            finally
            {
                // The client is closed on every path, and the audit row then gets the response XML
                // and status fields whenever an output was set.
                AppUtil.closeWebServiceClient(fileDownloadClient);
                logger.info("CVIEW DMSInterfaceImpl.downloadFileFromDMS Response XML: " + responseXmlString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (uicOutput != null)
                {
                    uicMaster.ResponseXml = responseXmlString;
                    uicMaster.FailureCode = uicOutput.ErrorCode;
                    uicMaster.FailureReason = uicOutput.ErrorMessage;
                    uicMaster.ReturnStatus = uicOutput.Status;
                    uicMaster.WorkStation = sessionContext.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting DMSInterfaceImpl.downloadFileFromDMS()");
            }
            return uicOutput;
        }
        /// <summary>
        /// Follows the same steps as the other operation methods against the scan-queue upload
        /// service. The reply gives the stored file's id and reference id.
        /// </summary>
        private UICOutput uploadFileToDMS(ScanQueueFileUploadRequestDto request, SessionContext sessionContext)
        {
            logger.debug("Entering DMSInterfaceImpl.uploadFileToDMS()");
            UICOutput uicOutput = null;
            string requestXmlString = string.Empty;
            string responseXmlString = string.Empty;

            logger.info("Start Time : " + DateTime.Now.ToString());
            bool matchesURL;
            AppErrors errors = new AppErrors { };
            DMSScanQueueProxy.ScanQueueFileUploadServiceClient scanQueueFileUploadServiceClient = null;
            try
            {
                ScanQueueFileUploadResponseDto scanQueueFileUploadResponseDto = new ScanQueueFileUploadResponseDto { };
                DMSScanQueueProxy.ScanQueueFileUploadRequest scanQueueFileUploadRequest = getScanQueueFileUploadRequst(request);
                // The whole request, file content included, is serialized into the XML that is
                // logged and stored on the audit row.
                requestXmlString = StringUtil.getSerializedXml(typeof(DMSScanQueueProxy.ScanQueueFileUploadRequest), scanQueueFileUploadRequest);
                logger.info("CVIEW DMSInterfaceImpl.uploadFileToDMS Request XML: " + requestXmlString);
                uicMaster.RequestXml = requestXmlString;
                uicMaster.WorkStation = sessionContext.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                AppUtil.ApplyTLS1Configuration();
                BasicHttpBinding basicHttpBinding = null;
                string url = AppSettings.EndPointAEndpointAddress_DMSScanQueue;
                matchesURL = url.ToLower().StartsWith("https");
                if (matchesURL)
                {
                    try
                    {
                        EndpointAddress address = new EndpointAddress(new Uri(url));
                        basicHttpBinding = new BasicHttpBinding();
                        basicHttpBinding.MaxBufferSize = int.MaxValue;
                        basicHttpBinding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                        basicHttpBinding.MaxReceivedMessageSize = 2147483647;
                        basicHttpBinding.AllowCookies = true;
                        basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;

                        scanQueueFileUploadServiceClient = new DMSScanQueueProxy.ScanQueueFileUploadServiceClient(basicHttpBinding, address);

                        // Sets chain-trust certificate validation with online revocation checking
                        // on the upload client only.
                        BypassCertificateError(scanQueueFileUploadServiceClient);
                    }
                    catch (Exception ex)
                    {
                        logger.fatal("CVIEW DMSInterfaceImpl.downloadFileFromDMS()" + ex.Message, ex);
                        // A failure while building the binding or client is logged and added to
                        // errors instead of being rethrown.
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1307, new string[] { "VELLENO", ex.Message }));
                    }
                }
                else
                {
                    scanQueueFileUploadServiceClient = new DMSScanQueueProxy.ScanQueueFileUploadServiceClient();
                    scanQueueFileUploadServiceClient.Endpoint.Address = new EndpointAddress(url);
                    BypassCertificateError();
                }

                var response = scanQueueFileUploadServiceClient.uploadFileAsync(scanQueueFileUploadRequest).Result;
                DMSScanQueueProxy.ScanQueueFileUploadResponse scanQueueFileUploadResponse = null;
                if (response != null)
                {
                    scanQueueFileUploadResponse = response.Body.uploadFileReturn;
                }
                // Success here is a success value of 0; any other value takes the error branch
                // with the service's errorMessage.
                if (scanQueueFileUploadResponse.success == 0)
                {

                    // fileId, fileRefId and the success flag are copied from the reply into the
                    // response DTO.
                    scanQueueFileUploadResponseDto.FileId = scanQueueFileUploadResponse.fileId;
                    scanQueueFileUploadResponseDto.FileRefId = scanQueueFileUploadResponse.fileRefId;
                    scanQueueFileUploadResponseDto.Success = scanQueueFileUploadResponse.success;
                    uicOutput = new UICOutput { ResponseDto = scanQueueFileUploadResponseDto, Status = "0" };
                }
                else
                {
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1446, new string[] { scanQueueFileUploadResponse.errorMessage }));
                    // On a service-reported error, ErrorCode becomes "1", ErrorMessage stays empty
                    // and Status is not set; the service's message is only in AppErrors.
                    uicOutput = new UICOutput { ResponseDto = null, ErrorCode = "1", ErrorMessage = string.Empty, AppErrors = errors };
                }
                responseXmlString = StringUtil.getSerializedXml(typeof(ScanQueueFileUploadResponseDto), scanQueueFileUploadResponseDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Entering DMSInterfaceImpl.uploadFileToDMS():" + ex.Message, ex);
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1446, new string[] { ex.Message }));
                // On an exception, Status is "1", ErrorCode is empty and ErrorMessage keeps at
                // most the first 50 characters of the message.
                uicOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = ex.Message.Length > 50 ? ex.Message.Substring(0, 50) : ex.Message, AppErrors = errors };
            }
            finally
            {
                AppUtil.closeWebServiceClient(scanQueueFileUploadServiceClient);
                logger.info("CVIEW DMSInterfaceImpl.uploadFileToDMS Response XML: " + responseXmlString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (uicOutput != null)
                {
                    uicMaster.ResponseXml = responseXmlString;
                    uicMaster.FailureCode = uicOutput.ErrorCode;
                    uicMaster.FailureReason = uicOutput.ErrorMessage;
                    uicMaster.ReturnStatus = uicOutput.Status;
                    uicMaster.WorkStation = sessionContext.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting DMSInterfaceImpl.uploadFileToDMS()");
            }
            return uicOutput;
        }

        /// <summary>
        /// Copies seven fields from the DTO into the proxy request unchanged. The only failure the
        /// try can see is a null request, which is logged and rethrown.
        /// </summary>
        private DMSScanQueueProxy.ScanQueueFileUploadRequest getScanQueueFileUploadRequst(ScanQueueFileUploadRequestDto request)
        {
            logger.debug("Entering DMSInterfaceImpl.getScanQueueFileUploadRequst");
            DMSScanQueueProxy.ScanQueueFileUploadRequest scanQueueFileUploadRequest = new DMSScanQueueProxy.ScanQueueFileUploadRequest { };
            try
            {
                scanQueueFileUploadRequest.fileContent = request.FileContent;
                scanQueueFileUploadRequest.fileName = request.FileName;
                scanQueueFileUploadRequest.fileNbr = request.FileNbr;
                scanQueueFileUploadRequest.queueId = request.QueueId;
                scanQueueFileUploadRequest.totalFiles = request.TotalFiles;
                scanQueueFileUploadRequest.userId = request.UserId;
                scanQueueFileUploadRequest.linkQueueId = request.LinkQueueId;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in DmsInterfaceImpl.getScanQueueFileUploadRequst. Exception: " + ex, ex);
                throw ex;
            }
            logger.debug("Exiting DMSInterfaceImpl.getScanQueueFileUploadRequst");
            return scanQueueFileUploadRequest;
        }

        /// <summary>
        /// Copies the document number, token and user id into the proxy request. A null request is
        /// logged and rethrown to downloadFileFromDMS, which turns it into a failure output.
        /// </summary>
        private FileDownload.FileDownloadRequest getDownloadFileRequst(DocumentDownloadRequestDto request)
        {
            logger.debug("Entering DMSInterfaceImpl.getDownloadFileRequst");
            FileDownload.FileDownloadRequest documentDownloadRequest = new FileDownload.FileDownloadRequest { };
            try
            {
                documentDownloadRequest.docNbr = request.DocumentNbr;
                documentDownloadRequest.token = request.TokenId;
                documentDownloadRequest.userId = request.UserId;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in DmsInterfaceImpl.getDownloadFileRequst Exception: " + ex, ex);
                throw ex;
            }
            logger.debug("Exiting DMSInterfaceImpl.getDownloadFileRequst");
            return documentDownloadRequest;
        }
        /// <summary>
        /// Returns true only when standard validation reported no SSL policy errors. Because it is
        /// one static delegate instance, the -= in BypassCertificateError matches it by reference
        /// and removes it.
        /// </summary>
        private static readonly System.Net.Security.RemoteCertificateValidationCallback certificateValidationCallback = (sender1, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

        /// <summary>
        /// Used for non-https endpoints. It registers one handler on the process-wide
        /// ServicePointManager, removing it first so calls do not add more; the handler accepts a server certificate only when there are no SSL
        /// policy errors.
        /// </summary>
        void BypassCertificateError()
        {

            logger.info("BypassCertificateError() - start");
            ServicePointManager.ServerCertificateValidationCallback -= certificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback += certificateValidationCallback;
            logger.info("BypassCertificateError() - end");
        }

        /// <summary>
        /// Sets certificate rules on this client's credentials only, not process-wide. ChainTrust
        /// requires the server certificate to chain to a trusted root, and Online means revocation
        /// status is checked over the network.
        /// </summary>
        void BypassCertificateError(FileDownload.FileDownloadClient client)
        {

            logger.info("BypassCertificateError() FileDownload - start");
            client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication()
            {
                CertificateValidationMode = X509CertificateValidationMode.ChainTrust,
                RevocationMode = X509RevocationMode.Online
            };
            logger.info("BypassCertificateError() FileDownload - end");
        }
        /// <summary>
        /// Applies the same chain-trust and online-revocation settings as the FileDownload
        /// overload, for the scan-queue update client.
        /// </summary>
        void BypassCertificateError(DocumentScanQueueUpdateProxy.DocumentScanQueueUpdateClient client)
        {

            logger.info("BypassCertificateError() DocumentScanQueueUpdateProxy - start");
            client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication()
            {
                CertificateValidationMode = X509CertificateValidationMode.ChainTrust,
                RevocationMode = X509RevocationMode.Online
            };
            logger.info("BypassCertificateError() DocumentScanQueueUpdateProxy - end");
        }

        /// <summary>
        /// Applies the same chain-trust and online-revocation settings, for the upload client.
        /// </summary>
        void BypassCertificateError(DMSScanQueueProxy.ScanQueueFileUploadServiceClient client)
        {

            logger.info("BypassCertificateError() DMSScanQueueProxy - start");
            client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication()
            {
                CertificateValidationMode = X509CertificateValidationMode.ChainTrust,
                RevocationMode = X509RevocationMode.Online
            };
            logger.info("BypassCertificateError() DMSScanQueueProxy - end");
        }
    }
}
