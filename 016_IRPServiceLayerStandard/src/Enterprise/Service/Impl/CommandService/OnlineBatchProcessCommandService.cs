/*
 * Runs online batch jobs and records each run through the batch-process tables. Each job opens a
 * run with batchProcessStartTask, writes progress and error rows through insertBatchProcessDetail,
 * and closes the run with batchProcessEndTask, passing the run's BatchId and a success flag. Error
 * text stored in those rows is cut to 190 characters. Batch billing loops over pending jobs and
 * hands each to the batch command service, which also fills a list of account tuples;
 * addAccountDetailIntoLoggerFile later formats that list into the response's Info text. During
 * billing a background keep-alive loop pings a URL until the billing method cancels its token in
 * the finally block.
 */
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.Service.ICommand;
using GenOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.Transmittal.Util;
using IRPUICOutbound.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using Ionic.Zip;
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

using IEntCustomerQueryService = IRPUICOutbound.Standard.Service.IQuery.IEntCustomerQueryService;
using IIFTAQueryServices = IRPUICOutbound.Standard.Service.IQuery.IIFTAQueryServices;
namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public partial class OnlineBatchProcessCommandService : IOnlineBatchProcessCommandService
    {
        /// <summary>
        /// Unlike the other dependencies this field is not readonly; in the shown code the
        /// constructor is the only place that sets it.
        /// </summary>
        private IUnityContainer _iUnityContainer;

        /// <summary>
        /// The null initializer is always replaced by the constructor argument, so after
        /// construction the field holds whatever was injected.
        /// </summary>
        private readonly OnlineBatchProcessDao _onlineBatchProcessDao = null;


        private readonly FleetDao _fleetDao;
        private readonly FleetVehicleDao _fleetVehicleDao;
        private readonly McsWorkQueueDao _mcsWorkQueueDao;
        private readonly McsWorkQueueReasonsDao _mcsWorkQueueReasonsDao;
        private readonly MileageDao _mileageDao;
        private readonly RegistrantDao _registrantDao;
        private readonly Remitted _remitted;
        /// <summary>
        /// Two audit interfaces share the name IAuditCommandService, so both fields spell out their
        /// namespaces. This one is the GenServiceLayer variant, and _IIRPAuditCommandService below
        /// is the ErrorCorrection variant.
        /// </summary>
        private readonly GenServiceLayer.Standard.Service.ICommand.IAuditCommandService _iAuditCommandService;
        /// <summary>
        /// The type is fully qualified, which keeps the field's type explicit next to the many
        /// imported namespaces.
        /// </summary>
        private readonly IRPServiceLayer.Standard.Transmittal.Util.Transmittal _transmittal;
        private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditCommandService _IIRPAuditCommandService;
        private readonly VehicleDao _vehicleDao;
        private readonly WeightGroupDao _weightGroupDao;
        private readonly WeightGroupSelectionDao _weightGroupSelectionDao;
        private readonly IPaymentQueryService _iPaymentQueryService;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IEstimatedMileageCommandService _iEstimatedMileageCommandService;
        private readonly ISuspensionCommandService _iSuspensionCommandService;
        private readonly IMainframeQueryService _iMainframeQueryService;
        private readonly IIRPPrismCensusCommandService _iIRPPrismCensusCommandService;
        private readonly IIRPPrismCensusQueryService _iIRPPrismCensusQueryService;
        private readonly IBatchCommandService _iBatchCommandService;
        private readonly IIRPPaymentPlanQueryService _iIRPPaymentPlanQueryService;
        private readonly IIFTAMileageCommandService _iIFTAMileageCommandService;
        private readonly IClearingHouseQueryService _iClearingHouseQueryService;
        private readonly ICviewDailyCommandService _iCviewDailyCommandService;
        private readonly ICviewBaselineCommandService _iCviewBaselineCommandService;
        private readonly ICountyMonthlyDistCommandService _iCountyMonthlyDistCommandService;
        private readonly IDestinyCommandService _iDestinyCommandService;
        private readonly IRemanufacturedPlateCommandService _iRemanufacturedPlateCommandService;
        private readonly IFleetCommandService _iFleetCommandService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly IRefundTransCommandService _iRefundTransCommandService;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly IIFTAQueryServices _iIFTAQueryServices;
        private readonly CodeTableDao _codeTableDao;
        private readonly BatchDao _batchDao;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly ICorrespondenceCommandService _iCorrespondenceCommandService;
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;
        private readonly IAppUtil appUtil;
        private readonly IIrpSettings irpSettings;
        private readonly IBatchMailingCommandService _BatchMailingCommandService;
        private readonly IBatchProcessUtiltiyCommandService _iBatchProcessUtiltiyCommandService;

        private readonly EstimatedMileageDao _estimatedMileageDao = null;

        private readonly IRMSAgentCommandService _rmsAgentCommandService;
        private readonly IConfigManager _configManager;

        /// <summary>
        /// Each argument is copied into the matching field with no null checks. A null dependency
        /// therefore fails only when a method first uses it, not at construction.
        /// </summary>
        public OnlineBatchProcessCommandService(FleetDao fleetDao,
                                                OnlineBatchProcessDao onlineBatchProcessDao,
                                                EstimatedMileageDao estimatedMileageDao,
                                                FleetVehicleDao fleetVehicleDao,
                                                McsWorkQueueDao mcsWorkQueueDao,
                                                McsWorkQueueReasonsDao mcsWorkQueueReasonsDao,
                                                MileageDao mileageDao,
                                                RegistrantDao registrantDao,
                                                VehicleDao vehicleDao,
                                                WeightGroupDao weightGroupDao,
                                                Remitted remitted,
                                                IRPServiceLayer.Standard.Transmittal.Util.Transmittal transmittal,
                                                WeightGroupSelectionDao weightGroupSelectionDao,
                                                IPaymentQueryService iPaymentQueryService,
                                                IWeightGroupQueryService iWeightGroupQueryService,
                                                IVehicleQueryService iVehicleQueryService,
                                                IEstimatedMileageCommandService iEstimatedMileageCommandService,
                                                ISuspensionCommandService iSuspensionCommandService,
                                                IMainframeQueryService iMainframeQueryService,
                                                IIRPPrismCensusCommandService iIRPPrismCensusCommandService,
                                                IIRPPrismCensusQueryService iIRPPrismCensusQueryService,
                                                IBatchCommandService iBatchCommandService,
                                                IIRPPaymentPlanQueryService iIRPPaymentPlanQueryService,
                                                IIFTAMileageCommandService iIFTAMileageCommandService,
                                                IClearingHouseQueryService iClearingHouseQueryService,
                                                ICviewDailyCommandService iCviewDailyCommandService,
                                                ICviewBaselineCommandService iCviewBaselineCommandService,
                                                ICountyMonthlyDistCommandService iCountyMonthlyDistCommandService,
                                                IDestinyCommandService iDestinyCommandService,
                                                IRemanufacturedPlateCommandService iRemanufacturedPlateCommandService,
                                                IFleetCommandService iFleetCommandService,
                                                IFleetQueryService iFleetQueryService,
                                                IUnityContainer iUnityContainer,
                                                ICustomerQueryService iCustomerQueryService,
                                                IRefundTransCommandService iRefundTransCommandService,
                                                IAccountQueryService iAccountQueryService,
                                                IEntCustomerQueryService iEntCustomerQueryService,
                                                IIFTAQueryServices iIFTAQueryServices,
                                                CodeTableDao codeTableDao,
                                                BatchDao batchDao,
                                                GenServiceLayer.Standard.Service.ICommand.IAuditCommandService iAuditCommandService,
                                                IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditCommandService IIRPAuditCommandService,
                                                ICorrespondenceCommandService iCorrespondenceCommandService,
                                                IBatchProcessUtiltiyCommandService iBatchProcessUtiltiyCommandService,
                                                ICodeTableQueryService iCodeTableQueryService,
                                                IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice,
                                                IAppUtil appUtil,
                                                IIrpSettings irpSettings,
                                                IBatchMailingCommandService batchMailingCommandService,
                                                IRMSAgentCommandService rmsAgentCommandService,
                                                IConfigManager configManager)

        {
            _iAuditCommandService = iAuditCommandService;
            _iCorrespondenceCommandService = iCorrespondenceCommandService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iBatchProcessUtiltiyCommandService = iBatchProcessUtiltiyCommandService;
            _batchDao = batchDao;
            _weightGroupDao = weightGroupDao;
            _iUnityContainer = iUnityContainer;
            _codeTableDao = codeTableDao;
            _iIFTAQueryServices = iIFTAQueryServices;
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iRefundTransCommandService = iRefundTransCommandService;
            _iAccountQueryService = iAccountQueryService;
            _iCustomerQueryService = iCustomerQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iFleetCommandService = iFleetCommandService;
            _iRemanufacturedPlateCommandService = iRemanufacturedPlateCommandService;
            _iDestinyCommandService = iDestinyCommandService;
            _iCountyMonthlyDistCommandService = iCountyMonthlyDistCommandService;
            _iCviewBaselineCommandService = iCviewBaselineCommandService;
            _iCviewDailyCommandService = iCviewDailyCommandService;
            _iClearingHouseQueryService = iClearingHouseQueryService;
            _iIFTAMileageCommandService = iIFTAMileageCommandService;
            _iIRPPaymentPlanQueryService = iIRPPaymentPlanQueryService;
            _iBatchCommandService = iBatchCommandService;
            _iSuspensionCommandService = iSuspensionCommandService;
            _iPaymentQueryService = iPaymentQueryService;
            _iWeightGroupQueryService = iWeightGroupQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iEstimatedMileageCommandService = iEstimatedMileageCommandService;
            _iMainframeQueryService = iMainframeQueryService;
            _iIRPPrismCensusCommandService = iIRPPrismCensusCommandService;
            _iIRPPrismCensusQueryService = iIRPPrismCensusQueryService;
            _iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
            this.appUtil = appUtil;
            this.irpSettings = irpSettings;
            _BatchMailingCommandService = batchMailingCommandService;
            _mileageDao = mileageDao;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _fleetDao = fleetDao;
            _registrantDao = registrantDao;
            _onlineBatchProcessDao = onlineBatchProcessDao;
            _vehicleDao = vehicleDao;
            _estimatedMileageDao = estimatedMileageDao;
            _fleetVehicleDao = fleetVehicleDao;
            _mcsWorkQueueDao = mcsWorkQueueDao;
            _mcsWorkQueueReasonsDao = mcsWorkQueueReasonsDao;
            _remitted = remitted;
            _transmittal = transmittal;
            _IIRPAuditCommandService = IIRPAuditCommandService;
            _rmsAgentCommandService = rmsAgentCommandService;
            _configManager = configManager;
        }


        /// <summary>
        ///not applicable for source code as source has file extension .trl or .int
        /// </summary>
        public bool executeBatchRenewal(string txtFileName, short fleetExpMonth, short fleetExpYear)
        {
            return true;
        }

        public BatchResponse executeBatchRenewalNPrntTxtFile(string accountNbr, short flExpYear, short flExpMonth)
        {

            BatchResponse batchResponsedup = null;
            return batchResponsedup;
        }

        /// <summary>
        /// executeBatchBilling method runs the billing for every pending batch job marked for billing
        /// and appends the account invoice details to the batch response.
        /// </summary>
        /// <returns></returns>
        public BatchResponse executeBatchBilling(SessionContext context, SessionDocumentVo sessionDocumentVo)
        {
            string userId = context.getUserId();
            AppErrors appErrorsTmp = null;
            OnlineBatchProcessDto processDto = null;
            
            // One response object gathers the Info text, the TotalRecords and SuccessRecords
            // counters and the final SuccessFlag for the whole run. The caller receives it even
            // when the run fails.
            BatchResponse returnStatusFlag = new BatchResponse();

            bool flag = false;

            //Token variable declared below this will use to stop threads
            var cancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = cancellationTokenSource.Token;
            // The token passed to StartNew only stops the task from starting if it is already
            // cancelled. After that, KeepAliveIIS checks the token itself, and the finally block
            // below ends the loop by calling Cancel.
            Task.Factory.StartNew(() => KeepAliveIIS(System.DateTime.Now, "BBP", cancellationToken, cancellationTokenSource), cancellationToken);

            returnStatusFlag.Info.AppendLine("Entering in executeBatchBilling().");

            // Seven string columns per invoiced account: account number, fleet number, expiration
            // year, expiration month, supplement number, invoiced report and TA report, in the
            // order of the report header. performBilling adds the entries through the ref
            // parameter.
            List<Tuple<string, string, string, string, string, string, string>> detailForAccount = new List<Tuple<string, string, string, string, string, string, string>>();
            // This call sits outside the try, and the finally block reads processDto.BatchId, so
            // it must return a non-null dto.
            processDto = batchProcessStartTask(context, "BBP", "", "");
           
            try
            {
                returnStatusFlag.Info.AppendLine("Start - executeBatchBilling.");
                // An empty array takes the "No Records Found" branch. Any exception from this
                // point on, including one from a null batch action indicator, falls to the outer
                // catch and ends the whole run.
                Utility.Standard.Dto.Enterprise.BatchDto[] batches = _batchDao.getPendingBatchJob();
                if (batches.Length != 0)
                {
                    for (int j = 0; j < batches.Length; j++)
                    {
                        // A fresh error collection is made for each job, so errors from one job
                        // are never counted against the next.
                        appErrorsTmp = new AppErrors();
                        Utility.Standard.Dto.Enterprise.BatchDto dto = batches[j];
                        // Only jobs whose action indicator is "BB", compared without regard to
                        // case, are billed. Jobs with other indicators are skipped and not
                        // counted.
                        if (dto.getBatchActionInd().ToUpper().ToString() == "BB")
                        {

                            // TotalRecords counts billing jobs only, so it can be smaller than
                            // batches.Length.
                            returnStatusFlag.TotalRecords++;
                            applogger.info("Start Batch Billing : For Account:" + dto.ACCOUNT_NBR + " Fleet No.:" + dto.FL_NBR.ToString("000") + " Fleet Expiration Year:" + dto.FL_EXP_CCYY + " Supplement No.:" + dto.SUP_NBR.ToString("000"));

                            // The job is written to the detail table before billing starts, so a
                            // job that fails still leaves a row naming it.
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, dto.ToString());

                            try
                            {
                                // performBilling fills the error collection, the response and the
                                // account list, and returns the collection. If it throws, the
                                // assignment is skipped and appErrorsTmp keeps the object created
                                // above, so the check below decides the job's outcome from
                                // whatever performBilling had added to it.
                                appErrorsTmp = _iBatchCommandService.performBilling(dto, appErrorsTmp, returnStatusFlag, ref detailForAccount,sessionDocumentVo,context);
                            }
                            catch (Exception ex)
                            {

                            }
                            // A non-null result from extractErrors marks the job as failed. The
                            // message goes to the response text and to the detail table, and
                            // SuccessRecords is not increased.
                            if (appUtil.extractErrors(appErrorsTmp) != null)
                            {
                                returnStatusFlag.Info.AppendLine(appUtil.extractString(appErrorsTmp) + " for Cust No-" + dto.getAccountNbr() + " Fleet No-" + dto.getFltNbr().ToString("000") + " Fleet Exp Year-" + dto.getFltExpCcYy() + " Supp No-" + dto.getSuppNbr().ToString("000"));

                              string result = appUtil.extractString(appErrorsTmp) + " for Client ID-" + dto.getAccountNbr() + " Fleet No-" + dto.getFltNbr().ToString("000") + " Fleet Exp Year-" + dto.getFltExpCcYy() + " Supp No-" + dto.getSuppNbr().ToString("000");
                              // The cap covers the whole stored string, including the suffix. For
                              // example, a 230-character message is cut to its first 190
                              // characters and the rest is dropped.
                              result = result.Length > 190 ? result.Substring(0, 190) : result;
                                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, result);
                            }
                            else
                            {
                                // When no errors are extracted, the job counts as a success.
                                // Comparing SuccessRecords with TotalRecords shows how many
                                // billing jobs failed.
                                returnStatusFlag.SuccessRecords++;
                            }
                        }
                    }
                }
                else
                {
                    returnStatusFlag.Info.AppendLine("No Records Found");
                }
                // This row is written after the loop whether or not individual jobs failed. So
                // SuccessFlag true means the loop finished without an uncaught exception, not that
                // every job billed cleanly.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "Total records :" + returnStatusFlag.TotalRecords);
                flag = true;
                returnStatusFlag.SuccessFlag = flag;
            }

            catch (Exception ex)
            {
                // The 190-character cut applies to the message alone; the "Error :" prefix is
                // added on top of it.
                if (ex.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "Error :" + ex.Message);
                }
                flag = false;
                returnStatusFlag.SuccessFlag = flag;
                returnStatusFlag.Info.AppendLine("Exception occured in BatchBilling: " + ex.Message);
            }


            finally
            {
                // The finally steps run in a fixed order: a closing detail row, the end task with
                // the flag, the account report, and then cancellation of the keep-alive loop. They
                // run on success and on failure alike.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "Exiting executeCheckMisMatchTitle()");
                returnStatusFlag.Info.AppendLine("Exiting from BatchBilling().");
                batchProcessEndTask(context, flag, "BBP", processDto.BatchId);
                // The report is built from whatever tuples were collected before the run ended, so
                // a failed run shows the accounts invoiced up to that point.
                addAccountDetailIntoLoggerFile(detailForAccount, returnStatusFlag);
                // The keep-alive loop sees this cancellation only after its next sleep and
                // successful ping, and then disposes the token source itself.
                cancellationTokenSource.Cancel();
            }
            return returnStatusFlag;
        }

        /// <summary>
        /// This function is used to log account detail report
        /// </summary>
        /// <param></param>
        /// <returns></returns>
        public void addAccountDetailIntoLoggerFile(List<Tuple<string, string, string, string, string, string, string>> detailForAccount, BatchResponse batchResponse)
        {
            StringBuilder strHeaderLine = new StringBuilder();
            // The separator line is 118 dashes, wider than the centred title and header so it
            // frames both.
            int j = 118;
            var lineString = strHeaderLine.Append('-', j).ToString();
            batchResponse.Info.AppendLine(String.Empty);
            batchResponse.Info.AppendLine(lineString);
            // The title is centred in a 109-character field.
            batchResponse.Info.AppendLine(StringUtil.center("Account Invoice Details", 109));
            batchResponse.Info.AppendLine(lineString);
            // The header centres each column label in a width of 14, 12, 14, 15, 17, 19 and 12
            // characters, a total of 103. The underline row below uses the same widths so each
            // line of underscores sits under its label.
            batchResponse.Info.AppendLine(StringUtil.center("ACCOUNT NO.", 14) + StringUtil.center("FLEET NO.", 12) + StringUtil.center("FL EXP YEAR", 14) + StringUtil.center("FL EXP MONTH", 15) + StringUtil.center("SUPPLEMENT NO.", 17) + StringUtil.center("Invoiced Report", 19) + StringUtil.center("TA Report", 12));
            batchResponse.Info.AppendLine(StringUtil.center("___________", 14) + StringUtil.center("_________", 12) + StringUtil.center("___________", 14) + StringUtil.center("____________", 15) + StringUtil.center("______________", 17) + StringUtil.center("________________", 19) + StringUtil.center("___________", 12));
            // An empty list leaves only the title, the header and the surrounding blank lines in
            // the Info text.
            foreach (Tuple<string, string, string, string, string, string, string> accountDetail in detailForAccount)
            {
                string columnValue = string.Empty;
                // Each row pads values and spacer gaps to widths of 10, 4, 7, 4, 8, 6, 7, 8, 9, 4,
                // 15, 8, 7 and 4, which adds up to 101 characters. Items are read in tuple order,
                // Item1 through Item7. A null item throws at ToString and stops the report.
                columnValue = StringUtil.leftPad(accountDetail.Item1.ToString(), 10) + StringUtil.leftPad(string.Empty, 4) + StringUtil.leftPad(accountDetail.Item2.ToString(), 7) + StringUtil.leftPad(string.Empty, 4) + StringUtil.leftPad(accountDetail.Item3.ToString(), 8) + StringUtil.leftPad(string.Empty, 6) + StringUtil.leftPad(accountDetail.Item4.ToString(), 7) + StringUtil.leftPad(string.Empty, 8) + StringUtil.leftPad(accountDetail.Item5.ToString(), 9) + StringUtil.leftPad(string.Empty, 4) + StringUtil.leftPad(accountDetail.Item6.ToString(), 15) + StringUtil.leftPad(string.Empty, 8) + StringUtil.leftPad(accountDetail.Item7.ToString(), 7) + StringUtil.leftPad(string.Empty, 4);
                batchResponse.Info.AppendLine(columnValue);
            }
            batchResponse.Info.AppendLine(String.Empty);
        }

        /// <summary>
        /// Repeatedly waits for the interval, sends a GET to urlForActivateIIS and logs the start
        /// time and process code. It stops after cancellation is seen or on the first exception.
        /// The method is static, so TimeInMilisecond, urlForActivateIIS and applogger are static
        /// members of the class.
        /// </summary>
        private static void KeepAliveIIS(DateTime StartDateTime, string ProcessCode, CancellationToken cancellationToken, CancellationTokenSource cancellationTokenSource)
        {
            while (true)
            {
                // The interval is read again on every pass, so each wait uses the current value of
                // TimeInMilisecond.
                TimeSpan KeepAliveInterval = TimeSpan.FromMilliseconds(TimeInMilisecond);
                Thread.Sleep(KeepAliveInterval);
                // Each pass creates a new client and disposes it in the finally block, so no
                // client outlives a single ping.
                var httpClient = new HttpClient();
                try
                {
                    // The request is awaited, so a failed request reaches this catch.
                    httpClient.GetAsync(urlForActivateIIS).GetAwaiter().GetResult().Dispose();
                    applogger.info("IIS - Pinged successfully on url: " + urlForActivateIIS + ", Process Start DateTime: " + StartDateTime.ToString() + ", Process Code: " + ProcessCode);
                    // Cancellation is checked only after a successful ping. After Cancel, the loop
                    // still sleeps once and pings once more before it stops.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        // The loop disposes the token source it was handed. The caller only calls
                        // Cancel and never disposes it.
                        cancellationTokenSource.Dispose();
                        break;
                    }
                }
                catch (System.Exception Ex)
                {
                    // A single failed ping, such as an error status or an unreachable host, ends
                    // the keep-alive for the rest of the job. The loop does not retry.
                    applogger.info("2 Exception in thread while pinging on url: " + urlForActivateIIS + ", Process Start DateTime: " + StartDateTime.ToString() + ", Process Code: " + ProcessCode + "; Exception: " + Ex.Message);
                    break;
                }
                finally
                {
                    httpClient.Dispose();
                }
            }
        }

        public BatchResponse executebulkInsertPrismBaseLine(string sourceFile, bool refreshFlag)
        {
            BatchResponse batchResponsedup = new BatchResponse();

            return batchResponsedup;
        }


        /// <summary>
        /// This method generate billing notice before due date
        /// </summary>
        /// <param name="runDate"></param>
        /// <param name="Operation"></param>
        /// <returns></returns>
        public bool generateBillingNoticeBeforeDueDate(DateTime runDate, string Operation, BatchResponse batchResponse, SessionContext context)
        {
            OnlineBatchProcessDto processDto = null;
            bool generateBillingMessage = false;
            // The logger collects this run's messages under the given name. In the finally block,
            // DisplayLog is called on it after the closing messages.
            BatchLogger logger = new BatchLogger("BillingNoticeBeforeDueDate");
            logger.CommonProcess("Starting Billing Notice Before Due Date batch process.");
         
            try
            {
                // The start task sits inside the try. If it throws, processDto stays null, and the
                // catch and finally use it only when it is set.
                processDto = batchProcessStartTask(context, "105", "", "");
                // The run date and mode are recorded at the start, so the detail table shows which
                // inputs each run used.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "Parameters - RunDate : " + runDate.ToString() + " Process Mode : " + Operation);
                string result = "";
                // generateBillingMessage becomes true only when result is non-empty and the
                // caller's response already has SuccessFlag set.
                if (result != "" && batchResponse.SuccessFlag == true) /*If message not generated, It will not consider*/
                {
                    generateBillingMessage = true;
                }
                else
                {
                    generateBillingMessage = false;
                }
            }
            catch (Exception ex)
            {
                logger.CommonProcess("Exception in generateBillingNoticeBeforeDueDate()");
                logger.CommonProcess("Exception Message:" + ex.Message);
                logger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
                batchResponse.InsertException(ex);
                if (processDto != null)
                {
                    if (ex.Message.Length > 190)
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "Error :" + ex.Message.Substring(0, 190));
                    }
                    else
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "Error :" + ex.Message);
                    }
                }
                // The original exception is kept as the inner exception, so its stack trace is not
                // lost. The finally block still runs before the exception reaches the caller.
                throw new Exception("Exception in OnlineBatchProcessSevice: generateBillingNoticeBeforeDueDate()" + ex.Message, ex);
            }
            finally
            {
               
                logger.CommonProcess("Billing Notice Before Due Date batch process completed.");
                logger.CommonProcess("Ending Billing Notice Before Due Date batch process.");
                if (logger != null)
                {
                    logger.DisplayLog();
                }
                if (processDto != null)
                    batchProcessEndTask(batchResponse.SuccessFlag, "105", processDto.BatchId, context);
            }
            return generateBillingMessage;
        }


        /// <summary>
        /// This method download file from FTP.
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <returns></returns>
        public BatchResponse DownloadFileUsingFtp(string sourcePath, string destinationPath, SessionContext context)
        {
            BatchResponse batchResponsedup = new BatchResponse();
            BatchLogger logger = new BatchLogger("DownloadFileFromFtp"); ;

         
            // The start task runs before the try. If it throws, the exception goes straight to the
            // caller, with no detail rows and no end task.
            OnlineBatchProcessDto processDto = batchProcessStartTask(context, Constants.IRPBatchProcessCode.FTP_DOWNLOAD, "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "Entering DownloadFileUsingFtp()");
            logger.CommonProcess("Entering DownloadFileUsingFtp().");
            bool flag = false;
            FileStream outputStream = null;
            Stream ftpStream = null;
            logger.FilePrefix = "DownloadFileFromFTP_";
            logger.CommonProcess("Start Downloading File From Ftp.");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "Start Downloading File From Ftp");
            try
            {
                logger.CommonProcess("Source FileName:" + sourcePath.ToString());
                logger.CommonProcess("Destination Path:" + destinationPath.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "Source FileName:" + sourcePath.ToString());
                string userName = irpSettings.FtpUserId;
                string password = irpSettings.FtpPassword;
                // The local file name is the last '/' segment of the source path. For example, a
                // source ending in ".../in/data.txt" gives "data.txt", which is saved as
                // destinationPath\data.txt.
                string[] fileName = sourcePath.Split('/');

                string destinedPath = destinationPath + "\\" + fileName[fileName.Length - 1];
                // FileMode.Create overwrites any existing file of that name. The file is opened
                // before the FTP request, so a download that fails leaves an empty or partial file
                // at that path.
                outputStream = new FileStream(destinationPath + "\\" + fileName[fileName.Length - 1], FileMode.Create);
                FtpWebRequest ftpWebrequest = (FtpWebRequest)FtpWebRequest.Create(sourcePath);
                // Binary mode copies the bytes unchanged, with no line-ending translation.
                ftpWebrequest.UseBinary = true;
                ftpWebrequest.Method = WebRequestMethods.Ftp.DownloadFile;
                // Credentials are attached only when the configured user id is not an empty
                // string. Otherwise the request goes out without explicit credentials.
                if (userName != "")
                {
                    ftpWebrequest.Credentials = new NetworkCredential(userName, password);
                }
                // With KeepAlive off, the control connection is closed once this request is done
                // instead of being kept for reuse.
                ftpWebrequest.KeepAlive = false;
                FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebrequest.GetResponse();
                ftpStream = ftpWebResponse.GetResponseStream();
                const int bufferSize = 1024;
                int readCount = 0;
                var buffer = new byte[bufferSize];
                // The file is copied in chunks of up to 1024 bytes. A read that returns 0 marks
                // the end of the stream and ends the loop; an empty remote file produces an empty
                // local file.
                readCount = ftpStream.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    outputStream.Write(buffer, 0, readCount);
                    readCount = ftpStream.Read(buffer, 0, bufferSize);
                }
                logger.CommonProcess("File has been created at path:" + destinedPath.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "File has been created at path:" + destinedPath.ToString());
                logger.CommonProcess("End Downloading File From Ftp.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "End Downloading File From Ftp");
                flag = true;
            }
            catch (Exception ex)
            {
                // The failure is recorded in the detail table and the log, then rethrown with the
                // original exception as its inner exception.
                flag = false;
                if (ex.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "ERROR:" + ex.Message.Substring(0, 190));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "ERROR:" + ex.Message.ToString());
                }
                logger.CommonProcess("Exception in DownloadFileUsingFtp():");
                logger.CommonProcess("Exception Message :" + ex.Message);
                logger.CommonProcess("Exception StackTrace :" + ex.StackTrace);
                throw new Exception("Exception in  OnlineBatchProcessSevice.DownloadFileUsingFtp() " + ex.Message, ex);
            }
            finally
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processDto, "Exiting DownloadFileUsingFtp()");
                logger.CommonProcess("Exiting DownloadFileUsingFtp().");
                if (logger != null)
                {
                    logger.DisplayLog();
                }
                // Both streams can still be null if the failure happened before they were opened,
                // hence the separate checks.
                if (outputStream != null)
                    outputStream.Close();

                if (ftpStream != null)
                    ftpStream.Close();
            }

            // This call comes after the finally block, so it runs only when the try completes. A
            // failure leaves through the rethrow in the catch, and the end task is not called for
            // that run.
            batchProcessEndTask(flag, Constants.IRPBatchProcessCode.FTP_DOWNLOAD, processDto.BatchId, context);

            // The caller sees SuccessFlag true only after the whole file has been copied, because
            // any failure has already been rethrown.
            batchResponsedup.SuccessFlag = flag;
            return batchResponsedup;
        }
    }
}
