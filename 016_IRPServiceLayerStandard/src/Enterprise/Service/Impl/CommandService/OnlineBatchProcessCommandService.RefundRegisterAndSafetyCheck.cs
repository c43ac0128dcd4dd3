/*
 * Runs the online batch jobs for suspension letters, IRP and IFTA refund registers, monthly
 * transmittal, vehicle safety checks, estimated distance, VIN checks, stale dated supplements and
 * sales tax files inside a shared batch-tracking frame. A job first calls batchProcessStartTask,
 * which inserts a batch row in status P and returns the DTO that its detail lines and its closing
 * call take. Steps, parameters, errors and record counts go through insertBatchProcessDetail, and
 * batchProcessEndTask reloads the P row and marks it C or E. Some jobs rethrow a wrapped
 * exception; others catch it and report failure through SuccessFlag and a summary mail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public partial class OnlineBatchProcessCommandService : IOnlineBatchProcessCommandService
    {
        /// <summary>
        /// Runs the suspension letter job under batch code SUSPENSION and passes the user's
        /// language preference from the context to the suspension service. The response comes from
        /// that service, but its SuccessFlag is overwritten below with this method's own flag. That
        /// flag is true only when the service call and the detail writes after it finish without
        /// throwing.
        /// </summary>
        public BatchResponse generateSuspensionLetter(DateTime runDate, String modeType, String suspensionType, SessionContext context)
        {
            var response = new BatchResponse();
            var success = false;
            var _batchLogger = new BatchLogger("IRPSuspensionReport");
            _batchLogger.CommonProcess("Entering in generateSuspensionLetter().");

            // The batch row must exist before any detail line, because insertBatchProcessDetail
            // takes the DTO returned here. The empty string fills the process mode slot.
            var processStart = batchProcessStartTask(context, Constants.IRPBatchProcessCode.SUSPENSION, suspensionType, "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Entering generateSuspensionLetter()");
            try
            {
                _batchLogger.CommonProcess("Start - Generate Suspension Report.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Start - Generate Suspension Report.");
                // The service result replaces the empty response created above, so anything set on
                // the earlier instance would not reach the caller.
                response = _iSuspensionCommandService.GenerateSuspensionLetter(runDate, modeType, suspensionType, context.UserLanguagePref, context);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Suspension Report Successfully Generated.");
                _batchLogger.CommonProcess(response.toString());
                _batchLogger.CommonProcess("End - Generate Suspension Report.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "End - Generate Suspension Report.");
                success = true;
            }
            catch (Exception ex)
            {
                // Error detail lines keep at most the first 190 characters of the message. A 250
                // character message is stored as "Error :" plus its first 190 characters, 197 in
                // all, while a 40 character message is stored whole.
                if (ex.Message.Length > 190)
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message.Substring(0, 190));
                else
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message);
                success = false;
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                // Rethrowing skips the code after finally, so batchProcessEndTask is called here on
                // failure and closes the batch row as "E". The error and exit detail lines are
                // also written.
                batchProcessEndTask(false, Constants.IRPBatchProcessCode.SUSPENSION, processStart.BatchId, context);
                // The original exception is kept as InnerException, and the new message puts the
                // method name in front of the original text.
                throw new Exception("Exception in  OnlineBatchProcessSevice.generateSuspensionLetter() " + ex.Message, ex);
            }
            finally
            {
                // The finally block runs on both paths, so the exit detail line and the log output
                // happen before the wrapped exception reaches the caller.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Exiting generateSuspensionLetter()");
                _batchLogger.CommonProcess("Exiting from generateSuspensionLetter().");
                _batchLogger?.DisplayLog();
            }
            // This line is reached only when nothing escaped the try block, so success is true
            // here and the end task below closes the batch as C.
            response.SuccessFlag = success;
            batchProcessEndTask(success, Constants.IRPBatchProcessCode.SUSPENSION, processStart.BatchId, context);
            return response;
        }

        /// <summary>
        /// Runs the refund register job under batch code REFUND_REGISTER, with refType stored as
        /// the sub-process and opCode as the process mode. refType "I" runs the register generation
        /// and "V" runs the per-vehicle variant, and the bool that is returned becomes success. Any
        /// other refType runs neither, leaves success false and closes the batch as E, while the
        /// method still returns normally with SuccessFlag false.
        /// </summary>
        public BatchResponse executeIRPRefundRegisters(DateTime runDate, String opCode, String refType, SessionContext context)
        {
            var response = new BatchResponse();
            var success = false;
            // Separate running totals are passed by ref to the two register services, one for each
            // refType branch.
            var totalRecords = 0.0m;
            var totalRecordVehic = 0.0m;

            var _batchLogger = new BatchLogger("IRPRefundRegisters");
            _batchLogger.CommonProcess("Entering in executeIRPRefundRegisters().");

            // opCode.ToString() is evaluated before batchProcessStartTask is called and outside
            // the try block. A null opCode therefore throws NullReferenceException before any
            // batch row is inserted.
            var processStart = batchProcessStartTask(context, Constants.IRPBatchProcessCode.REFUND_REGISTER, refType, opCode.ToString());
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Entering executeIRPRefundRegisters()");
            try
            {

                _batchLogger.CommonProcess("Start - Execute IRP refund registers.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Start - Execute IRP refund registers.");

                //generateIRPRefundRegisters
                List<string> responsemsg = new List<string>();

                // The comparison is ordinal and case-sensitive, so "i" or "v" matches neither
                // branch.
                if (refType == "I")
                {

                    success = _iRefundTransCommandService.generateIRPRefundRegisters(refType, opCode, runDate, responsemsg, ref totalRecords);
                }
                else if (refType == "V")
                {
                    success = _iRefundTransCommandService.generateIRPRefundRegistersForVehicle(refType, opCode, runDate, responsemsg, ref totalRecordVehic);
                }
                // These lines are written whether the chosen service returned true or false. Only
                // success carries the outcome to the end task.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "IRP Refund registers successfully exected.");
                _batchLogger.CommonProcess("End - Generate Suspension Report.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "End - Execute IRP refund registers.");
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 190)
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message.Substring(0, 190));
                else
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message);

                success = false;
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                batchProcessEndTask(false, Constants.IRPBatchProcessCode.REFUND_REGISTER, processStart.BatchId, context);
                throw new Exception("Exception in  OnlineBatchProcessSevice.executeIRPRefundRegisters() " + ex.Message, ex);
            }
            finally
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Exiting executeIRPRefundRegisters()");
                _batchLogger.CommonProcess("Exiting from executeIRPRefundRegisters().");
                _batchLogger?.DisplayLog();
            }
            // The end task comes after finally, so on an exception the catch above closes the
            // batch as "E" before rethrowing.
            batchProcessEndTask(success, Constants.IRPBatchProcessCode.REFUND_REGISTER, processStart.BatchId, context);
            response.SuccessFlag = success;
            return response;
        }

        /// <summary>
        /// generateIFTARefundRegister
        /// </summary>
        /// <param name="Operation"></param>
        /// <param name="RunDate"></param>
        /// <param name="RefundType"></param>
        /// <param name="batchResponse"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public bool generateIFTARefundRegister(String Operation, DateTime RunDate, String RefundType, BatchResponse batchResponse, SessionContext context)
        {
            // The variable starts as null because batchProcessStartTask runs inside the try block,
            // and both the catch and the finally blocks use it when it is set.
            OnlineBatchProcessDto processStart = null;
            // Runs the IFTA refund register job under the literal batch code "109", with
            // RefundType as the sub-process. Unlike the jobs above, the batch row is opened inside
            // the try block and closed in finally. Once the row exists, the end task therefore
            // runs on both the success path and the exception path.
            BatchLogger _batchLogger = new BatchLogger("Refund");
            _batchLogger.CommonProcess("Entering in generateIFTARefundRegister().");
            bool Success = false;
            try
            {
                //Batch process started 
                processStart = batchProcessStartTask(context, "109", RefundType, "");

                // The run parameters are recorded first, so the batch detail shows what the job
                // was asked to do even when it fails later.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Parameters - Refund type : " + RefundType + " RunDate : " + RunDate.ToString() + " Process Mode : " + Operation);

                _batchLogger.CommonProcess("Start - Execute IFTA refund registers.");

                // The service is given this method's logger and the caller's batchResponse, and
                // this method reads both objects afterwards.
                Success = _iRefundTransCommandService.GenerateRefundRegisters(Operation, RunDate, RefundType, _batchLogger, batchResponse);

                // The job counts as successful only when both the returned bool and
                // batchResponse.SuccessFlag are true. A true return with the flag false, or a
                // false return with the flag true, gives false.
                if (Success && batchResponse.SuccessFlag)
                {
                    Success = true;
                }
                else
                {
                    Success = false;
                }
                _batchLogger.CommonProcess("End - Execute IFTA refund registers.");

            }
            catch (Exception ex)
            {
                Success = false;
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                batchResponse.InsertException(ex);
                // processStart is still null when batchProcessStartTask itself threw, so the error
                // detail line is written only after a batch row exists.
                if (processStart != null)
                {
                    if (ex.Message.Length > 190)
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message.Substring(0, 190));
                    else
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message);
                }

                // The finally block below runs before this exception reaches the caller. Because
                // Success is false, it closes the batch as E.
                throw new Exception("Exception in  OnlineBatchProcessSevice.generateIFTARefundRegister() " + ex.Message, ex);
            }
            finally
            {

                _batchLogger.CommonProcess("Exiting from generateIFTARefundRegister().");
                // This is the point where the collected log is output, on both the success path
                // and the exception path.
                if (_batchLogger != null)
                {
                    _batchLogger.DisplayLog();
                }
                //Batch process to complete
                if (processStart != null)
                    batchProcessEndTask(Success, "109", processStart.BatchId, context);
            }
            // Returns the combined flag. After an exception the method throws instead of returning
            // false.
            return Success;
        }

        /// <summary>
        /// executeMonthlyTransBatchProcess
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="batchResponse"></param>
        /// <returns></returns>
        public bool executeMonthlyTransBatchProcess(DateTime fromDate, DateTime toDate, BatchResponse batchResponse, SessionContext context)
        {
            // Opens a batch under code "112" and records the date range; the try block does
            // nothing beyond that. The result is the SuccessFlag of the caller's batchResponse,
            // which this method does not set directly.
            OnlineBatchProcessDto processStart = null;
            BatchLogger _batchLogger = new BatchLogger("IFTATransmittal");
            _batchLogger.CommonProcess("Entering in executeMonthlyTransBatchProcess().");

            // The closing status is taken from this string in finally: a non-empty value closes
            // the batch as C, and an empty one closes it as E.
            string transactionId = "";

            try
            {
                _batchLogger.CommonProcess("Start - Monthly Transmittal process.");

                processStart = batchProcessStartTask(context, "112", "", "");

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Parameters - FromDate : " + fromDate.ToString() + " ToDate : " + toDate.ToString());

                _batchLogger.CommonProcess("End - Monthly Transmittal process.");
            }
            catch (Exception ex)
            {
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                batchResponse.InsertException(ex);
                if (ex.Message.Length > 190)
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message.Substring(0, 190));
                else
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message);

                throw new Exception("Exception in  OnlineBatchProcessSevice.executeMonthlyTransBatchProcess() " + ex.Message, ex);
            }
            finally
            {

                // The finally block writes the response summary and closes the batch on both
                // paths, before any wrapped exception propagates.
                _batchLogger.CommonProcess(batchResponse.toString());
                _batchLogger.CommonProcess("Exiting from executeMonthlyTransBatchProcess().");
                if (_batchLogger != null)
                {
                    _batchLogger.DisplayLog();
                }
                var batchProcesssuccess = false;
                if (transactionId != "")
                {
                    batchProcesssuccess = true;
                }
                //Batch process to complete
                batchProcessEndTask(batchProcesssuccess, "112", processStart.BatchId, context);
            }
            return batchResponse.SuccessFlag;
        }

        #region VehicleSafetyCheck

        /// <summary>
        /// Runs the vehicle safety check over the file at txtFilePath under batch code
        /// VEHICLE_SAFETY_CHECK. Exceptions are caught and not rethrown. The batch is still closed
        /// as E, the record counts are logged and the summary mail is sent, and the caller sees
        /// SuccessFlag false.
        /// </summary>
        public BatchResponse executeVehicleSafetyCheck(SessionContext context, String txtFilePath, String OperationCode)
        {
            var response = new BatchResponse();
            var success = false;
            var _batchLogger = new BatchLogger("Vehicle Safety");
            _batchLogger.CommonProcess("Entering in executeVehicleSafetyCheck().");

            // The token source is shared with the keep-alive task started next. Cancelling it in
            // finally cancels the token that task was given once the job ends.
            var cts = new CancellationTokenSource();
            var ct = cts.Token;
            // The task is started and not awaited, so the job continues at once. The task receives
            // the start time and batch code together with the token and its source.
            Task.Factory.StartNew(() =>
                KeepAliveIIS(DateTime.Now, Constants.IRPBatchProcessCode.VEHICLE_SAFETY_CHECK,
                    ct, cts), ct);

            var processStart = batchProcessStartTask(context, Constants.IRPBatchProcessCode.VEHICLE_SAFETY_CHECK,
                "", "");

            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart,
                "Entering executeVehicleSafetyCheck()");

            try
            {
                _batchLogger.CommonProcess("Start - executeVehicleSafetyCheck()");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart,
                    "Start - executeVehicleSafetyCheck.");
                // The setting is compared without regard to case, so "Y" or "y" selects the direct
                // query. Any other value uses the web service path, which also receives the
                // operation code and the batch DTO.
                if (StringUtil.equalsIgnoreCase(irpSettings.IsDirectCviewDatabaseAccess, "Y"))
                {
                    response = _iIRPPrismCensusQueryService.executeVehicleSafetyCheck(context, txtFilePath);
                }
                else
                {
                    response = _iIRPPrismCensusQueryService.executeVehicleSafetyCheckThroughWebService(context,
                        txtFilePath, OperationCode, processStart);
                }

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart,
                    "VehicleSafetyCheck executed successfully.");
                _batchLogger.CommonProcess(response.toString());
                _batchLogger.CommonProcess("End - executeVehicleSafetyCheck.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart,
                    "End - executeVehicleSafetyCheck.");
                // The outcome is the service's own SuccessFlag, unlike generateSuspensionLetter,
                // where any run that does not throw counts as success.
                success = response.SuccessFlag;
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 190)
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart,
                        "Error :" + ex.Message.Substring(0, 190));
                else
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart,
                        "Error :" + ex.Message);
                success = false;
                _batchLogger.CommonProcess("Exception Message: " + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
            }
            finally
            {
                // The failure count is total minus successful, so 50 total with 47 successful logs
                // 3 failures. When the service call itself threw, response is still the fresh
                // instance from the start, and these lines show whatever counts that instance
                // holds.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart,
                    "Total number of records :" + response.TotalRecords);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart,
                    "Successful Records :" + response.SuccessRecords);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart,
                    "Failure Record :" + (response.TotalRecords - response.SuccessRecords));
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart,
                    "Exiting generateSuspensionLetter()");

                _batchLogger.CommonProcess("Exiting from executeVehicleSafetyCheck().");
                // Cancelling here ends the keep-alive token on both paths before the batch is
                // closed.
                cts.Cancel();

                _batchLogger?.DisplayLog();
            }
            // Overwrites the service's flag with success, which equals it on the normal path and
            // is false after an exception.
            response.SuccessFlag = success;

            batchProcessEndTask(context, success, Constants.IRPBatchProcessCode.VEHICLE_SAFETY_CHECK,
                processStart.BatchId);

            var subject = "Vehicle Safety Batch Process";
            // The mail goes out after the batch is closed, with the subject, the collected log and
            // the response, whether the job succeeded or not.
            Mailsender(subject, _batchLogger, response, context);

            return response;
        }

        /// <summary>
        /// Same as the overload below, with the context moved to the last parameter.
        /// </summary>
        public void batchProcessEndTask(bool successFlag, string batchProcessCode, int batchId, SessionContext context)
        {
            batchProcessEndTask(context, successFlag, batchProcessCode, batchId);
        }
        /// <summary>
        /// batchProcessEndTask batch process to complete in this scenario
        /// </summary>
        /// <param name="context"></param>
        /// <param name="successFlag"></param>
        /// <param name="batchProcessCode"></param>
        /// <param name="batchId"></param>
        public void batchProcessEndTask(SessionContext context, bool successFlag, string batchProcessCode, int batchId)
        {
            // Builds a query DTO from the batch id, the context's user id, the batch code and
            // status P. Only a row returned for these values is closed.
            var processStart = new OnlineBatchProcessDto();
            processStart.BatchId = batchId;
            processStart.setCreateUserId(context.getUserId());
            processStart.setBatchCode(batchProcessCode);
            processStart.setStatus("P");
            var processStartlist = _onlineBatchProcessDao.getBatchProcessDtos(processStart);
            // When nothing is returned, no End line is written and the status is left as it is. A
            // true successFlag sets C and a false one sets E, so the batch can close only with C
            // or E.
            if (processStartlist.Count > 0)
            {
                // The End detail line is written against the row returned by the lookup, not
                // against the DTO built above.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStartlist[0], "End");
                if (successFlag)
                {
                    updateBatchProcess(context, batchProcessCode, "C", batchId);
                }
                else
                {
                    updateBatchProcess(context, batchProcessCode, "E", batchId);
                }
            }
        }

        /// <summary>
        /// Same as the overload below, with the context moved to the last parameter.
        /// </summary>
        public OnlineBatchProcessDto batchProcessStartTask(string batchProcessCode, string subBatchProcess, string ProcessMode, SessionContext context)
        {
            return batchProcessStartTask(context, batchProcessCode, subBatchProcess, ProcessMode);
        }

        /// <summary>
        /// batchProcessStartTask-
        /// </summary>
        /// <param name="batchProcessCode"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public OnlineBatchProcessDto batchProcessStartTask(SessionContext context, string batchProcessCode, string subBatchProcess, string ProcessMode)
        {
            // Uses WorkstationId when getipAddress() returns null and the IPAddress property
            // otherwise, so the recorded address falls back to the workstation identifier.
            var ipAddress = context.getipAddress() == null ? context.WorkstationId : context.IPAddress;
            // The row is inserted with status P, which is the status batchProcessEndTask later
            // looks up, and with DateTime.MinValue in the date slot.
            var processStart = insertBatchProcess(context, context.UserId, batchProcessCode,
                "P", DateTime.MinValue, ipAddress, subBatchProcess, ProcessMode);
            // A job's detail trail therefore begins with this Start line, ahead of the job's own
            // Entering line.
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Start");
            return processStart;
        }
        #endregion

        #region Junit
        /// <summary>
        /// Inserts estimated distance rows for the given year and mode under batch code
        /// ESTIMATED_DISTANCE. Exceptions are caught and not rethrown, and the finally block closes
        /// the batch and sends the summary mail on both paths. The outcome reaches the caller only
        /// through SuccessFlag.
        /// </summary>
        public BatchResponse insertEstimatedMileage(SessionContext context, short year, string reportMode, short noOfYears)
        {
            var response = new BatchResponse();
            response.SuccessFlag = false;
            response.SuccessRecords = 0;
            string userId = context.getUserId();
            BatchLogger _batchLogger = new BatchLogger("EstimatedDistance");
            _batchLogger.CommonProcess("Entering Insert EstimatedDistance().");
            // Two code table lookups for OPRMODE give the plain description, used in the response
            // parameters, and a hyphenated form, stored as the batch process mode.
            string operationMode = _iCodeTableQueryService.getCodeTableDesc("OPRMODE", reportMode, context.UserLanguagePref);
            string ProcessMode = _iCodeTableQueryService.getCodeTableDescWithHyphen("OPRMODE", reportMode, context.UserLanguagePref);

            // The code table lookups run before the batch row exists, so a failure in them throws
            // out of the method with no batch record.
            OnlineBatchProcessDto processStart = batchProcessStartTask(context, Constants.IRPBatchProcessCode.ESTIMATED_DISTANCE, "", ProcessMode);

            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Entering InsertAVDChart()");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Registration Year : "
                + year.ToString());
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Operation Mode is : "
                + reportMode.ToString());
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "No. of years: " + noOfYears.ToString());
            try
            {
                _batchLogger.CommonProcess("Start - Insert EstimatedDistance()");
                // For a registration year Y, the check looks for base jurisdiction rows effective
                // on 1 January of Y+1. A year of 9999 gives 10000, which the DateTime constructor
                // rejects, and the catch below handles that exception.
                Boolean isRecordExist = _estimatedMileageDao.isRecordExistWithEffDate(new DateTime(year + 1, 1, 1), Constants.UtilSettings.BaseJuris);

                // The existence flag is passed to the insert service, and its return value becomes
                // SuccessRecords.
                response.SuccessRecords = _iEstimatedMileageCommandService.insertEstimatedMileages(year, reportMode,
                    isRecordExist, noOfYears);

                // Zero returned rows still count as success with TotalRecords 0; only an exception
                // sets the flag false. With 12 rows, TotalRecords and SuccessRecords are both 12,
                // so 0 failures are logged.
                if (response.SuccessRecords > 0)
                {
                    response.SuccessFlag = true;
                    response.AddPara("Registration Year", year.ToString());
                    response.AddPara("Operation Mode", reportMode + "-" + operationMode);
                    response.TotalRecords = response.SuccessRecords;
                }
                else
                {
                    response.SuccessFlag = true;
                    response.TotalRecords = 0;
                    response.AddPara("Registration Year", year.ToString());
                    response.AddPara("Operation Mode", reportMode + "-" + operationMode);

                    if (isRecordExist == false)
                    {
                        _batchLogger.CommonProcess("Record already exists in CD_ESTIMATED_JUR table for year " + year.ToString());
                    }

                }
                // Existing rows add the already-inserted note. The success note needs no existing
                // rows, mode "U" and at least one inserted row, so any other mode adds no note.
                if (isRecordExist == true)
                {
                    response.Info.Append("Data already inserted in to table");
                }
                if (isRecordExist == false && reportMode == "U" && response.SuccessRecords > 0)
                {
                    response.Info.Append("Data inserted Successfully");
                }
                _batchLogger.CommonProcess(response.toString());
                _batchLogger.CommonProcess("End - InsertEstimatedDistance().");

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 190)
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message.Substring(0, 190));
                else
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message);
                response.SuccessFlag = false;
                response.AddPara("Registration Year", year.ToString());
                response.AddPara("Operation Mode", reportMode + "-" + operationMode);

                _batchLogger.CommonProcess("Exception in InsertEstimatedDistance()");
                _batchLogger.CommonProcess("Exception Message:" + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
            }
            finally
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Total number of records :" + response.TotalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Successful Records :" + response.SuccessRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Failure Record :" + (response.TotalRecords - response.SuccessRecords).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Exiting InsertEstimatedDistance()");
                _batchLogger.CommonProcess("Exiting InsertEstimatedDistance().");
                _batchLogger?.DisplayLog();
                // The batch is closed here as C or E according to SuccessFlag, and the mail
                // follows even after a caught exception.
                batchProcessEndTask(context, response.SuccessFlag, Constants.IRPBatchProcessCode.ESTIMATED_DISTANCE, processStart.BatchId);

                var subject = "Estimated Distance Batch Process";
                Mailsender(subject, _batchLogger, response, context);
            }
            return response;
        }
        #endregion

        #region VINAChecksBatchProcess

        /// <summary>
        /// Runs VIN checks for a fleet expiration year, optionally narrowed to one account, under
        /// the literal batch code "VIN". Exceptions are caught and not rethrown, and the batch is
        /// closed and the summary mail sent from finally on both paths.
        /// </summary>
        public BatchResponse executeVINACheck(SessionContext context, short year, int accountNbr)
        {
            var response = new BatchResponse();
            response.SuccessFlag = false;
            response.SuccessRecords = 0;
            var userId = context.getUserId();
            var _batchLogger = new BatchLogger("VINAChecking");
            _batchLogger.CommonProcess("Entering executeVINACheck().");
            var processStart = batchProcessStartTask(context, "VIN", string.Empty, string.Empty);
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Entering executeVINACheck()");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, AppResources.lblFleetExpirationYear + " : " + year.ToString());
            // An account number of zero or below is recorded as an empty string, both in this
            // detail line and in the response parameter.
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, AppResources.lblAccountNumber + " : "
                    + (accountNbr > 0 ? accountNbr.ToString() : string.Empty));

            // The parameters are added before the try block, so they are on the local response
            // even if the service call throws.
            response.AddPara(AppResources.lblFleetExpirationYear, year);
            response.AddPara(AppResources.lblAccountNumber, accountNbr > 0 ? accountNbr.ToString() : string.Empty);
            try
            {
                _batchLogger.CommonProcess("Start - executeVINACheck()");
                response.Info.AppendLine("Start - executeVINACheck()");

                // The response holding the parameters and the start note is passed to the service.
                // The object the service returns replaces the local reference, so the counts and
                // flag read afterwards come from that returned object.
                response = _iVehicleQueryService.VINAChecksBatchProcess(context, response, accountNbr, year);

                // Success means no failures. 10 total and 10 successful gives true, 10 total and 8
                // successful gives false, and 0 total gives true.
                response.SuccessFlag = (response.TotalRecords - response.SuccessRecords) == 0;
                response.Info.AppendLine("End - executeVINACheck.");

                _batchLogger.CommonProcess(response.toString());
                _batchLogger.CommonProcess("End - executeVINACheck.");

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 190)
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message.Substring(0, 190));
                else
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message);
                response.SuccessFlag = false;

                _batchLogger.CommonProcess("Exception in executeVINACheck()");
                _batchLogger.CommonProcess("Exception Message:" + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
            }
            finally
            {
                // If the service threw, response is still the local instance, so these count lines
                // show whatever counts it held before the call.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Total number of records :" + response.TotalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Successful Records :" + response.SuccessRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Failure Record :" + (response.TotalRecords - response.SuccessRecords).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Exiting executeVINACheck()");
                _batchLogger.CommonProcess("Exiting executeVINACheck().");
                if (_batchLogger != null)
                {
                    _batchLogger.DisplayLog();
                }
                //Batch process to complete
                batchProcessEndTask(context, response.SuccessFlag, "VIN", processStart.BatchId);

                var subject = "VINA Checking Batch Process";
                Mailsender(subject, _batchLogger, response, context);
            }
            return response;
        }
        #endregion

        #region Stale Dated Supplements

        /// <summary>
        /// Generates the stale dated supplement report for the given date under batch code
        /// STALE_DATED_SUPPLEMENTS. Unlike the VIN and estimated distance jobs, a failure is
        /// rethrown wrapped. The finally block first writes the counts and closes the batch as E.
        /// </summary>
        public BatchResponse insertStaledatedSupp(DateTime date, SessionContext context)
        {
            var response = new BatchResponse();
            response.SuccessFlag = false;
            response.SuccessRecords = 0;
            var _batchLogger = new BatchLogger("StaleDatedSupplements");
            _batchLogger.CommonProcess("Entering insertStaledatedSupp().");
            var processStart = batchProcessStartTask(context,
                Constants.IRPBatchProcessCode.STALE_DATED_SUPPLEMENTS, "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Entering in Staledated Supplements");

            try
            {
                _batchLogger.CommonProcess("Start - insertStaledatedSupp.");
                var recordsNbr = 0;

                //calling Generate Report Function
                GenerateReport generate = _iUnityContainer.Resolve<GenerateReport>();
                // GenerateReport is resolved from the Unity container on each call, and the record
                // count comes back through recordsNbr.
                var sdsNbr = generate.GenerateStaleDatedSupplement(date, context, ref recordsNbr);

                // A non-empty returned string counts as a produced report, and its count becomes
                // both the success and the total. An empty result is still success, with
                // TotalRecords 0 and SuccessRecords left at 0, so the failure count logged is 0.
                if (!StringUtil.isEmpty(sdsNbr))
                {
                    response.SuccessRecords = recordsNbr;
                    response.SuccessFlag = true;
                    response.TotalRecords = response.SuccessRecords;
                }
                else
                {
                    response.SuccessFlag = true;
                    response.TotalRecords = 0;
                }
                _batchLogger.CommonProcess(response.toString());
                _batchLogger.CommonProcess("End - insertStaledatedSupp.");

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Successfully Completed staledated supplements.");
            }

            catch (Exception ex)
            {
                if (ex.Message.Length > 190)
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message.Substring(0, 190));
                else
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message);
                response.SuccessFlag = false;
                _batchLogger.CommonProcess("Exception in insertStaledatedSupp()");
                _batchLogger.CommonProcess("Exception Message:" + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
                throw new Exception("Exception in  OnlineBatchProcessSevice.insertStaledatedSupp() " + ex.Message, ex);
            }
            finally
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Total number of records :" + response.TotalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Successful Records :" + response.SuccessRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Failure Record :" + (response.TotalRecords - response.SuccessRecords).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Exiting insertStaledatedSupp()");
                _batchLogger.CommonProcess("Exiting from insertStaledatedSupp().");
                _batchLogger?.DisplayLog();
                batchProcessEndTask(context, response.SuccessFlag, Constants.IRPBatchProcessCode.STALE_DATED_SUPPLEMENTS,
                    processStart.BatchId);
            }
            return response;
        }

        #endregion

        #region GeneratetaxFileForSalestax
        /// <summary>
        /// Generates the sales tax file for the date range under batch code Sales_Tax. It follows
        /// the same rules as insertStaledatedSupp: an empty result still counts as success, and a
        /// failure is rethrown wrapped.
        /// </summary>
        public BatchResponse GeneratetaxfileforSalestax(DateTime startDate, DateTime enddate, SessionContext context)
        {
            var response = new BatchResponse();
            response.SuccessFlag = false;
            response.SuccessRecords = 0;
            var userId = context.getUserId();
            var _batchLogger = new BatchLogger("SalesTaxBatchProcess");
            _batchLogger.CommonProcess("Entering GeneratetaxfileforSalestax().");
            var processStart = batchProcessStartTask(context, Constants.IRPBatchProcessCode.Sales_Tax, string.Empty, string.Empty);

            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Entering in GeneratetaxfileforSalestax()");
            try
            {
                _batchLogger.CommonProcess("Start - GeneratetaxfileforSalestax.");
                var recordsNbr = 0;

                //calling Generate Report Function
                GenerateReport generate = _iUnityContainer.Resolve<GenerateReport>();
                // The returned string only decides between the two branches below and is not put
                // on the response.
                var RefundFile = generate.GeneratetaxfileforSalestax(startDate, enddate, context, ref recordsNbr);

                if (!StringUtil.isEmpty(RefundFile))
                {
                    response.SuccessRecords = recordsNbr;
                    response.SuccessFlag = true;
                    response.TotalRecords = response.SuccessRecords;
                }
                else
                {
                    response.SuccessFlag = true;
                    response.TotalRecords = 0;
                }
                _batchLogger.CommonProcess(response.toString());
                _batchLogger.CommonProcess("End - GeneratetaxfileforSalestax().");

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Successfully Completed GeneratetaxfileforSalestax().");
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 190)
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message.Substring(0, 190));
                else
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Error :" + ex.Message);
                response.SuccessFlag = false;
                _batchLogger.CommonProcess("Exception in GeneratetaxfileforSalestax()");
                _batchLogger.CommonProcess("Exception Message:" + ex.Message);
                _batchLogger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
                throw new Exception("Exception in  OnlineBatchProcessSeviceImpl.GeneratetaxfileforSalestax() " + ex.Message, ex);
            }
            finally
            {
                // The batch is closed before the count and exit lines are written. When the P row
                // is found, these lines follow the End line in the detail trail.
                batchProcessEndTask(context, response.SuccessFlag, Constants.IRPBatchProcessCode.Sales_Tax,
                   processStart.BatchId);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Total number of records :" + response.TotalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Succesful Records :" + response.SuccessRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Failure Record :" + (response.TotalRecords - response.SuccessRecords).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(processStart, "Exiting GeneratetaxfileforSalestax()");
                _batchLogger.CommonProcess("Exiting from GeneratetaxfileforSalestax().");
                _batchLogger?.DisplayLog();
            }
            return response;
        }
        #endregion
    }

}
