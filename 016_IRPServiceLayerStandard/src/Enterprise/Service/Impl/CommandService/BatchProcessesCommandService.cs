/*
 * Runs batch jobs by stamping a batch identity on a SessionContext and returning the BatchResponse
 * of the service that does the work. Most methods set user BATCHPROC, the configured batch office
 * and workstation and an empty IP address, then call the injected online batch process command
 * service once. The context is new, the caller's, or Constants.UtilSettings.SessionContext; the
 * latter two are changed in place. On failure a method clears SuccessFlag, rethrows, throws when
 * the flag is false, or discards the error. The two UI methods loop over parsed batch ids under a
 * keep-alive task.
 */
using System;
using System.IO.Compression;
using System.Text;
using System.Linq;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Utility;
using Unity;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using Utility.Standard.Dto.IRP;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Vo.IRP;
using Microsoft.Extensions.Primitives;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    /// <summary>
    /// Every dependency arrives through the constructor, and no per-call data is kept in fields, so
    /// each public method is self-contained apart from the shared loggers and any context object it
    /// is handed.
    /// </summary>
    public class BatchProcessesCommandService : IBatchProcessesCommandService
    {
        /// <summary>
        /// Used only to resolve GenerateReport inside the mismatch report methods and
        /// uploadFileUsingFtp; each resolve happens outside that method's try block, so a resolve
        /// failure propagates without being logged.
        /// </summary>
        private IUnityContainer _iUnityContainer;

        private readonly GenDataLayer.Standard.Dao.OnlineBatchProcessDao _onlineBatchProcessDao = null;
        /// <summary>
        /// The delegate that most public methods forward to; the batch renewal method and the two
        /// UI loops use the renewal, batch query and batch command services instead.
        /// </summary>
        private readonly IOnlineBatchProcessCommandService _iOnlineBatchProcessCommandService = null;

        private readonly IBatchQueryService _iBatchQueryService;
        private readonly IBatchRenewalQueryService _iBatchRenewalQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IOnlineBatchProcessQueryService _iOnlineBatchProcessQueryService;
        private readonly IBatchRenewalCommandService _iBatchRenewalCommandService;
        private readonly IBatchProcessesQueryService _iBatchProcessesQueryService;
        private readonly IBatchCommandService _iBatchCommandService;

        /// <summary>
        /// Class-wide logger used by the two UI loops for start, end and fatal entries; it is
        /// separate from the per-run BatchLogger files that each method creates.
        /// </summary>
        private AppLogger mainLogger = new AppLogger(typeof(BatchProcessesCommandService));

        /// <summary>
        /// Parsed once per instance from the configured ping interval through
        /// StringUtil.ConvertToDouble when the field initialiser runs, before the constructor body.
        /// </summary>
        double TimeInMilisecond = StringUtil.ConvertToDouble(Constants.UtilSettings.AppPingTimeInMilliSeconds);

        /// <summary>
        /// Stores each dependency without checking it, so a null dependency only shows up as an
        /// exception when a method that needs it is called.
        /// </summary>
        public BatchProcessesCommandService(GenDataLayer.Standard.Dao.OnlineBatchProcessDao onlineBatchProcessDao, IOnlineBatchProcessQueryService iOnlineBatchProcessQueryService, IOnlineBatchProcessCommandService iOnlineBatchProcessCommandService, IBatchQueryService iBatchQueryService, IBatchRenewalQueryService iBatchRenewalQueryService, IFleetQueryService iFleetQueryService, IBatchRenewalCommandService iBatchRenewalCommandService, IBatchProcessesQueryService iBatchProcessesQueryService, IBatchCommandService iBatchCommandService, IUnityContainer iUnityContainer)
        {
            this._onlineBatchProcessDao = onlineBatchProcessDao;
            this._iBatchProcessesQueryService = iBatchProcessesQueryService;
            this._iOnlineBatchProcessQueryService = iOnlineBatchProcessQueryService;
            this._iOnlineBatchProcessCommandService = iOnlineBatchProcessCommandService;
            this._iBatchQueryService = iBatchQueryService;
            this._iBatchCommandService = iBatchCommandService;
            this._iBatchRenewalQueryService = iBatchRenewalQueryService;
            this._iFleetQueryService = iFleetQueryService;
            this._iBatchRenewalCommandService = iBatchRenewalCommandService;
            this._iUnityContainer = iUnityContainer;
        }

        /// <summary>
        /// Forwards the customer number range, fleet expiry year and month, operation code and both
        /// flags unchanged; this is one of the methods that also sets the language preference to
        /// "E".
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeRenewalNotice(int fromCustomerNbr, int toCustomerNbr, short fleetExpYear, short fleetExpMonth, int operationCode, bool chkBox, bool includeAccWithEmailNot)
        {
            // A new context is built here, so nothing outside this call sees the batch identity
            // that is stamped on it.
            SessionContext sessionContext = new SessionContext();

            sessionContext.setUserId("BATCHPROC");
            sessionContext.setUserLanguagePref("E");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);

            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                batchResponse = _iOnlineBatchProcessCommandService.executeRenewalNotice(sessionContext, fromCustomerNbr, toCustomerNbr, fleetExpYear, fleetExpMonth, operationCode, chkBox, includeAccWithEmailNot);
            }
            catch (Exception e)
            {
                // Any exception is discarded without logging; the caller learns of the failure
                // only through SuccessFlag on the response created before the try.
                batchResponse.SuccessFlag = false;
            }
            finally
            {

            }

            return batchResponse;
        }

        /// <summary>
        /// Unlike most methods, this one writes the batch identity into the caller's context, so
        /// the caller's object carries BATCHPROC and the batch office afterwards.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse getClearingHouseReadFileBatch(string processMode, string operationMode, string jur, int month, int year, Utility.Standard.Util.SessionContext context)
        {
            // UserId is set through the property here, whereas most other methods use setUserId.
            context.UserId = "BATCHPROC";
            context.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            context.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            context.setipAddress(string.Empty);

            Utility.Standard.Vo.Enterprise.BatchResponse response = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // The last argument to executeClearingHouseBatch is always string.Empty from this
                // entry point.
                response = _iOnlineBatchProcessCommandService.executeClearingHouseBatch(context, processMode, operationMode, jur, month, year, string.Empty);
            }
            catch (Exception e)
            {
                // Rethrown to the caller with no logging; the pre-created response is never
                // returned on this path.
                throw e;
            }
            return response;
        }

        /// <summary>
        /// Takes its context from Constants.UtilSettings.SessionContext instead of creating one,
        /// and then sets the batch identity on that object.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse getCountyAppraiser(DateTime runDt, DateTime toDate)
        {
            SessionContext sessionContext = Constants.UtilSettings.SessionContext;
            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);

            Utility.Standard.Vo.Enterprise.BatchResponse response = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // Returns whatever the delegate returns, including null, because the pre-created
                // response is replaced by the assignment.
                response = _iOnlineBatchProcessCommandService.executeCountyAppraiser(sessionContext, runDt, toDate);

            }
            catch (Exception e)
            {
                // Rethrown without logging, so the caller has to handle any failure itself.
                throw e;
            }
            return response;
        }

        /// <summary>
        /// Wraps the carrier and vehicle file load in a BatchLogger whose files use the
        /// "CarrierNVehicle_" prefix; failures are logged and reported through SuccessFlag rather
        /// than thrown.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse DumpCarrierNVehicleFileDetails(string carrierNVehicleFilePathWithExtension, bool refreshModeFlag)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            Utility.Standard.Util.BatchLogger logger = new Utility.Standard.Util.BatchLogger("CarrierNVehicleFileDetails");

            logger.FilePrefix = "CarrierNVehicle_";
            // The leading "\r\n" puts a blank line before each run's start entry in the log.
            logger.CommonProcess("\r\nStart DumpCarrierNVehicleFileDetails() WebMethod.");

            Utility.Standard.Util.SessionContext sessionContext = new Utility.Standard.Util.SessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            try
            {
                logger.CommonProcess("Executing DumpCarrierNVehicleFileDetails()");
                // The file path and refresh flag are passed through as given; this method does no
                // checking of them.
                batchResponse = _iOnlineBatchProcessCommandService.executeDumpCarrierNVehicleFileDetails(sessionContext, carrierNVehicleFilePathWithExtension, refreshModeFlag);
                logger.CommonProcess("\r\n End DumpCarrierNVehicleFileDetails()");
                // The response's own toString summary is written to the log, so the log holds the
                // delegate's counts and messages.
                logger.CommonProcess(batchResponse.toString());
            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in CarrierNVehicleFileDetails:");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                // When the delegate throws, the assignment above never happened, so this flag is
                // set on the empty response created at the start.
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                // The finally block runs on both paths, so the exit line is written and DisplayLog
                // flushes the log even after an exception.
                logger.CommonProcess("Exiting DumpCarrierNVehicleFileDetails() WebMethod.");
                if (logger != null)
                    logger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// Same flow as the carrier and vehicle load, with a "Census_" log prefix and the census
        /// delegate.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse DumpCensusFileDetails(string censusFilePathWithExtension, bool refreshModeFlag)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            Utility.Standard.Util.BatchLogger logger = new Utility.Standard.Util.BatchLogger("CensusFileDetails");

            logger.FilePrefix = "Census_";
            logger.CommonProcess("\r\n Start DumpCensusFileDetails.");

            Utility.Standard.Util.SessionContext sessionContext = new Utility.Standard.Util.SessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            try
            {
                logger.CommonProcess("Executing DumpCensusFileDetails():");
                // Receives the census file path and refresh flag unchanged, along with the new
                // batch context.
                batchResponse = this._iOnlineBatchProcessCommandService.executeDumpCensusFileDetails(sessionContext, censusFilePathWithExtension, refreshModeFlag);
                logger.CommonProcess("\r\n End DumpCensusFileDetails.");
                logger.CommonProcess(batchResponse.toString());
            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in DumpCensusFileDetails:");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                // Failure is reported only through the flag; the exception itself is recorded in
                // the census log and not rethrown.
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                logger.CommonProcess("Exiting DumpCensusFileDetails() webmethod.");
                if (logger != null)
                    logger.DisplayLog();
            }

            return batchResponse;
        }

        /// <summary>
        /// Runs the carrier mismatch check for the given date and logs under the name
        /// "IRPCarrierStatusCheckReport"; errors are logged and turned into SuccessFlag false.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeMisMatchReport(DateTime date)
        {
            Utility.Standard.Util.BatchLogger batchLogger = new Utility.Standard.Util.BatchLogger("IRPCarrierStatusCheckReport");
            batchLogger.CommonProcess("Start executeMisMatchReport.");

            // Resolved before the try block, so a container failure here leaves the method without
            // logging and without calling DisplayLog.
            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
            Utility.Standard.Util.SessionContext sessionContext = new Utility.Standard.Util.SessionContext();

            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();

            try
            {
                // The date is passed straight to executeCheckMisMatchCarrier together with the new
                // batch context.
                batchResponse = _iOnlineBatchProcessCommandService.executeCheckMisMatchCarrier(sessionContext, date);
                batchLogger.CommonProcess("End executeMisMatchReport.");
                batchLogger.CommonProcess(batchResponse.toString());

            }
            catch (Exception exp)
            {
                batchLogger.CommonProcess("Exception in executeMisMatchReport()");
                batchLogger.CommonProcess("Exception Message: " + exp.Message);
                batchLogger.CommonProcess("Exception StackTrace: " + exp.StackTrace);
                // The response given back on failure is the empty one created before the try.
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                batchLogger.CommonProcess("Exiting from executeMisMatchReport()");
                if (batchLogger != null)
                    batchLogger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// Title counterpart of executeMisMatchReport, logging under "TitleMisMatch" and calling
        /// executeCheckMisMatchTitle; the error handling is the same.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeTitleMisMatchReport(DateTime date)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            Utility.Standard.Util.BatchLogger batchLogger = new Utility.Standard.Util.BatchLogger("TitleMisMatch");
            batchLogger.CommonProcess("Start executeTitleMisMatchReport.");

            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
            Utility.Standard.Util.SessionContext sessionContext = new Utility.Standard.Util.SessionContext();

            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            try
            {
                batchResponse = _iOnlineBatchProcessCommandService.executeCheckMisMatchTitle(sessionContext, date);
                batchLogger.CommonProcess("End executeTitleMisMatchReport.");
                batchLogger.CommonProcess(batchResponse.toString());

            }
            catch (Exception exp)
            {
                // The exception message is written both in this line and in the "Exception
                // Message" line that follows.
                batchLogger.CommonProcess("Exception in executeTitleMisMatchReport(): " + exp.Message);

                batchLogger.CommonProcess("Exception Message: " + exp.Message);
                batchLogger.CommonProcess("Exception StackTrace: " + exp.StackTrace);
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                batchLogger.CommonProcess("Exiting from executeTitleMisMatchReport()");
                if (batchLogger != null)
                    batchLogger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// Runs batch billing with the caller's document and context and refuses to return a failed
        /// result: any response with SuccessFlag false ends in an exception, so a returned response
        /// always has SuccessFlag true.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse BatchBillingProcess(SessionDocumentVo sessionDocumentVo, SessionContext sessionContext)
        {
            Utility.Standard.Util.BatchLogger logger = new Utility.Standard.Util.BatchLogger("BatchBilling");
            logger.CommonProcess("Starting BatchBillingProcess webmethod.");
            // The caller's context is changed in place, so the caller keeps the batch identity
            // afterwards.
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                batchResponse = _iOnlineBatchProcessCommandService.executeBatchBilling(sessionContext,sessionDocumentVo);
            }
            catch (Exception exp)
            {
                logger.CommonProcess("Exception in BatchBillingProcess webmethod:");
                logger.CommonProcess("Exception Message :" + exp.Message);
                logger.CommonProcess("Exception StackTrace :" + exp.StackTrace);
                // Rethrown after logging; the finally block still runs and writes the totals for
                // the empty pre-created response.
                throw exp;
            }
            finally
            {
                // These lines read counts from the response; if the delegate returned null, this
                // line throws a NullReferenceException out of the finally block.
                logger.CommonProcess("Total Records : " + batchResponse.TotalRecords.ToString());
                logger.CommonProcess("Success Records : " + batchResponse.SuccessRecords.ToString());
                logger.CommonProcess("Exiting BatchBillingProcess webmethod.");
                logger.CommonProcess(batchResponse.toString());
                logger.DisplayLog();
                // An exception thrown from finally replaces any exception already in flight, so
                // after a delegate failure with a false flag the caller sees this generic message
                // and not the original exception.
                if (batchResponse != null && batchResponse.SuccessFlag == false)
                    throw new Exception("Process failed please check the log file.");
            }
            return batchResponse;

        }

        /// <summary>
        /// Runs the daily job for the given date pair and operation code, always passing true as
        /// the last delegate argument.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeCviewDaily(DateTime runDate, DateTime runDate1, string cviewoperationCode)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                // The context is built inside the try, so even a failure while reading the office
                // or workstation settings only clears SuccessFlag.
                SessionContext sessionContext = new SessionContext();
                sessionContext.setUserId("BATCHPROC");
                sessionContext.setUserLanguagePref("E");
                sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
                sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
                sessionContext.setipAddress(string.Empty);
                batchResponse = _iOnlineBatchProcessCommandService.executeCviewDaily(sessionContext, runDate, runDate1, cviewoperationCode, true);
            }
            catch (Exception exp)
            {
                // Errors are discarded without logging; only the flag tells the caller that the
                // run failed.
                batchResponse.SuccessFlag = false;
            }
            return batchResponse;
        }

        /// <summary>
        /// Downloads from sourcePath to destinationPath through the delegate; failures are logged,
        /// but the response is returned without any change to its flag.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse downloadFileUsingFtp(string sourcePath, string destinationPath, SessionContext sessionContext)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            Utility.Standard.Util.BatchLogger logger = new Utility.Standard.Util.BatchLogger("downloadFileUsingFtp");
            logger.CommonProcess("Start downloadFileUsingFtp webMethod.");
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            try
            {
                // This delegate takes the paths first and the context last, unlike most other
                // delegate calls in this class.
                batchResponse = _iOnlineBatchProcessCommandService.DownloadFileUsingFtp(sourcePath, destinationPath, sessionContext);
            }
            catch (Exception exp)
            {
                // The catch leaves SuccessFlag on the pre-created response as the BatchResponse
                // constructor set it, so the log is the only record of the failure.
                logger.CommonProcess("Exception in downloadFileUsingFtp()");
                logger.CommonProcess("Exception Message: " + exp.Message);
                logger.CommonProcess("Exception StackTrace: " + exp.StackTrace);

            }
            finally
            {
                // Flushes the log on both paths; on success, nothing but the start line has been
                // written.
                logger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// Upload counterpart of downloadFileUsingFtp; it also logs the response summary and an end
        /// line on success.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse uploadFileUsingFtp(string sourcePath, string destinationPath, SessionContext sessionContext)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            Utility.Standard.Util.BatchLogger logger = new Utility.Standard.Util.BatchLogger("uploadFileUsingFtp");
            logger.CommonProcess("Start uploadFileUsingFtp webMethod.");
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            // Resolved outside the try, so a resolve failure escapes before the upload starts and
            // before DisplayLog is called.
            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
            try
            {
                batchResponse = _iOnlineBatchProcessCommandService.UploadFileUsingFtp(sourcePath, destinationPath, sessionContext);
                logger.CommonProcess(batchResponse.toString());
                logger.CommonProcess("End uploadFileUsingFtp webMethod.");
            }
            catch (Exception exp)
            {
                // As with the download, the exception is only logged and the response flag is left
                // as it was.
                logger.CommonProcess("Exception in uploadFileUsingFtp()");
                logger.CommonProcess("Exception Message: " + exp.Message);
                logger.CommonProcess("Exception StackTrace: " + exp.StackTrace);
            }
            finally
            {
                logger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// Runs the remitted batch job for a path and date using the context from
        /// Constants.UtilSettings.SessionContext; errors only clear SuccessFlag.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse RunRemittedBatchProcess(string path, DateTime date2)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            SessionContext sessionContext = Constants.UtilSettings.SessionContext;
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            try
            {
                batchResponse = _iOnlineBatchProcessCommandService.executeRemittedBatchProcess(sessionContext, path, date2);
            }
            catch (Exception exp)
            {
                // No logging on this path; the flag on the pre-created response is the only
                // failure signal.
                batchResponse.SuccessFlag = false;
            }
            finally
            {
            }
            return batchResponse;
        }

        /// <summary>
        /// Runs the transmittal job over a date range for an operation code and jurisdiction string
        /// with a new context; errors only clear SuccessFlag.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse RunTransmittalBatchProcess(DateTime fromDate, DateTime toDate, int opCode, string jurStr)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            SessionContext sessionContext = new SessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            try
            {
                // fromDate, toDate, opCode and jurStr reach the delegate unchanged; this method
                // does not check that the range is in order.
                batchResponse = _iOnlineBatchProcessCommandService.executeTransmittalBatchProcess(sessionContext, fromDate, toDate, opCode, jurStr);
            }
            catch (Exception exp)
            {
                batchResponse.SuccessFlag = false;
            }
            finally
            {
            }
            return batchResponse;
        }

        /// <summary>
        /// Runs the second-half payment notice for a year and month with a new context, logging to
        /// "SecondHalfPaymentNotice" and reporting failure through SuccessFlag.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeSecondHalfPaymentNotice(short year, short month)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            Utility.Standard.Util.BatchLogger logger = new Utility.Standard.Util.BatchLogger("SecondHalfPaymentNotice");
            logger.CommonProcess("Start SecondHalfPaymentNotice webmethod.");
            Utility.Standard.Util.SessionContext context = new Utility.Standard.Util.SessionContext();
            context.setUserId("BATCHPROC");
            context.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            context.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            context.setipAddress(string.Empty);
            try
            {
                batchResponse = _iOnlineBatchProcessCommandService.executeSecondHalfPaymentNotice(context, year, month);
                // If the delegate returned null, this toString call throws and the catch below
                // sees a null batchResponse.
                logger.CommonProcess(batchResponse.toString());
            }
            catch (Exception exp)
            {
                logger.CommonProcess("Exception in SecondHalfPaymentNotice:");
                logger.CommonProcess("Exception Message :" + exp.Message);
                logger.CommonProcess("Exception StackTrace :" + exp.StackTrace);
                // Handles that null case: for example, with a null result from the delegate, the
                // NullReferenceException from toString leads here, a fresh response is created,
                // and its flag is set to false so the caller never gets null.
                if (batchResponse == null)
                    batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                logger.CommonProcess("Exiting SecondHalfPaymentNotice webmethod.");
                logger.DisplayLog();

            }

            return batchResponse;
        }

        /// <summary>
        /// Generates delinquency output for a run date, mode and delinquency type using the
        /// caller's context, which receives the batch identity; failures are logged and flagged,
        /// not thrown.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse GenerateDeliquencyReportWebSer(DateTime runDate, string modeType, string delinquencyType, Utility.Standard.Util.SessionContext sessionContext)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            Utility.Standard.Util.BatchLogger logger = new Utility.Standard.Util.BatchLogger("DelinquencyLetters");
            logger.CommonProcess("Start GenerateDeliquencyReportWebSer.");
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            try
            {
                logger.CommonProcess("executing GenerateDeliquencyReport() From getSuspensionService:");
                // The run date comes first and the context last in this delegate call.
                batchResponse = _iOnlineBatchProcessCommandService.generateDeliquencyReport(runDate, modeType, delinquencyType, sessionContext);
                logger.CommonProcess(batchResponse.toString());
                logger.CommonProcess("Exit GenerateDeliquencyReportWebSer.");
            }
            catch (Exception exp)
            {
                logger.CommonProcess("Exception in DeliquencyReportBatch:");
                logger.CommonProcess("Exception Message :" + exp.Message);
                logger.CommonProcess("Exception StackTrace :" + exp.StackTrace);
                // Same null guard as the payment notice: a null delegate result that breaks
                // toString is replaced by a new response before the flag is cleared.
                if (batchResponse == null)
                    batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                if (logger != null)
                    logger.DisplayLog();
            }

            return batchResponse;

        }

        /// <summary>
        /// Suspension letter counterpart of the delinquency method, with its own log name and the
        /// same null guard and flag handling.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse generateSuspensionLetterwebser(DateTime runDate, string modeType, string suspensionType, Utility.Standard.Util.SessionContext sessionContext)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            Utility.Standard.Util.BatchLogger logger = new Utility.Standard.Util.BatchLogger("IRPSuspensionReport");
            logger.CommonProcess("Start generateSuspensionLetterwebser.");
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            try
            {

                logger.CommonProcess("executing GenerateSuspensionLetter() From getSuspensionService():");
                // Passes the run date, mode and suspension type through unchanged with the
                // caller's context.
                batchResponse = this._iOnlineBatchProcessCommandService.generateSuspensionLetter(runDate, modeType, suspensionType, sessionContext);
                logger.CommonProcess(batchResponse.toString());
                logger.CommonProcess("Exit generateSuspensionLetterwebser.");
            }
            catch (Exception exp)
            {
                logger.CommonProcess("Exception in SuspensionLetterBatch:");
                logger.CommonProcess("Exception Message :" + exp.Message);
                logger.CommonProcess("Exception StackTrace :" + exp.StackTrace);
                if (batchResponse == null)
                    batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                if (logger != null)
                    logger.DisplayLog();
            }

            return batchResponse;
        }

        /// <summary>
        /// Parses the account number text, runs the renewal text-file job for it and the fleet
        /// expiry period, and throws if the job fails or reports failure.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeBatchRenewalNPrntTxtFile(string accountnbr, short fleetExpYear, short fleetExpMonth)
        {
            // Starts as null rather than as an empty response, so every failure path ends in an
            // exception and never in a returned value.
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = null;
            Utility.Standard.Util.BatchLogger logger = new Utility.Standard.Util.BatchLogger("BatchRenewalNPrntTxtFile");
            logger.CommonProcess("start executeBatchRenewalNPrntTxtFile");
            Utility.Standard.Util.SessionContext sessionContext1 = new Utility.Standard.Util.SessionContext();
            sessionContext1.setUserId("BATCHPROC");
            sessionContext1.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext1.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext1.setipAddress(string.Empty);
            try
            {
                Utility.Standard.Util.SessionContext sessionContext = new Utility.Standard.Util.SessionContext();
                int accountNumber = 0;
                // Blank or whitespace-only input leaves accountNumber at 0: for example, "   "
                // trims to length 0, takes the else branch, and the delegate receives "0". A null
                // string fails at Trim with a NullReferenceException, which the catch logs and
                // rethrows.
                if (accountnbr != "" && accountnbr.Trim().Length > 0)
                {
                    // Convert.ToInt32 accepts surrounding spaces, so " 42 " becomes 42; text that
                    // is not a number throws FormatException, which is logged and rethrown.
                    accountNumber = Convert.ToInt32(accountnbr);
                    sessionContext.setAccountNumber(accountNumber);
                    logger.CommonProcess("AccountNbr > 0");
                }
                else
                {
                    sessionContext.setAccountNumber(Convert.ToInt32("-1"));
                    logger.CommonProcess("AccountNbr is not valid.");
                }
                // Only a positive year is recorded; zero or a negative year is logged as invalid,
                // but it is still passed to the delegate below.
                if (fleetExpYear > 0)
                {
                    sessionContext.setFleetExpCcYy(fleetExpYear);
                    logger.CommonProcess("fleetExpYear > 0");
                }
                else
                    logger.CommonProcess("Year is not valid.");
                sessionContext.setFleetExpMm(fleetExpMonth);
                logger.CommonProcess("executing printBatchRenewalDataTxtFile() From batchRenewalServiceImpl():");
                // The delegate gets the parsed number as text, so an input such as "0042" arrives
                // as "42".
                batchResponse = this._iOnlineBatchProcessCommandService.executeBatchRenewalNPrntTxtFile(accountNumber.ToString(), fleetExpYear, fleetExpMonth);
                logger.CommonProcess(batchResponse.toString());
            }
            catch (Exception exp)
            {
                logger.CommonProcess("Exception in BatchRenewalNPrntTxtFile:");
                logger.CommonProcess("Exception Message :" + exp.Message);
                logger.CommonProcess("Exception StackTrace :" + exp.StackTrace);
                // Rethrown after logging; the finally block still runs afterwards.
                throw exp;
            }
            finally
            {
                if (logger != null)
                    logger.DisplayLog();

                logger.CommonProcess("Exit executeBatchRenewalNPrntTxtFile");
                // A response that comes back with SuccessFlag false is turned into an exception,
                // so a caller that gets a return value has a response with SuccessFlag true.
                if (batchResponse != null && batchResponse.SuccessFlag == false)
                    throw new Exception("Process failed please check the log file.");
            }

            return batchResponse;
        }

        /// <summary>
        /// Runs the vehicle safety check for an operation code, writing into a folder under the
        /// configured safety-check path that is named after today's date.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse RunVehicleSafetyCheckProcess(string operationCode)
        {
            Utility.Standard.Util.BatchLogger logger = new Utility.Standard.Util.BatchLogger("VehicleSafetyCheck");
            logger.FilePrefix = "VehicleSafetyCheck_";
            logger.CommonProcess("Start RunVehicleSafetyCheckProcess().");
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            SessionContext sessionContext = new SessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            try
            {
                // The folder name is the configured base path plus today's date as month-day-year
                // with two-digit month and day and a trailing "/", so each calendar day gets its
                // own export folder.
                string exportPath = Constants.ReportFolderPath.IRP.VehicleSafetyCheckTextFile + DateTime.Now.ToString("MM-dd-yyyy") + "/";
                batchResponse = _iOnlineBatchProcessCommandService.executeVehicleSafetyCheck(sessionContext, exportPath, operationCode);
            }
            catch (Exception exp)
            {
                logger.CommonProcess("Exception in RunVehicleSafetyCheckProcess");
                logger.CommonProcess("Exception Message :" + exp.Message);
                logger.CommonProcess("Exception StackTrace :" + exp.StackTrace);
                // Errors are logged and only clear the flag on the pre-created response; nothing
                // is rethrown.
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                if (logger != null)
                    logger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// Runs the refund registers for a run date, operation code and refund type using the
        /// caller's context, with logs prefixed "IrpRefundRegister_".
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeIrpRefundRegisterProcess(DateTime runDate, string opCode, string refType, Utility.Standard.Util.SessionContext sessionContext)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            Utility.Standard.Util.BatchLogger logger = new Utility.Standard.Util.BatchLogger("executeIrpRefundRegisterProcess");
            logger.FilePrefix = "IrpRefundRegister_";
            logger.CommonProcess("executing IrpRefundRegisterProcess.");
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            try
            {
                batchResponse = _iOnlineBatchProcessCommandService.executeIRPRefundRegisters(runDate, opCode, refType, sessionContext);
                logger.CommonProcess(batchResponse.toString());
                logger.CommonProcess("Exit executeIrpRefundRegisterProcess().");
            }
            catch (Exception exp)
            {
                logger.CommonProcess("Exception in executeIrpRefundRegisterProcess():");
                logger.CommonProcess("Exception Message :" + exp.Message);
                logger.CommonProcess("Exception StackTrace :" + exp.StackTrace);
                // Replaces a null response before flagging, which covers a delegate that returned
                // null and then failed at the toString call above.
                if (batchResponse == null)
                    batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
                batchResponse.SuccessFlag = false;
            }
            finally
            {
                if (logger != null)
                    logger.DisplayLog();
            }

            return batchResponse;
        }

        /// <summary>
        /// Runs the fleet close for an expiry year, month and mode with the caller's context; any
        /// failure is logged and rethrown.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeFleetCloseProcess(short flExpYear, short flExpMon, string mode, Utility.Standard.Util.SessionContext sessionContext)
        {
            // Starts as null; because every failure rethrows, a return only happens after the
            // delegate call and the logging lines succeed.
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = null;
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            Utility.Standard.Util.BatchLogger logger = new Utility.Standard.Util.BatchLogger("FleetClose");
            logger.CommonProcess("Start executeFleetCloseProcess webMethod.");
            try
            {
                batchResponse = this._iOnlineBatchProcessCommandService.executeFleetCloseProcess(flExpYear, flExpMon, mode, sessionContext);
                // If the delegate returns null, this line throws, and the catch logs and rethrows
                // that exception.
                logger.CommonProcess(batchResponse.toString());
                logger.CommonProcess("Exit executeFleetCloseProcess() webMethod.");
            }
            catch (Exception exp)
            {
                logger.CommonProcess("Exception in executeFleetCloseProcess():");
                logger.CommonProcess("Exception Message :" + exp.Message);
                logger.CommonProcess("Exception StackTrace :" + exp.StackTrace);
                throw exp;
            }
            finally
            {
                if (logger != null)
                    logger.DisplayLog();
            }
            return batchResponse;
        }

        /// <summary>
        /// Inserts estimated mileage for a year, report mode and number of years, forcing English
        /// culture and language preference first.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse insertEstimatedMileage(short year, string reportMode, short noOfyears)
        {

            // Sets the culture of the current thread, so the change lasts after this method
            // returns and affects formatting and parsing in every later call on that thread.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en");
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = null;
            SessionContext sessionContext = Constants.UtilSettings.SessionContext;
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            // The language preference is set through the property here rather than through
            // setUserLanguagePref.
            sessionContext.UserLanguagePref = "E";
            try
            {
                batchResponse = this._iOnlineBatchProcessCommandService.insertEstimatedMileage(sessionContext, year, reportMode, noOfyears);
            }
            catch (Exception exp)
            {
                // Rethrown without logging, so the caller must handle failures itself.
                throw exp;
            }
            finally
            {
            }
            return batchResponse;
        }

        /// <summary>
        /// Runs the job for a run date with the caller's context; failures are logged and rethrown.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeMOVRSBatch(DateTime runDate, SessionContext sessionContext)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            Utility.Standard.Util.BatchLogger logger = new Utility.Standard.Util.BatchLogger("executeMOVRSBatch");
            logger.CommonProcess("Start executeMOVRSBatch webMethod.");
            try
            {
                // The run date comes before the context in this delegate call.
                batchResponse = this._iOnlineBatchProcessCommandService.executeMOVRSBatch(runDate, sessionContext);
                logger.CommonProcess(batchResponse.toString());
                logger.CommonProcess("Exit GenerateStaleDatedSupp() webMethod.");
            }
            catch (Exception exp)
            {
                logger.CommonProcess("Exception in GenerateStaleDatedSupp():");
                logger.CommonProcess("Exception Message :" + exp.Message);
                logger.CommonProcess("Exception StackTrace :" + exp.StackTrace);
                // Rethrown after logging; the pre-created response is not returned on this path.
                throw exp;
            }
            finally
            {
            }
            return batchResponse;
        }

        /// <summary>
        /// Inserts stale-dated supplement records from a start date with the caller's context; any
        /// exception is discarded with no log and no change to the response.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse GenerateStaleDatedSupp(DateTime startDate, SessionContext sessionContext)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            try
            {
                // On success the delegate's response, possibly null, replaces the pre-created one;
                // on failure the empty pre-created response is returned as it was.
                batchResponse = this._iOnlineBatchProcessCommandService.insertStaledatedSupp(startDate, sessionContext);
            }
            catch (Exception exp)
            {

            }
            finally
            {
            }
            return batchResponse;
        }

        /// <summary>
        /// Generates the tax file for PrePass with the caller's errors collection and context;
        /// there is no try block, so exceptions reach the caller.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse generateTaxFileForPrePass(Utility.Standard.Util.AppErrors errors, SessionContext sessionContext)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            batchResponse.SuccessFlag = false;
            batchResponse.SuccessRecords = 0;
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            // The delegate's response replaces the one initialised above, so the flag and record
            // count the caller sees are the delegate's own.
            batchResponse = this._iOnlineBatchProcessCommandService.generateTaxFileForPrePass(errors, sessionContext);
            return batchResponse;
        }

        #region

        /// <summary>
        /// Runs suspension processing for a run date, letter type, delivery type and process mode
        /// using the context from Constants.UtilSettings.SessionContext; errors are rethrown.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse getSuspensionBatch(DateTime runDt, string letterType, string eleDelType, string processMode)
        {
            SessionContext sessionContext = Constants.UtilSettings.SessionContext;
            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);


            Utility.Standard.Vo.Enterprise.BatchResponse response = new Utility.Standard.Vo.Enterprise.BatchResponse();

            try
            {
                // All four job arguments are passed through unchanged after the context.
                response = _iOnlineBatchProcessCommandService.executeTearSuspension(sessionContext, runDt, letterType, eleDelType, processMode);

            }
            catch (Exception e)
            {
                throw e;
            }



            return response;
        }

        /// <summary>
        /// Runs suspension processing for a run date and delivery type with the context from
        /// Constants.UtilSettings.SessionContext, rethrowing any error.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse getPrismSuspensionBatch(DateTime runDt, string eleDelType)
        {
            SessionContext sessionContext = Constants.UtilSettings.SessionContext;
            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);

            Utility.Standard.Vo.Enterprise.BatchResponse response = new Utility.Standard.Vo.Enterprise.BatchResponse();

            try
            {
                // A new empty response is passed into the delegate, and only the delegate's
                // returned value reaches the caller, not the local created above.
                response = _iOnlineBatchProcessCommandService.executePrismSuspension(sessionContext, new Utility.Standard.Vo.Enterprise.BatchResponse(), runDt, eleDelType);

            }
            catch (Exception e)
            {
                throw e;
            }



            return response;
        }

        /// <summary>
        /// Runs the mileage batch for a year with the context from
        /// Constants.UtilSettings.SessionContext; errors are rethrown.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse getIFTAMileageBatch(int year)
        {
            SessionContext sessionContext = Constants.UtilSettings.SessionContext;
            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);

            Utility.Standard.Vo.Enterprise.BatchResponse response = new Utility.Standard.Vo.Enterprise.BatchResponse();

            try
            {
                // The explicit short cast keeps the low 16 bits in the default unchecked context,
                // so four-digit years pass unchanged while values above 32767 would wrap, for
                // example 40000 to -25536.
                response = _iOnlineBatchProcessCommandService.executeIFTAMileageBatch(sessionContext, (short)year);
            }
            catch (Exception e)
            {
                throw e;
            }

            return response;
        }

        /// <summary>
        /// Runs the vehicle safety batch over a date range with a new context, passing the email
        /// flag through; errors only clear SuccessFlag.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse VehicleSafetyBatchForVOLPE(DateTime fromDate, DateTime toDate, bool EmailToPrismTechSupportF)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            SessionContext sessionContext = new SessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);

            try
            {
                batchResponse = _iOnlineBatchProcessCommandService.executeVehicleSafetyBatchForVOLPE(sessionContext, fromDate, toDate, EmailToPrismTechSupportF);
            }
            catch (Exception exp)
            {
                // No logging here; the caller sees only the flag on the pre-created response.
                batchResponse.SuccessFlag = false;
            }
            finally
            {
            }
            return batchResponse;
        }

        /// <summary>
        /// Runs the baseline job for an operation code with a new context built inside the try;
        /// errors only clear SuccessFlag.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeCviewBaseline(string operationCode)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                SessionContext sessionContext = new SessionContext();
                sessionContext.setUserId("BATCHPROC");
                sessionContext.setUserLanguagePref("E");
                sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
                sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
                sessionContext.setipAddress(string.Empty);
                batchResponse = _iOnlineBatchProcessCommandService.executeCviewBaseline(sessionContext, operationCode);
            }
            catch (Exception exp)
            {
                batchResponse.SuccessFlag = false;
            }
            return batchResponse;
        }

        /// <summary>
        /// Runs the mainframe update for a run date using the caller's context, which is changed in
        /// place.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeMainframeUpdate(DateTime runDt, SessionContext sessionContext)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {

                // The setters run inside the try, so a null context raises a
                // NullReferenceException that is caught and reported only as SuccessFlag false.
                sessionContext.setUserId("BATCHPROC");
                sessionContext.setUserLanguagePref("E");
                sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
                sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
                sessionContext.setipAddress(string.Empty);

                batchResponse = _iOnlineBatchProcessCommandService.executeMainframeBatchProcess(runDt, sessionContext);
            }
            catch (Exception e)
            {
                batchResponse.SuccessFlag = false;
            }
            return batchResponse;
        }

        /// <summary>
        /// Runs the gratis update for a run date and operation string with a new context; errors
        /// only clear SuccessFlag.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeGratisBatchUpdate(DateTime runDt, string operation)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                SessionContext sessionContext = new SessionContext();

                sessionContext.setUserId("BATCHPROC");
                sessionContext.setUserLanguagePref("E");
                sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
                sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
                sessionContext.setipAddress(string.Empty);
                batchResponse = _iOnlineBatchProcessCommandService.executeGratisBatchUpdate(sessionContext, runDt, operation);

            }
            catch (Exception e)
            {
                batchResponse.SuccessFlag = false;
            }
            return batchResponse;
        }

        #region executeUpdateExpiredFleetsVehicles

        /// <summary>
        /// Works out a fleet expiry period from the current date and the configured grace months,
        /// then updates expired fleets and vehicles for that period.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeUpdateExpiredFleetsVehicles()
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();

            Utility.Standard.Util.BatchLogger logger = new Utility.Standard.Util.BatchLogger("UpdateExpiredFleetsVehicles");
            logger.CommonProcess("Starting executeUpdateExpiredFleetsVehicles.");
            // Takes its context from Constants.UtilSettings.SessionContext; the setters below run
            // inside the try.
            SessionContext sessionContext = Constants.UtilSettings.SessionContext;

            try
            {
                sessionContext.setUserId("BATCHPROC");
                sessionContext.setUserLanguagePref("E");
                sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
                sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
                sessionContext.setipAddress(string.Empty);

                // Both values come from the current local date, so the period depends on when the
                // job runs.
                short flExpYear = (short)DateTime.Now.Year;
                short flExpMon = (short)DateTime.Now.Month;
                // Starts from the previous month: in March flExpMon becomes 2, and in January it
                // becomes 0.
                flExpMon--;

                int gracePeriod = 0;
                // A null or empty setting leaves the grace period at 0, which skips the
                // subtraction below.
                if (Constants.UtilSettings.GracePeriodMonth != null && Constants.UtilSettings.GracePeriodMonth != string.Empty)
                {
                    gracePeriod = StringUtil.ConvertToInt(Constants.UtilSettings.GracePeriodMonth);
                }

                if (gracePeriod != 0)
                {
                    // Moves the period back by the grace months: in March with a grace of 2,
                    // flExpMon goes from 2 to 0.
                    flExpMon = (short)(flExpMon - gracePeriod);
                }

                // Only zero or negative months need fixing; setYearMonth wraps them into the
                // previous year or years, so the March example becomes December of last year.
                if (flExpMon == 0 || flExpMon < 0)
                {
                    setYearMonth(ref flExpYear, ref flExpMon);
                }


                // This delegate takes the month before the year, the reverse of the local
                // declaration order.
                batchResponse = _iOnlineBatchProcessCommandService.updateExpiredFleetsVehiclesTimeStamp(sessionContext, flExpMon, flExpYear);

                // Records the year, month and grace period on the response so the logged summary
                // shows which period was processed.
                batchResponse.AddPara("FLEET EXPIRATION YEAR : ", flExpYear);
                batchResponse.AddPara("FLEET EXPIRATION MONTH : ", flExpMon);
                batchResponse.AddPara("GRACE PERIOD MONTH : ", gracePeriod);
                logger.CommonProcess(batchResponse.toString());
            }
            catch (Exception exp)
            {
                logger.CommonProcess("Exception in executeUpdateExpiredFleetsVehicles:");
                logger.CommonProcess("Exception Message :" + exp.Message);
                logger.CommonProcess("Exception StackTrace :" + exp.StackTrace);
                // The flag is set on the local response, but the rethrow means the caller never
                // receives it; the finally block still logs the exit line and flushes.
                batchResponse.SuccessFlag = false;
                throw exp;
            }
            finally
            {
                logger.CommonProcess("Exiting executeUpdateExpiredFleetsVehicles.");
                logger.DisplayLog();

            }

            return batchResponse;
        }
        #endregion
        /// <summary>
        /// Exports the latest staged rate fees with the context from
        /// Constants.UtilSettings.SessionContext; errors only clear SuccessFlag.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse ExportLatestStagRateFeesBatch()
        {
            SessionContext sessionContext = Constants.UtilSettings.SessionContext;
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);

            Utility.Standard.Vo.Enterprise.BatchResponse response = new Utility.Standard.Vo.Enterprise.BatchResponse();

            try
            {
                response = _iOnlineBatchProcessCommandService.executeExportLatestStagRateFess(sessionContext);

            }
            catch (Exception e)
            {
                // The exception is discarded without logging, and the flag on the pre-created
                // response reports the failure.
                response.SuccessFlag = false;
            }


            return response;
        }

        /// <summary>
        /// Runs the job for today with the context from Constants.UtilSettings.SessionContext,
        /// rethrowing errors.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse getDestinyBatch()
        {
            SessionContext sessionContext = Constants.UtilSettings.SessionContext;
            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            Utility.Standard.Vo.Enterprise.BatchResponse response = new Utility.Standard.Vo.Enterprise.BatchResponse();

            // Both dates are today at midnight (DateTime.Now.Date), so the delegate receives a
            // one-day range starting and ending on the same date.
            DateTime runDate = DateTime.Now.Date;
            DateTime runDate1 = DateTime.Now.Date;

            try
            {
                response = _iOnlineBatchProcessCommandService.executeDestinyBatchProcess(sessionContext, runDate, runDate1);
            }
            catch (Exception e)
            {
                throw e;
            }

            return response;
        }

        /// <summary>
        /// Runs the installment plan payment notice for today's date with the context from
        /// Constants.UtilSettings.SessionContext; errors are rethrown.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeInstallmentPlanPaymentNotice()
        {
            SessionContext sessionContext = Constants.UtilSettings.SessionContext;
            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            Utility.Standard.Vo.Enterprise.BatchResponse response = new Utility.Standard.Vo.Enterprise.BatchResponse();

            // The time of day is cut off, so runs at any hour on the same day pass the same date.
            DateTime runDate = DateTime.Now.Date;

            try
            {
                response = _iOnlineBatchProcessCommandService.executeInstallmentPlanPaymentNotice(sessionContext, runDate);
            }
            catch (Exception e)
            {
                throw e;
            }

            return response;
        }

        /// <summary>
        /// Produces the remanufactured plate file for a date range with the context from
        /// Constants.UtilSettings.SessionContext; errors are rethrown.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse generateFileForRemanufacturedPlate(DateTime fromDate, DateTime toDate)
        {
            SessionContext sessionContext = Constants.UtilSettings.SessionContext;
            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            Utility.Standard.Vo.Enterprise.BatchResponse response = new Utility.Standard.Vo.Enterprise.BatchResponse();

            try
            {
                response = _iOnlineBatchProcessCommandService.executeRemanufacturedplatesBatchProcess(sessionContext, fromDate, toDate);
            }
            catch (Exception e)
            {
                throw e;
            }

            return response;
        }

        /// <summary>
        /// Uses the same daily delegate as executeCviewDaily, but with DateTime.MinValue for both
        /// dates, so only the operation code and the fixed true flag vary between calls.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeSendFilesToMainframeBatch(string cviewoperationCode)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            try
            {
                SessionContext sessionContext = new SessionContext();
                sessionContext.setUserId("BATCHPROC");
                sessionContext.setUserLanguagePref("E");
                sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
                sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
                sessionContext.setipAddress(string.Empty);
                batchResponse = _iOnlineBatchProcessCommandService.executeCviewDaily(sessionContext, DateTime.MinValue, DateTime.MinValue, cviewoperationCode, true);
            }
            catch (Exception exp)
            {
                // Errors are discarded without logging; the flag is the only failure signal.
                batchResponse.SuccessFlag = false;
            }
            return batchResponse;
        }

        /// <summary>
        /// Runs the trailer notification job for a year, month and operation code with the context
        /// from Constants.UtilSettings.SessionContext; errors are rethrown.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeNotificationForPermenantTrialerBatchProcess(short Year, short Month, string OprationCode)
        {
            SessionContext sessionContext = Constants.UtilSettings.SessionContext;
            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(Constants.IrpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(Constants.IrpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress(string.Empty);
            Utility.Standard.Vo.Enterprise.BatchResponse response = new Utility.Standard.Vo.Enterprise.BatchResponse();

            try
            {
                response = _iOnlineBatchProcessCommandService.executeNotificationForPermenantTrialerBatchProcess(sessionContext, Year, Month, OprationCode);
            }
            catch (Exception e)
            {
                throw e;
            }

            return response;
        }

        /// <summary>
        /// Normalises a month of zero or less by adding 12 and taking one off the year, repeating
        /// until the month is positive; a positive month returns unchanged. Example: month 0 in
        /// year Y gives 12 in Y-1, and month -13 gives -1 in Y-1, then 11 in Y-2.
        /// </summary>
        public void setYearMonth(ref short year, ref short month)
        {
            if (!(month > 0))
            {
                month += 12;
                year -= 1;
                // The recursion stops as soon as the month is positive, so its depth is one call
                // for each 12 months that have to be added.
                setYearMonth(ref year, ref month);
            }
        }

        #endregion

        #region BatchRenewalServiceImpl

        /// <summary>
        /// Runs batch-mode renewal for a fleet expiry period only when the year is non-zero and at
        /// least one fleet matches that period; the result is null otherwise.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeBatchRenewal(string txtFileName, short fleetExpMonth, short fleetExpYear, AppErrors errors, SessionContext context)
        {

            Utility.Standard.Vo.Enterprise.BatchResponse resp = null;


            // A local alias for the injected renewal command service.
            IBatchRenewalCommandService svMain = _iBatchRenewalCommandService;


            try
            {
                // A year of 0 skips all work, and the method returns null.
                if (fleetExpYear != 0)
                {
                    // Passes -1 for the last two arguments; a null or empty result skips the
                    // renewal and leaves resp null.
                    FleetDto[] dtoList = _iFleetQueryService.getFleetsForRenewalNotice(fleetExpYear, fleetExpMonth, -1, -1);
                    if (dtoList != null && dtoList.Length != 0)
                    {
                        // Errors found during processing are added to the caller's AppErrors,
                        // which the caller can inspect after the method returns.
                        resp = svMain.processRenewalOnBatchMode(txtFileName, fleetExpMonth, fleetExpYear, errors, context);
                        if (Constants.AppUtil.extractErrors(errors) != null)
                        {
                            return resp;
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
            }
            // Also reached after any exception, since the catch above is empty; resp is then
            // either null or whatever was assigned before the failure.
            return resp;

        }
        #endregion

        #region BatchServiceImpl


        /// <summary>
        /// Bills the selected batch records one by one while a keep-alive task runs, counting
        /// successes and writing a per-account invoice table into the response's Info text.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse BatchBillingProcessThroughUI(string batchIdsString, SessionDocumentVo sessionDocumentVo, SessionContext context)
        {

            // batchIdsString is a comma-separated list of "id-value" pairs; for example,
            // "101-Y,102-N" becomes {101: "Y", 102: "N"}, and each value is later stored in the
            // record's RESTARTABLE field.
            string[] idArray = batchIdsString.Split(',');
            Dictionary<int, string> dictionary = new Dictionary<int, string>();
            List<Tuple<string, string, string, string, string, string, string>> detailForAccount = new List<Tuple<string, string, string, string, string, string, string>>();
            // The token and its source are both handed to KeepAliveIIS, and Cancel in the finally
            // block signals that task once the run ends; the task itself is never awaited.
            var cutl = new CancellationTokenSource();
            var cstoken = cutl.Token;
            Task keepAliveTask = Task.Factory.StartNew(() => _iBatchProcessesQueryService.KeepAliveIIS(DateTime.Now, Constants.BATCH_BILLING_ACTION, cstoken, cutl), cstoken);

            foreach (string array in idArray)
            {
                string[] requiredArray = array.Split('-');
                // A repeated id makes Dictionary.Add throw ArgumentException, a pair without '-'
                // throws IndexOutOfRangeException, and a non-numeric id throws FormatException;
                // all of these occur before the try block and propagate without logging.
                dictionary.Add(Convert.ToInt32(requiredArray[0]), requiredArray[1]);
            }

            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            // The flag starts true and is cleared only by an exception; records that merely return
            // errors leave it true.
            batchResponse.SuccessFlag = true;
            Utility.Standard.Util.BatchLogger logger2 = new Utility.Standard.Util.BatchLogger("BatchBilling");
            logger2.FilePrefix = "Billing_";
            mainLogger.info("Start Big Carrier Batch Billing Process.");
            logger2.CommonProcess("Start BatchBillingProcess.");
            batchResponse.Info.AppendLine("Entering in BatchBillingProcess");
            // The total is the number of distinct ids parsed, which is also the number of loop
            // passes below.
            batchResponse.TotalRecords = dictionary.Count;
            try
            {
                foreach (var item in dictionary)
                {
                    // A new errors collection for each record keeps one batch's errors from being
                    // counted against the next.
                    AppErrors errors = new AppErrors();

                    // The fetch is outside the inner try, so a failure here goes to the outer
                    // catch, stops the remaining records and is rethrown.
                    Utility.Standard.Dto.Enterprise.BatchDto dto = _iBatchQueryService.fetchBatchRecordByBatchID(item.Key);
                    try
                    {
                        // If the fetch returned null, this line throws inside the inner try; the
                        // catch then skips the account details because of its null check.
                        mainLogger.info("Start Batch Billing : For Account:" + dto.ACCOUNT_NBR + " Fleet No.:" + dto.FL_NBR.ToString("000") + " Fleet Expiration Year:" + dto.FL_EXP_CCYY + " Supplement No.:" + dto.SUP_NBR.ToString("000"));

                        dto.RESTARTABLE = item.Value;
                        // performBilling receives the shared response and the detail list by
                        // reference, so it can add rows that the finally block later prints.
                        errors = _iBatchCommandService.performBilling(dto, errors, batchResponse, ref detailForAccount, sessionDocumentVo, context);
                        // Example: three ids where one returns errors and one throws gives
                        // TotalRecords 3, SuccessRecords 1 and SuccessFlag false.
                        if (Constants.AppUtil.extractErrors(errors) != null)
                        {
                            logger2.CommonProcess(Constants.AppUtil.extractString(errors) + " for Client ID-" + dto.getAccountNbr() + " Fleet No-" + dto.getFltNbr().ToString("000") + " Fleet Exp Year-" + dto.getFltExpCcYy() + " Supp No-" + dto.getSuppNbr().ToString("000"));
                        }
                        else
                        {
                            batchResponse.SuccessRecords = batchResponse.SuccessRecords + 1;
                        }
                        mainLogger.info("End Batch Billing: For Account:" + dto.ACCOUNT_NBR + " Fleet No.:" + dto.FL_NBR.ToString("000") + " Fleet Expiration Year:" + dto.FL_EXP_CCYY + " Supplement No.:" + dto.SUP_NBR.ToString("000"));
                    }
                    catch (Exception exp)
                    {
                        // A failure in one record marks the whole run failed, but the loop
                        // continues with the next record.
                        batchResponse.SuccessFlag = false;
                        if (dto != null)
                        {
                            logger2.CommonProcess("Exception in BatchBilling, For Account:" + dto.ACCOUNT_NBR + " Fleet No.:" + dto.FL_NBR.ToString("000") + " Fleet Expiration Year:" + dto.FL_EXP_CCYY + " Supplement No.:" + dto.SUP_NBR.ToString("000"));
                        }
                        logger2.CommonProcess("Exception Message :" + exp.Message);
                        logger2.CommonProcess("Exception StackTrace :" + exp.StackTrace);
                        batchResponse.Info.AppendLine("Exception occured in BatchBilling: " + exp.Message);
                        // The exception is stored on the response as well as logged, so it reaches
                        // the caller along with the results of the other records.
                        batchResponse.InsertException(exp);
                        mainLogger.fatal("Exception while BatchBillingProcessThroughUI", exp);
                    }
                }
            }
            catch (Exception exp)
            {
                batchResponse.SuccessFlag = false;
                logger2.CommonProcess("Exception in BatchBillingProcess:");
                logger2.CommonProcess("Exception Message :" + exp.Message);
                logger2.CommonProcess("Exception StackTrace :" + exp.StackTrace);
                batchResponse.Info.AppendLine("Exception occured in BatchBilling: " + exp.Message);
                batchResponse.InsertException(exp);
                mainLogger.fatal("Exception occured in BatchBillingProcessThroughUI", exp);
                // Rethrown after logging; the finally block still appends the account table and
                // cancels the keep-alive task.
                throw exp;
            }
            finally
            {
                logger2.CommonProcess("Exiting BatchBillingProcess");
                // Runs on both paths, so the table lists whatever rows performBilling added before
                // any failure.
                addAccountDetailIntoLoggerFile(detailForAccount, batchResponse);
                batchResponse.Info.AppendLine("Exiting BatchBillingProcess");
                logger2.CommonProcess(batchResponse.toString());
                if (logger2 != null)
                    logger2.DisplayLog();
                // Cancels only after the log is flushed, so the keep-alive task keeps running for
                // the whole of the processing and logging.
                cutl.Cancel();
            }
            mainLogger.info("End Big Carrier Batch Billing Process.");
            return batchResponse;
        }

        /// <summary>
        /// Appends a fixed-width invoice table to the response's Info text: a 118-dash rule, a
        /// title centred in 109, another rule, seven column headers and underlines, one row per
        /// tuple, then a blank line.
        /// </summary>
        public void addAccountDetailIntoLoggerFile(List<Tuple<string, string, string, string, string, string, string>> detailForAccount, Utility.Standard.Vo.Enterprise.BatchResponse batchResponse)
        {
            StringBuilder sbr = new StringBuilder();
            int contentLenght = 118;
            // Append('-', 118) adds 118 dashes, and this builder is used only for this rule line.
            string line = sbr.Append('-', contentLenght).ToString();
            batchResponse.Info.AppendLine(string.Empty);
            batchResponse.Info.AppendLine(line);
            batchResponse.Info.AppendLine(StringUtil.center("Account Invoice Details", 109));
            batchResponse.Info.AppendLine(line);
            batchResponse.Info.AppendLine(StringUtil.center("ACCOUNT NO.", 14) + StringUtil.center("FLEET NO.", 12) + StringUtil.center("FL EXP YEAR", 14) + StringUtil.center("FL EXP MONTH", 15) + StringUtil.center("SUPPLEMENT NO.", 17) + StringUtil.center("Invoiced Report", 19) + StringUtil.center(Utility.Standard.Resources.AppResources.hdrTearReport, 12));
            batchResponse.Info.AppendLine(StringUtil.center("___________", 14) + StringUtil.center("_________", 12) + StringUtil.center("___________", 14) + StringUtil.center("____________", 15) + StringUtil.center("______________", 17) + StringUtil.center("________________", 19) + StringUtil.center("________________________________________", 19));
            foreach (var item in detailForAccount)
            {
                string fullLineString = string.Empty;
                // Each field goes through StringUtil.leftPad with widths 10, 7, 8, 7, 9, 15 and
                // 20, separated by blank pads; the month is zero-filled to two digits and the
                // supplement number to three, so "7" becomes "07" and "5" becomes "005".
                fullLineString = StringUtil.leftPad((item.Item1).ToString(), 10) + StringUtil.leftPad(string.Empty, 4) +
               StringUtil.leftPad((item.Item2).ToString(), 7) + StringUtil.leftPad(string.Empty, 4) +
               StringUtil.leftPad((item.Item3).ToString(), 8) + StringUtil.leftPad(string.Empty, 6) +
               StringUtil.leftPad((item.Item4).ToString().PadLeft(2, '0'), 7) + StringUtil.leftPad(string.Empty, 8) +
               StringUtil.leftPad((item.Item5).ToString().PadLeft(3, '0'), 9) + StringUtil.leftPad(string.Empty, 4) +
               StringUtil.leftPad((item.Item6).ToString(), 15) + StringUtil.leftPad(string.Empty, 8) +
               StringUtil.leftPad((item.Item7).ToString(), 20) + StringUtil.leftPad(string.Empty, 19);

                batchResponse.Info.AppendLine(fullLineString);
            }
            batchResponse.Info.AppendLine(string.Empty);
        }

        /// <summary>
        /// Its single object parameter matches the WaitCallback and ParameterizedThreadStart shape;
        /// it expects an object array whose first element is an ArrayList holding the id string at
        /// index 1 and the context at index 2.
        /// </summary>
        public void BatchBillingProcessThroughUIAsync(object obj)
        {
            ArrayList array = (ArrayList)((object[])obj)[0];
            string batchIdsString = (string)array[1];
            SessionContext context = (SessionContext)array[2];
            // The document argument is null on this path, and the returned response is discarded;
            // any exception goes to whatever invoked this method.
            BatchBillingProcessThroughUI(batchIdsString, null, context);
        }

        /// <summary>
        /// The credential variant uses a different layout: the ArrayList holds the context at index
        /// 0, the id string at index 1 and the user id at index 2.
        /// </summary>
        public void BatchCrednetialProcessThroughUIAsync(object obj)
        {
            ArrayList array = (ArrayList)((object[])obj)[0];
            SessionContext context = (SessionContext)array[0];
            string batchIdsString = (string)array[1];
            string userID = (string)array[2];
            BatchCrednetialProcessThroughUI(batchIdsString, userID, context);
        }

        /// <summary>
        /// Assigns credentials for each selected batch record under a keep-alive task, using the
        /// same "id-value" parsing and error handling as the billing loop and printing a credential
        /// table at the end.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse BatchCrednetialProcessThroughUI(string batchIdsString, string userId, SessionContext context)
        {
            string[] idArray = batchIdsString.Split(',');
            Dictionary<int, string> dictionary = new Dictionary<int, string>();
            var cutl = new CancellationTokenSource();
            var cstoken = cutl.Token;
            Task keepAliveTask = Task.Factory.StartNew(() => _iBatchProcessesQueryService.KeepAliveIIS(DateTime.Now, Constants.BATCH_CREDENTIAL_ACTION, cstoken, cutl), cstoken);
            // Each row holds six fields plus a nested five-field tuple, which the table method
            // prints as the last five columns.
            List<Tuple<string, string, string, string, string, string, Tuple<string, string, string, string, string>>> detailForAccount = new List<Tuple<string, string, string, string, string, string, Tuple<string, string, string, string, string>>>();
            foreach (string array in idArray)
            {
                string[] requiredArray = array.Split('-');
                // Parsing errors such as duplicate ids, pairs without '-' or non-numeric ids are
                // thrown here, before the try block, exactly as in the billing loop.
                dictionary.Add(Convert.ToInt32(requiredArray[0]), requiredArray[1]);
            }

            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            batchResponse.SuccessFlag = true;
            Utility.Standard.Util.BatchLogger logger2 = new Utility.Standard.Util.BatchLogger("BatchCredential");
            logger2.FilePrefix = "Credential_";
            // Declared outside the loop but replaced with a new collection for every record.
            AppErrors errors = null;
            mainLogger.info("Start Big Carrier Batch Credential Process.");
            logger2.CommonProcess("Start BatchCredentialProcess.");
            batchResponse.Info.AppendLine("Entering in BatchCredentialProcess");
            logger2.CommonProcess("Executing BatchServiceImpl.getPendingBatchJob()");
            batchResponse.TotalRecords = dictionary.Count;
            try
            {
                foreach (var item in dictionary)
                {
                    // Fetched outside the inner try, so a fetch failure ends the loop through the
                    // outer catch and is rethrown.
                    Utility.Standard.Dto.Enterprise.BatchDto dto = _iBatchQueryService.fetchBatchRecordByBatchID(item.Key);
                    try
                    {
                        errors = new AppErrors();
                        mainLogger.info("Start BatchCredential : For Account:" + dto.ACCOUNT_NBR + " Fleet No.:" + dto.FL_NBR.ToString("000") + " Fleet Expiration Year:" + dto.FL_EXP_CCYY + " Fleet Expiration Month:" + dto.FL_EXP_MM.ToString("00") + " Supplement No.:" + dto.SUP_NBR.ToString("000"));

                        dto.RESTARTABLE = item.Value;
                        // The query service fills the shared response and the detail list; this
                        // loop does not change SuccessRecords itself.
                        errors = _iBatchQueryService.performCredential(dto, errors, batchResponse, ref detailForAccount);
                        // Unlike billing, plain messages as well as errors cause a log line.
                        if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
                        {
                            string str = Constants.AppUtil.extractString(errors);
                            // Strips the <li> and </li> markup from the extracted text before it
                            // is written to the plain-text log.
                            str = str.Replace("<li>", string.Empty).Replace("</li><li>", "\n").Replace("</li>", string.Empty);
                            logger2.CommonProcess(str + " for Client ID-" + dto.getAccountNbr() + " Fleet No-" + dto.getFltNbr().ToString("000") + " Fleet Exp Year-" + dto.getFltExpCcYy() + " Supp No-" + dto.getSuppNbr().ToString("000"));
                        }
                        mainLogger.info("End BatchCredential : For Account:" + dto.ACCOUNT_NBR + " Fleet No.:" + dto.FL_NBR.ToString("000") + " Fleet Expiration Year:" + dto.FL_EXP_CCYY + " Fleet Expiration Month:" + dto.FL_EXP_MM.ToString("00") + " Supplement No.:" + dto.SUP_NBR.ToString("000"));

                    }
                    catch (Exception exp)
                    {
                        // One failed record marks the run failed, and the loop continues with the
                        // next record.
                        batchResponse.SuccessFlag = false;
                        if (dto != null)
                        {
                            logger2.CommonProcess("Exception in BatchCredential, For Account:" + dto.ACCOUNT_NBR + " Fleet No.:" + dto.FL_NBR.ToString("000") + " Fleet Expiration Year:" + dto.FL_EXP_CCYY + " Fleet Expiration Month:" + dto.FL_EXP_MM.ToString("00") + " Supplement No.:" + dto.SUP_NBR.ToString("000"));
                        }
                        logger2.CommonProcess("Exception Message :" + exp.Message);
                        logger2.CommonProcess("Exception StackTrace :" + exp.StackTrace);
                        batchResponse.Info.AppendLine("Exception occured in BatchCredential: " + exp.Message);
                        batchResponse.InsertException(exp);
                        mainLogger.fatal("Exception while BatchCrednetialProcessThroughUI", exp);
                    }
                }
            }
            catch (Exception exp)
            {
                batchResponse.SuccessFlag = false;
                logger2.CommonProcess("Exception in BatchCredential:");
                logger2.CommonProcess("Exception Message :" + exp.Message);
                logger2.CommonProcess("Exception StackTrace :" + exp.StackTrace);
                batchResponse.Info.AppendLine("Exception occured in BatchCredential: " + exp.Message);
                batchResponse.InsertException(exp);
                mainLogger.fatal("Exception occured in BatchCrednetialProcessThroughUI", exp);
                // Rethrown after logging; the finally block still prints the totals and the table
                // and cancels the keep-alive task.
                throw exp;
            }
            finally
            {
                // The totals come from the response after the loop, including any counts that
                // performCredential wrote into it.
                logger2.CommonProcess("Total Records : " + batchResponse.TotalRecords.ToString());
                logger2.CommonProcess("Success Records : " + batchResponse.SuccessRecords.ToString());

                logger2.CommonProcess("Exiting BatchCredentialProcess webmethod.");
                logger2.CommonProcess("Exiting BatchCredential");
                addCredentialAccountDetailIntoLoggerFile(detailForAccount, batchResponse);
                batchResponse.Info.AppendLine("Exiting BatchCredential");
                logger2.CommonProcess(batchResponse.toString());

                if (logger2 != null)
                    logger2.DisplayLog();
                // Signals the keep-alive task through its cancellation source once logging is
                // complete.
                cutl.Cancel();
            }
            mainLogger.info("End Big Carrier Batch Credential Process.");
            return batchResponse;
        }

        /// <summary>
        /// Appends an eleven-column credential table to the response's Info text in the same frame
        /// as the invoice table: 118-dash rules, a title centred in 109, headers and underlines,
        /// one row per tuple and a blank line.
        /// </summary>
        public void addCredentialAccountDetailIntoLoggerFile(List<Tuple<string, string, string, string, string, string, Tuple<string, string, string, string, string>>> detailForAccount, Utility.Standard.Vo.Enterprise.BatchResponse batchResponse)
        {
            StringBuilder sbr = new StringBuilder();
            int contentLenght = 118;
            string line = sbr.Append('-', contentLenght).ToString();
            batchResponse.Info.AppendLine(string.Empty);
            batchResponse.Info.AppendLine(line);
            batchResponse.Info.AppendLine(StringUtil.center("Account Credential Details", 109));
            batchResponse.Info.AppendLine(line);
            batchResponse.Info.AppendLine(StringUtil.center("ACCOUNT NO.", 14) + StringUtil.center("FLEET NO.", 12) + StringUtil.center("FL EXP YEAR", 14) + StringUtil.center("FL EXP MONTH", 15) + StringUtil.center("SUPPLEMENT NO.", 17) + StringUtil.center("ASSIGN SUCCESFULLY", 21) + StringUtil.center("TOTAL REQ.", 13) + StringUtil.center("SUCCESS REQ.", 15) + StringUtil.center("FAILED REQ.", 14) + StringUtil.center("NO. OF POWER UNITS", 22) + StringUtil.center("NO. OF TRAILERS", 18));
            batchResponse.Info.AppendLine(StringUtil.center("___________", 14) + StringUtil.center("_________", 12) + StringUtil.center("___________", 14) + StringUtil.center("____________", 15) + StringUtil.center("______________", 17) + StringUtil.center("__________________", 21) + StringUtil.center("__________", 13) + StringUtil.center("____________", 15) + StringUtil.center("___________", 14) + StringUtil.center("___________________", 22) + StringUtil.center("_______________", 18));
            foreach (var item in detailForAccount)
            {
                string fullLineString = string.Empty;
                // Fields are padded with StringUtil.leftPad to fixed widths with blank spacers;
                // the last five come from the nested tuple, and no zero-filling is applied, so a
                // month of "7" prints as "7".
                fullLineString = StringUtil.leftPad((item.Item1).ToString(), 10) + StringUtil.leftPad(string.Empty, 4) +
               StringUtil.leftPad((item.Item2).ToString(), 7) + StringUtil.leftPad(string.Empty, 4) +
               StringUtil.leftPad((item.Item3).ToString(), 8) + StringUtil.leftPad(string.Empty, 6) +
               StringUtil.leftPad((item.Item4).ToString(), 7) + StringUtil.leftPad(string.Empty, 8) +
               StringUtil.leftPad((item.Item5).ToString(), 9) + StringUtil.leftPad(string.Empty, 4) +
               StringUtil.leftPad((item.Item6).ToString(), 14) + StringUtil.leftPad(string.Empty, 11) +
               StringUtil.leftPad((item.Item7.Item1).ToString(), 6) + StringUtil.leftPad(string.Empty, 11) +
               StringUtil.leftPad((item.Item7.Item2).ToString(), 6) + StringUtil.leftPad(string.Empty, 11) +
               StringUtil.leftPad((item.Item7.Item3).ToString(), 5) + StringUtil.leftPad(string.Empty, 4) +
               StringUtil.leftPad((item.Item7.Item4).ToString(), 10) + StringUtil.leftPad(string.Empty, 11) +
               StringUtil.leftPad((item.Item7.Item5).ToString(), 11) + StringUtil.leftPad(string.Empty, 9);

                batchResponse.Info.AppendLine(fullLineString);
            }
            batchResponse.Info.AppendLine(string.Empty);
        }

        #endregion

    }
}
