/*
 * Exposes HTTP endpoints under API/ENTBatchProcess that start server-side batch jobs and return
 * each job's BatchResponse to the caller. Most actions follow one pattern: write a batch user,
 * office and workstation identity onto the inherited webContext, build a session context from it,
 * pass that to one method of the online batch command service, and abandon the session through the
 * session query service in a finally block. The query service also validates office IDs and
 * supplies batch status text. The code table DAO maps execution-mode codes to the values two jobs
 * need alongside the codes. In most actions an exception is caught and returned as a response with
 * SuccessFlag false rather than an HTTP error, and most actions write progress lines to a per-call
 * BatchLogger that is flushed with DisplayLog at the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Schema;
using System.Xml.Serialization;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Utility.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Options;

namespace EntMvc.Core.Controllers.API
{
    /// <summary>
    /// Each action's route is appended to this prefix, so the cart clean-up job is reached at GET
    /// API/ENTBatchProcess/executeCartCleanUpBatch. Simple parameters such as date, officeId or
    /// operationMode are bound from the request values, typically the query string, unless they are
    /// marked [FromBody].
    /// </summary>
    [Route("API/ENTBatchProcess")]
    [Controller]
    public class ENTBatchProcessController : BasePublicController
    {
        // Members
        private readonly IEntOnlineBatchProcesssCommandService _entOnlineBatchProcesssCommandService;
        /// <summary>
        /// Query-side service used to validate an office ID before the jobs that take one, and to
        /// produce the status text returned by getSelectedBatchProcessStatus.
        /// </summary>
        private readonly IEntOnlineBatchProcesssQueryService _entOnlineBatchProcesssQueryService;
        /// <summary>
        /// Looks up code-table rows, so that each execution-mode code sent by a caller can be
        /// paired with that row's getTableE value before the cash drawer and open business period
        /// jobs run.
        /// </summary>
        private readonly CodeTableDao _CodeTableDao;
        /// <summary>
        /// Each action that sets up a batch identity calls sessionAbandon on this service in its
        /// finally block, so the session is dropped whether the job returned normally or threw.
        /// </summary>
        private readonly ISessionQueryService _SessionQueryService;

        /// <summary>
        /// Keeps only the four batch-specific dependencies as fields and passes every other
        /// argument straight to BasePublicController, which supplies webContext and the rest of the
        /// web plumbing these actions rely on.
        /// </summary>
        public ENTBatchProcessController(IEntOnlineBatchProcesssCommandService entOnlineBatchProcesssCommandService, IEntOnlineBatchProcesssQueryService entOnlineBatchProcesssQueryService, CodeTableDao codeTableDao, ISessionQueryService sessionQueryService, ServiceUtil serviceUtil, Utility.Standard.Interface.IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IWebHostEnvironment webHostEnvironment, IMcsSessionActivityCommandService mcsSessionActivityCommandService)
            : base(utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _entOnlineBatchProcesssCommandService = entOnlineBatchProcesssCommandService;
            _entOnlineBatchProcesssQueryService = entOnlineBatchProcesssQueryService;
            _CodeTableDao = codeTableDao;
            _SessionQueryService = sessionQueryService;
        }

        /// <summary>
        /// Calls the business method to execute the Cart Clean Up batch process.
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("executeCartCleanUpBatch")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeCartCleanUpBatch(String date, String officeId, String error)
        {
            // A fresh logger is created for each call and named after the job. It collects the
            // progress lines written below, and DisplayLog in the finally block is the last call
            // made on it.
            BatchLogger _batchLogger = new BatchLogger("CartCleanUpBeforeRunDate");
            _batchLogger.CommonProcess("Start executeCartCleanUpBatch.");
            // The batch identity is written onto webContext before ToSessionContext is called
            // below, so the session context given to the command service carries the BATCHPROC
            // user and the office-derived IDs.
            webContext.UserId = "BATCHPROC";
            // The office and the workstation IDs are both derived from the same officeId argument
            // through IrpSettings, so they change together when a caller targets a different
            // office.
            webContext.OfficeId = Utility.Standard.Util.Constants.IrpSettings.BatchOffceId(officeId);
            webContext.WorkstationId = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId(officeId);
            webContext.IPAddress = "";
            // The language preference is fixed to E for this job, whatever the caller or the
            // earlier state of webContext holds.
            webContext.UserLanguagePref = "E";

            // The caller receives this default response if date parsing or the office check throws
            // before the command service can return a replacement.
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // Convert.ToDateTime parses with the server's current culture, so the order of day
                // and month in the date value depends on that culture. An unparseable value throws
                // FormatException, which the catch below turns into SuccessFlag false. A missing
                // value yields DateTime.MinValue and the job still runs with it.
                DateTime runDate = Convert.ToDateTime(date);
                _batchLogger.CommonProcess("Input Date " + runDate.ToString());

                // The office check is skipped for a blank officeId and for O in either case. For
                // example, officeId o goes straight to the clean-up, while any other value, such
                // as 12, is sent to checkOfficeId first.
                if (StringUtil.isNotBlank(officeId) && !StringUtil.equalsIgnoreCase(officeId, "O")) //IN-9718
                {
                    // A non-blank message from checkOfficeId means the office was rejected. A
                    // blank result lets the job run, because the test below reads MessageToUser.
                    batchResponse.MessageToUser = _entOnlineBatchProcesssQueryService.checkOfficeId(officeId);
                }

                if (StringUtil.isBlank(batchResponse.MessageToUser))
                {
                    // On success the command service's response replaces the default object
                    // entirely, so nothing set earlier on batchResponse is carried into what the
                    // caller receives.
                    batchResponse = _entOnlineBatchProcesssCommandService.deleteAllCartsBeforeRunDate(runDate, officeId, webContext.ToSessionContext());
                }
                else
                {
                    // When the office is rejected, no deletion runs. The rejection text is logged
                    // here and returned to the caller in MessageToUser of the default response.
                    _batchLogger.CommonProcess(batchResponse.MessageToUser);
                }
                _batchLogger.CommonProcess("End executeCartCleanUpBatch.");
                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception ex)
            {
                _batchLogger.CommonProcess("Exception in executeCartCleanUpBatch()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                // Only the success flag is changed. The exception is logged but not rethrown, so
                // the HTTP call still completes normally with this response as its body.
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                // These lines run after sessionAbandon on both the success and the failure path,
                // so every run that reaches the try block ends with the exit marker and a
                // DisplayLog call.
                _batchLogger.CommonProcess("Exiting from executeCartCleanUpBatch()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// Calls the business method to execute the Approved Refunds batch process.
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("executeApprovedRefundsBatchProcess")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeApprovedRefundsBatchProcess(DateTime runDate, String operationMode, String officeId)
        {
            // The logger name differs from the action name, so this job's entries are grouped
            // under ApprovedRefundReportBatchprocess.
            BatchLogger _batchLogger = new BatchLogger("ApprovedRefundReportBatchprocess");
            _batchLogger.CommonProcess("Start executeApprovedRefundsBatchProcess.");
            webContext.UserId = "BATCHPROC";
            webContext.OfficeId = Utility.Standard.Util.Constants.IrpSettings.BatchOffceId(officeId);
            webContext.WorkstationId = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId(officeId);
            webContext.IPAddress = "";
            webContext.IPAddress = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId("");

            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // This is the same office check as in the cart clean-up. A blank officeId or O
                // skips checkOfficeId, and any other value must pass it before the refund job
                // runs.
                if (StringUtil.isNotBlank(officeId) && !StringUtil.equalsIgnoreCase(officeId, "O")) //IN-78318
                {
                    batchResponse.MessageToUser = _entOnlineBatchProcesssQueryService.checkOfficeId(officeId);
                }
                if (StringUtil.isBlank(batchResponse.MessageToUser))
                {
                    // runDate arrives already bound as a DateTime, so a missing or unparseable
                    // query value reaches the service as DateTime.MinValue instead of throwing
                    // here. operationMode and officeId are passed through unchanged.
                    batchResponse = _entOnlineBatchProcesssCommandService.executeRefundBatchProcess(
                    runDate, operationMode, officeId, webContext.ToSessionContext());
                }
                else
                {
                    _batchLogger.CommonProcess(batchResponse.MessageToUser);
                }
                _batchLogger.CommonProcess("End executeApprovedRefundsBatchProcess.");
                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception ex)
            {
                // If executeRefundBatchProcess threw, batchResponse still refers to the default
                // object created above, so the flag is set on that object and any office-check
                // message stays in it.
                batchResponse.SuccessFlag = false;
                _batchLogger.CommonProcess("Exception in executeApprovedRefundsBatchProcess()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                _batchLogger.CommonProcess("Exiting from executeApprovedRefundsBatchProcess()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }

            return batchResponse;
        }

        /// <summary>
        /// Calls the business method to execute the Inventory batch process.
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("executeInventoryBatchProcess")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeInventoryBatchProcess(String officeId, String error)
        {
            BatchLogger _batchLogger = new  BatchLogger("executeInventoryBatchProcess");
            _batchLogger.CommonProcess("Start executeInventoryBatchProcess.");
            // Only the user and office are set for this job. The workstation, IP address and
            // language keep whatever values webContext already held.
            webContext.UserId = "BATCHPROC";
            webContext.OfficeId = Utility.Standard.Util.Constants.IrpSettings.BatchOffceId(officeId);
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // Here every non-blank officeId, including O, is checked with checkOfficeId. Only
                // a blank office skips validation and goes straight to InventoryBatch.
                if (StringUtil.isNotBlank(officeId))
                {
                    batchResponse.MessageToUser = _entOnlineBatchProcesssQueryService.checkOfficeId(officeId); //IN-9718
                }
                if (StringUtil.isBlank(batchResponse.MessageToUser))
                {
                    // A blank officeId is passed to InventoryBatch as it is, so the command
                    // service receives no office in that case.
                    batchResponse = _entOnlineBatchProcesssCommandService.InventoryBatch(officeId, webContext.ToSessionContext());
                }
                else
                {
                    _batchLogger.CommonProcess(batchResponse.MessageToUser);
                }
                _batchLogger.CommonProcess("End executeInventoryBatchProcess.");
                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception ex)
            {
                _batchLogger.CommonProcess("Exception in executeInventoryBatchProcess()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                _batchLogger.CommonProcess("Exiting from executeInventoryBatchProcess()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// Execute Purge Batch Process
        /// </summary>
        /// <param name="months">Months</param>
        /// <param name="operationMode">Operational Mode</param>
        /// <returns>Batch Response</returns>
        [HttpGet]
        [Route("executePurgeBatchProcess")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executePurgeBatchProcess(String months, String operationMode, String applicationType ="ALL" )
        {
            // This job writes no BatchLogger output. The catch below discards the exception, so
            // the caller learns of a failure only through SuccessFlag false.
            webContext.UserId = "BATCHPROC";
            // The office comes from the fixed UtilSettings.BatchOffceId value rather than from a
            // caller argument. The workstation comes from BatchWorkstationId called with an empty
            // office.
            webContext.OfficeId = Utility.Standard.Util.Constants.UtilSettings.BatchOffceId;
            webContext.WorkstationId = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId("");
            webContext.IPAddress = "";
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // months stays a string and is handed to the service unparsed. The session context
                // is the third argument, and applicationType is the last; it is ALL when the query
                // omits it.
                batchResponse = _entOnlineBatchProcesssCommandService.executePurgeBatchProcess(months, operationMode, webContext.ToSessionContext(), applicationType);
            }
            catch (Exception)
            {
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
            }

            return batchResponse;
        }

        /// <summary>
        /// Execute Internet Cash Drawer Batch Process
        /// </summary>
        /// <returns>Batch Response</returns>
        [HttpPost]
        [Route("executeInternetCashDrawerBatchProcess")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeInternetCashDrawerBatchProcess([FromBody]string[] executionmodes, string busDt)
        {
            // The cash drawer job takes its execution-mode codes from the JSON request body as a
            // string array and busDt from the query.
            BatchLogger _batchLogger = new  BatchLogger("executeInternetCashDrawerBatchProcess");
            _batchLogger.CommonProcess("Start executeInternetCashDrawerBatchProcess.");
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            // errs is created here and passed into the command service call, then read back
            // through extractString afterwards to decide whether to fill MessageToUser.
            AppErrors errs = new AppErrors();

            // busDt is parsed with a format provider that StringUtil.CreateDateTimeFormatInfo
            // builds from a dd/MM/yyyy pattern and a / separator, rather than with the server
            // culture. This parse sits before the try block, so its exceptions are not handled by
            // the catch below.
            DateTime _busDt = Convert.ToDateTime(busDt, StringUtil.CreateDateTimeFormatInfo("dd/MM/yyyy", "/"));//IN-76041
            try
            {
                // This job and the open business period job use the web user location for the
                // location, office and workstation, and take the user ID from
                // UtilSettings.BatchLastUpdUserId rather than the literal BATCHPROC.
                webContext.UserId = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
                webContext.LocId = Utility.Standard.Util.Constants.UtilSettings.WebUserLocation;
                webContext.OfficeId = Utility.Standard.Util.Constants.UtilSettings.WebUserLocation;
                webContext.WorkstationId = Utility.Standard.Util.Constants.UtilSettings.WebUserLocation;
                webContext.IPAddress = "";

                // executionmodesearn is filled in the same order as executionmodes, so index i of
                // one array matches index i of the other when both reach the service. For example,
                // codes A then B give the A row's value then the B row's value. If the body array
                // is null, or a lookup returns null, the loop throws and the catch sets
                // SuccessFlag false.
                List<String> executionmodesearn = new List<string>();
                foreach (String item in executionmodes)
                {
                    // Each code is looked up under the INETCD code-table category, and only the
                    // getTableE value of the row found is kept.
                    String value = _CodeTableDao.getCodeTableDtoByCode("INETCD", item).getTableE();//IN-76041
                    executionmodesearn.Add(value);
                }

                // The service receives the raw codes and their looked-up values as two parallel
                // arrays, together with the parsed business date, the session context and the errs
                // collection created above.
                batchResponse = _entOnlineBatchProcesssCommandService.executeInternetCashDrawerBatchProcess(executionmodes, executionmodesearn.ToArray(), _busDt, webContext.ToSessionContext(), errs);
                batchResponse.Info.Replace("<li>", "\r\n");
                batchResponse.Info.Replace("</li>", "");
                // MessageToUser is filled only when the service left it blank and extractString
                // returns a non-null value for errs. In that case the response's ErrorMessage text
                // is copied into it. A message already set by the service is never overwritten.
                if (StringUtil.isBlank(batchResponse.MessageToUser) && Constants.AppUtil.extractString(errs) != null)
                    batchResponse.MessageToUser = batchResponse.ErrorMessage.ToString(); 
                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception ex)
            {
                // Only the exception message is logged for this job, not the stack trace.
                _batchLogger.CommonProcess("Exception in executeInternetCashDrawerBatchProcess()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                _batchLogger.CommonProcess("Exiting from executeInternetCashDrawerBatchProcess()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// Logs a run of the External User creation batch process.
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("executeCreateExternalUserBatchProcess")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeCreateExternalUserBatchProcess()
        {
            BatchLogger _batchLogger = new BatchLogger("executeCreateExternalUserBatchProcess");
            _batchLogger.CommonProcess("Start executeCreateExternalUserBatchProcess.");
            webContext.UserId = "BATCHPROC";
            webContext.OfficeId = "";
            webContext.WorkstationId = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId("");
            webContext.IPAddress = "";
            webContext.IPAddress = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId("");

            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                _batchLogger.CommonProcess("End executeCreateExternalUserBatchProcess.");
                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                _batchLogger.CommonProcess("Exception in executeCreateExternalUserBatchProcess()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                _batchLogger.CommonProcess("Exiting from executeCreateExternalUserBatchProcess()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// Notification Batch Process
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("executeNotificationBatchProcess")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeNotificationBatchProcess()
        {
            BatchLogger _batchLogger = new BatchLogger("executeNotificationBatchProcess");
            _batchLogger.CommonProcess("Start executeNotificationBatchProcess.");
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // webContext is filled inside the try block here, so a failure while reading these
                // settings is also caught and reported through SuccessFlag false.
                webContext.UserId = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
                // OfficeId is a single space, not an empty string. Any code that compares the two
                // exactly sees them as different values.
                webContext.OfficeId = " ";
                webContext.WorkstationId = Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId;
                // Only the session context is passed, so this job receives no date, office or mode
                // from the caller.
                batchResponse = _entOnlineBatchProcesssCommandService.executeNotificationBatchProcess(webContext.ToSessionContext());
                batchResponse.Info.Replace("<li>", "\r\n");
                batchResponse.Info.Replace("</li>", "");
                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception ex)
            {
                _batchLogger.CommonProcess("Exception in executeNotificationBatchProcess()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                _batchLogger.CommonProcess("Exiting from executeNotificationBatchProcess()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// Vendor Payment Import Batch Process
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("executeServiceProviderBatchProcess")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeServiceProviderBatchProcess(String process, String reportMode, DateTime runDate)
        {
            BatchLogger _batchLogger = new BatchLogger("executeServiceProviderBatchProcess");
            _batchLogger.CommonProcess("Start executeServiceProviderBatchProcess.");
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // The user ID comes from Constants.UserId.BatchProcess, a different setting from
                // the BatchLastUpdUserId used by the notification and alert jobs.
                webContext.UserId = Utility.Standard.Util.Constants.UserId.BatchProcess;
                webContext.OfficeId = " ";
                webContext.WorkstationId = Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId;
                // The session context is the first argument, followed by process, reportMode and
                // runDate exactly as bound from the query. runDate falls back to DateTime.MinValue
                // when the query value is missing.
                batchResponse = _entOnlineBatchProcesssCommandService.executeServiceProviderBatchProcess(webContext.ToSessionContext(), process, reportMode, runDate);
                batchResponse.Info.Replace("<li>", "\r\n");
                batchResponse.Info.Replace("</li>", "");
                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception ex)
            {
                _batchLogger.CommonProcess("Exception in executeServiceProviderBatchProcess()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                _batchLogger.CommonProcess("Exiting from executeServiceProviderBatchProcess()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// cGov to People Soft Interface Process
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("executePeopleSoftBatchProcess")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executePeopleSoftBatchProcess(DateTime depositDate)
        {
            // On the success path nothing is logged. The logger receives lines only when an
            // exception is caught.
            BatchLogger _batchLogger = new  BatchLogger("PeopleSoftBatch");
            webContext.UserId = "BATCHPROC";
            webContext.OfficeId = string.Empty;
            webContext.WorkstationId = Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId;
            webContext.IPAddress = "";
            webContext.UserLanguagePref = "E";
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // depositDate is bound from the query as a DateTime and passed with the session
                // context. The service's response replaces the default one on success.
                batchResponse = _entOnlineBatchProcesssCommandService.executePeopleSoftBatchProcess(webContext.ToSessionContext(), depositDate);
            }
            catch (Exception ex)
            {
                _batchLogger.CommonProcess("Exception in executePeopleSoftBatchProcess()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
            }
            return batchResponse;
        }


        /// <summary>
        /// Execute Open Business Period Batch Process
        /// </summary>
        /// <returns>Batch Response</returns>
        [HttpPost]
        [Route("executeOpenBusinessPeriodBatch")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeOpenBusinessPeriodBatch([FromBody]Utility.Standard.Vo.Enterprise.BatchProcess.ExecuteOpenBusinessPeriodBatchRequest _ExecuteOpenBusinessPeriodBatchRequest)
        {
            BatchLogger _batchLogger = new BatchLogger("executeOpenBusinessPeriodBatch");
            _batchLogger.CommonProcess("Start executeOpenBusinessPeriodBatch.");
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                webContext.UserId = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
                webContext.LocId = Utility.Standard.Util.Constants.UtilSettings.WebUserLocation;
                webContext.OfficeId = Utility.Standard.Util.Constants.UtilSettings.WebUserLocation;
                webContext.WorkstationId = Utility.Standard.Util.Constants.UtilSettings.WebUserLocation;
                webContext.IPAddress = "";
                List<String> executionmodesearn = new List<string>();
                // Executionmodes comes from the JSON body. If the body binds to null or
                // Executionmodes is null, this loop throws a NullReferenceException, which the
                // catch converts into SuccessFlag false.
                foreach (String item in _ExecuteOpenBusinessPeriodBatchRequest.Executionmodes)
                {
                    // Codes are resolved under the OBPCD category, and the value list keeps the
                    // request's order, so it lines up with Executionmodes when both are passed on.
                    String value = _CodeTableDao.getCodeTableDtoByCode("OBPCD", item).getTableE();
                    executionmodesearn.Add(value);
                }

                // Locations, the raw mode codes, their looked-up values and BusDt all come from
                // the request body, so this job needs no query parameters.
                batchResponse = _entOnlineBatchProcesssCommandService.executeOpenBusinessPeriodbatchProcess(
                    _ExecuteOpenBusinessPeriodBatchRequest.Locations, _ExecuteOpenBusinessPeriodBatchRequest.Executionmodes, executionmodesearn.ToArray(), _ExecuteOpenBusinessPeriodBatchRequest.BusDt, webContext.ToSessionContext());
                batchResponse.Info.Replace("<li>", "\r\n");
                batchResponse.Info.Replace("</li>", "");
                // Unlike the cash drawer job, MessageToUser is copied from ErrorMessage only when
                // that text is itself non-blank, so an empty ErrorMessage leaves MessageToUser
                // blank.
                if (StringUtil.isBlank(batchResponse.MessageToUser) && StringUtil.isNotBlank(batchResponse.ErrorMessage.ToString()))
                    batchResponse.MessageToUser = batchResponse.ErrorMessage.ToString();
                _batchLogger.CommonProcess(batchResponse.toString());

            }
            catch (Exception ex)
            {
                _batchLogger.CommonProcess("Exception in executeOpenBusinessPeriodBatch()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                _batchLogger.CommonProcess("Exiting from executeOpenBusinessPeriodBatch()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// Execute Accounts Payable Batch Process
        /// </summary>
        /// <returns>Batch Response</returns>
        [HttpGet]
        [Route("executeAPBatchProcess")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeAPBatchProcess(String operationMode)
        {
            BatchLogger _batchLogger = new BatchLogger("PeopleSoftBatch");
            webContext.UserId = "BATCHPROC";
            webContext.OfficeId = string.Empty;
            webContext.WorkstationId = Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId;
            webContext.IPAddress = "";
            webContext.UserLanguagePref = "E";
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // operationMode is forwarded unchanged, and no date argument is given to this job.
                batchResponse = _entOnlineBatchProcesssCommandService.executeAPBatchProcess(webContext.ToSessionContext(), operationMode);
            }
            catch (Exception ex)
            {
                _batchLogger.CommonProcess("Exception in executeAPBatchProcess()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
            }
            return batchResponse;
        }


        //IncidentId IN-13373
        /// <summary>
        /// OFS to Customer Receivables Interface Process - IFTA Credit Refund
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("executeIftaCrdtRemoveBatch")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeIftaCrdtRemoveBatch(DateTime runDate, String operationMode)
        {
            BatchLogger _batchLogger = new  BatchLogger("executeIftaCrdtRemoveBatch");
            _batchLogger.CommonProcess("Start executeIftaCrdtRemoveBatch.");
            webContext.UserId = "BATCHPROC";
            webContext.OfficeId = "";
            webContext.WorkstationId = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId("");
            webContext.IPAddress = "";
            webContext.IPAddress = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId("");

            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // The argument order differs from the refund job: the session context comes first,
                // then runDate and operationMode.
                batchResponse = _entOnlineBatchProcesssCommandService.executeIFTACrdtRemoveBatchProcess(
                   webContext.ToSessionContext(),  runDate, operationMode);
                // The end marker is logged only on success. A service call that throws skips
                // straight to the catch block, and the log shows the exception lines instead.
                _batchLogger.CommonProcess("End executeIftaCrdtRemoveBatch.");
                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                _batchLogger.CommonProcess("Exception in executeIftaCrdtRemoveBatch()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                _batchLogger.CommonProcess("Exiting from executeIftaCrdtRemoveBatch()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }


        /// <summary>
        /// ENT-3025 - Loads the census data file for processing
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("executeUploadCensusFile")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeUploadCensusFile(string operationMode)
        {
            BatchLogger _batchLogger = new  BatchLogger("executeUploadCensusFile");
            _batchLogger.CommonProcess("Start executeUploadCensusFile.");
            webContext.UserId = "BATCHPROC";
            webContext.OfficeId = "";
            webContext.WorkstationId = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId("");
            webContext.IPAddress = "";
            webContext.IPAddress = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId("");

            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // Only an operationMode of exactly R, compared case-sensitively, sends true as the
                // third argument. An r, a blank or any other value sends false. The second
                // argument is always String.Empty and the fourth is always true.
                batchResponse = _entOnlineBatchProcesssCommandService.executeDumpCensusFileDetails(webContext.ToSessionContext(), String.Empty, operationMode == "R" ? true : false, true);
                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                _batchLogger.CommonProcess("Exception in executeUploadCensusFile()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                // The end marker is written in the finally block, so it appears after a failure as
                // well as after success.
                _batchLogger.CommonProcess("End executeUploadCensusFile.");
                _batchLogger.CommonProcess("Exiting from executeUploadCensusFile()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// ENT-3025 - Loads the carrier and vehicle data file for processing
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("executeUploadCarrierNVehicleFile")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeUploadCarrierNVehicleFile(string operationMode)
        {
            BatchLogger _batchLogger = new BatchLogger("executeUploadCarrierNVehicleFile");
            _batchLogger.CommonProcess("Start executeUploadCarrierNVehicleFile.");
            webContext.UserId = "BATCHPROC";
            webContext.OfficeId = "";
            webContext.WorkstationId = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId("");
            webContext.IPAddress = "";
            webContext.IPAddress = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId("");

            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // This uses the same argument mapping as the census upload. Only an exact R makes
                // the third argument true, the second is always empty, and the fourth is always
                // true.
                batchResponse = _entOnlineBatchProcesssCommandService.executeDumpCarrierNVehicleFileDetails(webContext.ToSessionContext(), String.Empty, operationMode == "R" ? true : false, true);
                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                _batchLogger.CommonProcess("Exception in executeUploadCarrierNVehicleFile()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                _batchLogger.CommonProcess("End executeUploadCensusFile.");
                _batchLogger.CommonProcess("Exiting from executeUploadCarrierNVehicleFile()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }

        ///Books 7.0 3025
        [HttpGet]
        [Route("getSelectedBatchProcessStatus")]
        public String getSelectedBatchProcessStatus(String batchCd, String processStat)
        {         
            // Unlike the other actions, this one sets no batch identity, catches nothing and
            // abandons no session. It returns the query service's string as it is, and any
            // exception propagates to the MVC pipeline.
            String SelBatchProc = _entOnlineBatchProcesssQueryService.getAllProcessingBatchProcessDtos(batchCd, processStat);

            return SelBatchProc;
        }

        //Break -IN-17506 Minimum Escrow Notification Batch Start
        [HttpGet]
        [Route("executeMinimumEscrowNotificationBatchProcess")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeMinimumEscrowNotificationBatchProcess()
        {
            BatchLogger _batchLogger = new BatchLogger( "executeMinimumEscrowNotificationBatchProcess");
            _batchLogger.CommonProcess("Start executeMinimumEscrowNotificationBatchProcess.");
            webContext.UserId = "BATCHPROC";
            webContext.OfficeId = "";
            webContext.WorkstationId = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId("");
            webContext.IPAddress = "";
            webContext.IPAddress = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId("");

            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {               
                // Only the session context is passed. The response text is logged on success, and
                // the end marker is written from the finally block on both paths.
                batchResponse = _entOnlineBatchProcesssCommandService.executeMinimumEscrowNotificationBatchProcess(
                   webContext.ToSessionContext());
                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                _batchLogger.CommonProcess("Exception in executeMinimumEscrowNotificationBatchProcess()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                _batchLogger.CommonProcess("End executeMinimumEscrowNotificationBatchProcess.");
                _batchLogger.CommonProcess("Exiting from executeMinimumEscrowNotificationBatchProcess()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }
        //Break -IN-17506 Minimum Escrow Notification Batch - End

        /// <summary>
        /// Execute Internet Card Payment Batch
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("executeInternetCardPaymentBatch")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeInternetCardPaymentBatch(string runDate)
        {

            // This is the only action that also sets IsInternal and Reports. It marks the context
            // as external, uses the web user location for the office and location, and sets the
            // English preference from LanguagePreferences.
            webContext.UserId = "BATCHPROC";
            webContext.OfficeId = Utility.Standard.Util.Constants.UtilSettings.WebUserLocation;
            webContext.WorkstationId = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId("");
            webContext.IPAddress = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId("");
            webContext.IsInternal = false;
            webContext.LocId = Utility.Standard.Util.Constants.UtilSettings.WebUserLocation;
            // Assigning a new empty list replaces any report list webContext held before, so no
            // earlier entries are carried into this run.
            webContext.Reports = new List<string>();
            webContext.UserLanguagePref = Utility.Standard.Util.Constants.LanguagePreferences.ENGLISH;

            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // runDate is a string parsed inside the try block, so a bad value becomes
                // SuccessFlag false. A missing value gives DateTime.MinValue, which is then passed
                // to the service.
                DateTime vRunDate = Convert.ToDateTime(runDate);
                batchResponse = _entOnlineBatchProcesssCommandService.executeInternetCardPaymentComplete(
                                webContext.ToSessionContext(), vRunDate);
            }
            catch (Exception)
            {
                // The exception is dropped without being logged, so SuccessFlag false is the only
                // sign of the failure the caller sees.
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
            }
            return batchResponse;            
        }

        /// <summary>
        /// Send Alert Batch
        /// </summary>
        /// <param name="runDate"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("executeAlertBatchProcess")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeAlertBatchProcess(DateTime runDate)
        {
            BatchLogger _batchLogger = new  BatchLogger("executeAlertBatchProcess");
            _batchLogger.CommonProcess("Start executeAlertBatchProcess.");
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {

                webContext.UserId = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
                webContext.OfficeId = " ";
                webContext.WorkstationId = Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId;
                // sendAllAlertsListOfRunDate receives the session context built just above and the
                // runDate bound from the query.
                batchResponse = _entOnlineBatchProcesssCommandService.sendAllAlertsListOfRunDate(webContext.ToSessionContext(), runDate);
                batchResponse.Info.Replace("<li>", "\r\n");
                batchResponse.Info.Replace("</li>", "");

                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception ex)
            {
                _batchLogger.CommonProcess("Exception in executeAlertBatchProcess()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                _batchLogger.CommonProcess("Exiting from executeAlertBatchProcess()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// Runs the pay receipt financial interface for one deposit date, with the same batch user,
        /// single-space office and BatchWorkstationIdStr workstation as the alert job.
        /// </summary>
        [HttpGet]
        [Route("executePayReceiptFinancialInterfaceBatchProcess")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executePayReceiptFinancialInterfaceBatchProcess(DateTime depositDate)
        {
            BatchLogger _batchLogger = new BatchLogger("executePayReceiptFinancialInterfaceBatchProcess");
            _batchLogger.CommonProcess("Start executePayReceiptFinancialInterfaceBatchProcess.");
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {

                webContext.UserId = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
                webContext.OfficeId = " ";
                webContext.WorkstationId = Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId;
                // The third argument is the fixed code G, and depositDate comes straight from the
                // query binding.
                batchResponse = _entOnlineBatchProcesssCommandService.executePayReceiptFinancialInterface(webContext.ToSessionContext(), depositDate, "G");
                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception ex)
            {
                _batchLogger.CommonProcess("Exception in executePayReceiptFinancialInterfaceBatchProcess()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
                _batchLogger.CommonProcess("Exiting from executePayReceiptFinancialInterfaceBatchProcess()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }


        /// <summary>
        /// RenewalYear is an int bound from the query. A missing or non-numeric value binds to 0,
        /// and the job is still invoked with that value.
        /// </summary>
        [HttpGet]
        [Route("executeRenewalNotice")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeRenewalNotice(int RenewalYear)
        {
            // No logger is created for this job, and the catch below keeps no record of the
            // exception.
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                webContext.UserId = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
                webContext.OfficeId = " ";
                webContext.WorkstationId = Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId;
                batchResponse = _entOnlineBatchProcesssCommandService.executeRenewalNotice(webContext.ToSessionContext(), RenewalYear);
            }
            catch (Exception)
            {
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }

            return batchResponse;
        }

        //Break - D3250 CVIEW BATCH
        /// <summary>
        /// Execute Cview Daily batch in range
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("executePermitCviewDaily")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executePermitCviewDaily(DateTime runDate, DateTime runDate2)
        {

            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                webContext.UserId = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
                webContext.OfficeId = " ";
                webContext.WorkstationId = Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId;
                // runDate and runDate2 go to the service exactly as bound and in that order,
                // followed by the fixed arguments 3 and true.
                batchResponse = _entOnlineBatchProcesssCommandService.executePermitCviewDaily(webContext.ToSessionContext(), runDate, runDate2, "3", true);
            }
            catch (Exception)
            {
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }

            return batchResponse;
        }

        /// <summary>
        /// Create dealer baseline for the first time as a fulfillment
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("executePermitCviewBaseline")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executePermitCviewBaseline()
        {

            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                webContext.UserId = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
                webContext.OfficeId = " ";
                webContext.WorkstationId = Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId;
                // This uses the same identity and the same fixed 3 and true arguments as the daily
                // job, but no date range: the service receives only the session context and those
                // constants.
                batchResponse = _entOnlineBatchProcesssCommandService.executePermitCviewBaseline(webContext.ToSessionContext(), "3", true);
            }
            catch (Exception)
            {
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }

            return batchResponse;
        }
        // Break

        [HttpGet]
        [Route("resubmitPaidTransactionBatchProcess")]
        public Utility.Standard.Vo.Enterprise.BatchResponse resubmitPaidTransactionBatchProcess()
        {
            BatchLogger _batchLogger = new  BatchLogger("resubmitPaidTransactionBatchProcess");
            _batchLogger.CommonProcess("Start resubmitPaidTransactionBatchProcess.");
            // Here webContext is filled before the try block, and only the session context is
            // passed to the service below.
            webContext.UserId = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
            webContext.OfficeId = " ";
            webContext.WorkstationId = Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId;

            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                batchResponse = _entOnlineBatchProcesssCommandService.resubmitPaidTransactionBatchProcess(webContext.ToSessionContext());
                batchResponse.Info.Replace("<li>", "\r\n");
                batchResponse.Info.Replace("</li>", "");
                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception WebEx)
            {
                batchResponse.SuccessFlag = false;
                _batchLogger.CommonProcess("Exception in resubmitPaidTransactionBatchProcess()");
                _batchLogger.CommonProcess("Exception Message: " + WebEx.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + WebEx.StackTrace);
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                // The end marker is logged from the finally block, after sessionAbandon, so it
                // appears whether the resubmission succeeded or threw.
                _batchLogger.CommonProcess("End resubmitPaidTransactionBatchProcess.");
                _batchLogger.CommonProcess("Exiting from resubmitPaidTransactionBatchProcess()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// 160345
        /// </summary>
        /// <returns>ProcessBatchStatus.</returns>
        [HttpGet]
        [Route("executeBatchProcessStatusNotification")]
        public Utility.Standard.Vo.Enterprise.BatchResponse executeBatchProcessStatusNotification()
        {
            BatchLogger _batchLogger = new  BatchLogger("executeBatchProcessStatusNotification");
            _batchLogger.CommonProcess("Start executeBatchProcessStatusNotification.");
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            AppErrors appError = new AppErrors();
            try
            {
                webContext.UserId = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
                webContext.OfficeId = " ";
                // The workstation is derived by passing BatchWorkstationIdStr.BatchWorkstationId
                // through IrpSettings.BatchWorkstationId, whereas other jobs use one of the two
                // directly.
                webContext.WorkstationId = Utility.Standard.Util.Constants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId);
                webContext.UserLanguagePref = "E";
                batchResponse = _entOnlineBatchProcesssCommandService.executeBatchProcessStatusNotification(webContext.ToSessionContext());
                batchResponse.Info.Replace("<li>", "\r\n");
                batchResponse.Info.Replace("</li>", "");

                _batchLogger.CommonProcess(batchResponse.toString());
            }
            catch (Exception ex)
            {
                _batchLogger.CommonProcess("Exception in executeBatchProcessStatusNotification()");
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                //Abandon the session context
                _SessionQueryService.sessionAbandon();
                _batchLogger.CommonProcess("Exiting from executeBatchProcessStatusNotification()");
                if (_batchLogger != null) _batchLogger.DisplayLog();
            }
            return batchResponse;
        }
        /// <summary>
        /// This controller serves only the API routes above. The base class's form-processing entry
        /// point is overridden to throw NotSupportedException on every call.
        /// </summary>
        public override ActionResult ProcessRequest(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, Utility.Standard.Util.ControllerConstants.DisplayPage displayPage)
        {
            throw new System.NotSupportedException();
        }
    }
}
