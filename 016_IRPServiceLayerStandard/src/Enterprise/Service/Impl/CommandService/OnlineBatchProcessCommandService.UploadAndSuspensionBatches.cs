/*
 * Runs a set of online batch jobs: an FTP upload, carrier/vehicle and census upload jobs, POLK,
 * Destiny and remanufactured-plate runs over a date range, and PRISM and tear suspension runs.
 * Each job wraps its work in the same tracking pattern. It opens a batch-process record through
 * batchProcessStartTask, writes progress and error lines as batch-process details, and collects
 * log text in a BatchLogger that is flushed in finally. The real work is handed to injected
 * services, and results come back in a BatchResponse whose record counts are written as details
 * before exit. On normal return the job closes its record with batchProcessEndTask using the
 * success flag, while insertBatchProcess and updateBatchProcess create and close batch-process
 * rows directly through the DAO.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Newtonsoft.Json;
using Utility.Standard.Dto;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo.Enterprise;
using IRPBatchProcessCode = Utility.Standard.Util.Constants.IRPBatchProcessCode;
using Utility.Standard.Resources;
using IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService;
using Utility.Standard.Dto.Enterprise;
namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public partial class OnlineBatchProcessCommandService : IOnlineBatchProcessCommandService
   {
       /// <summary>
       /// Copies a local file to an FTP folder under the same file name, tracked as an FTP_UPLOAD
       /// batch. Any failure is logged, recorded as a detail and rethrown wrapped, so
       /// batchProcessEndTask after the finally block runs only when the upload completes without
       /// an exception.
       /// </summary>
       public BatchResponse UploadFileUsingFtp(string sourcePath, string destinationPath, SessionContext context)
           {
               var batchResponse = new BatchResponse();
               BatchLogger batchLogger = new BatchLogger("UploadFileToFTP");

               batchLogger.CommonProcess("Entering UploadFileUsingFtp().");

               // The batch record is opened before the try, so a failure here propagates with no
               // detail rows and no log flush.
               var batchProcess = batchProcessStartTask(context, IRPBatchProcessCode.FTP_UPLOAD, "", "");

               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                "Entering UploadFileUsingFtp()");

               // Declared outside the try so the finally block can close whichever streams were
               // actually opened before a failure.
               FileStream sourceStream = null;
               Stream destinationStream = null;
               // Stays false unless every step in the try completes, and is what
               // batchProcessEndTask and the response receive.
               bool successFlag = false;

               // The prefix is set after the first CommonProcess call; whether that affects where
               // the earlier entry goes depends on BatchLogger.
               batchLogger.FilePrefix = "UploadFileToFTP_";
               batchLogger.CommonProcess("\r\nStart Uploading File to Ftp.");

               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                 "Start Uploading File From Ftp");

               try
               {
                   batchLogger.CommonProcess("Source FileName:" + sourcePath.ToString());
                   batchLogger.CommonProcess("Destination Path:" + destinationPath.ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                    "Source FileName:" + sourcePath.ToString());
                   // Credentials come from the shared settings object rather than from the caller,
                   // so every upload uses the same FTP account.
                   string ftpUserId = irpSettings.FtpUserId;
                   string ftpPassword = irpSettings.FtpPassword;
                   
                   // Opens the source for reading with FileMode.Open, which throws if the file
                   // does not exist, so a missing file lands in the catch block.
                   sourceStream = new FileStream(sourcePath, FileMode.Open);
                   // The file name is the last backslash-separated segment, for example
                   // "C:\in\data.txt" gives "data.txt"; a path with no backslash is used whole.
                   String[] sourceFileName = sourcePath.Split('\\');
                   // Joins the destination folder and file name with "/", for example destination
                   // "dir" and source "C:\in\data.txt" give "dir/data.txt". The same string is
                   // built again for the request below.
                   String destinationFile = destinationPath + "/" +
                                            sourceFileName[sourceFileName.Length - 1];

                   FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(
                           destinationPath + "/" +
                           sourceFileName[sourceFileName.Length - 1]);

                   ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
                   // Credentials are attached only when a user id is configured; otherwise the
                   // request goes out with whatever default credentials WebRequest uses.
                   if (ftpUserId != "")
                   {
                       ftpRequest.Credentials = new NetworkCredential(ftpUserId, ftpPassword);
                   }
                   // Binary transfer mode sends the bytes unchanged instead of letting FTP
                   // translate line endings.
                   ftpRequest.UseBinary = true;
                   // Opening the request stream connects to the server and starts the upload, so
                   // connection and login errors surface here.
                   destinationStream = ftpRequest.GetRequestStream();
                   int bufferSize = 1024;
                   byte[] buffer = new byte[bufferSize];
                   int contentLen = 0;
                   // Copies in 1024-byte chunks until Read returns 0; a 2500-byte file is written
                   // as 1024, 1024 and 452 bytes.
                   contentLen = sourceStream.Read(buffer, 0, bufferSize);
                   while (contentLen > 0)
                   {
                       // Only contentLen bytes are written, because the final Read usually fills
                       // the buffer only partly.
                       destinationStream.Write(buffer, 0, contentLen);
                       contentLen = sourceStream.Read(buffer, 0, bufferSize);
                   }

                   batchLogger.CommonProcess("File has been created at path:" + destinationFile.ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "File has been created at path:" +
                                                                     destinationFile.ToString());

                   batchLogger.CommonProcess("End Uploading File to Ftp.");

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "End Uploading File From Ftp");

                   // Reached only after the whole file has been streamed and the success details
                   // have been written.
                   successFlag = true;

               }
               catch (System.Exception e)
               {
                   successFlag = false;

                   
                   // Error details keep at most the first 190 characters of the message; a
                   // 250-character message is stored as "ERROR:" followed by its first 190
                   // characters.
                   if (e.Message.Length > 190)
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                        "ERROR:" + e.Message.Substring(0, 190));
                   }
                   else
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                         "ERROR:" + e.Message.ToString());
                   }

                   batchLogger.CommonProcess("Exception in UploadFileUsingFtp():");
                   batchLogger.CommonProcess("Exception Message :" + e.Message);
                   batchLogger.CommonProcess("Exception StackTrace :" + e.StackTrace);

                   // Rethrowing skips batchProcessEndTask, so on failure the batch record is left
                   // without its end step from this method.
                   throw new System.Exception("Exception in  OnlineBatchProcessSevice.UploadFileUsingFtp() " + e.Message, e);
               }
               finally
               {
                   // Runs on success and failure alike, so every run that got past the start task
                   // ends with an exit detail and a flushed log.
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "Exiting UploadFileUsingFtp()");

                   batchLogger.CommonProcess("Exiting UploadFileUsingFtp().");

                   if (batchLogger != null)
                   {
                       batchLogger.DisplayLog();
                   }

                   // Both streams are closed here, whether the copy finished or failed partway.
                   if (sourceStream != null)
                       sourceStream.Close();
                   if (destinationStream != null)
                       destinationStream.Close();
               }
               batchProcessEndTask(successFlag, IRPBatchProcessCode.FTP_UPLOAD, batchProcess.BatchId, context);
               batchResponse.SuccessFlag = successFlag;
               return batchResponse;
           }

       /// <summary>
       /// Convenience overload that takes the context last and forwards to the context-first
       /// overload with the same values.
       /// </summary>
       public OnlineBatchProcessDto insertBatchProcess(String userId, String batchProcessCode, String status,
                                                             DateTime endTime, String ipAddress,
                                                             String subBatchProcess, String processMode, SessionContext context) 
               {
                   return insertBatchProcess(context, userId, batchProcessCode, status, endTime, ipAddress, subBatchProcess,
                                             processMode);
               }

       /// <summary>
       /// Creates a new batch-process row and returns the filled DTO so the caller can use its
       /// BatchId for later detail and update calls.
       /// </summary>
       public OnlineBatchProcessDto insertBatchProcess(SessionContext context, String userId, String batchProcessCode, String status,
           DateTime endTime, String ipAddress, String subBatchProcess, String processMode) {
               applogger.debug("Entering OnlineBatchProcessServiceImpl.insertBatchProcess()");
               OnlineBatchProcessDto batchProcessDto = new OnlineBatchProcessDto();
               try
               {
                   // The batch id comes from the DAO before the row is built, so the returned DTO
                   // already carries the key used for the insert.
                   int batchId = _onlineBatchProcessDao.getBatchIdNo();
                   batchProcessDto.setBatchId(batchId);
                   batchProcessDto.setBatchCode(batchProcessCode);
                   batchProcessDto.setCreateUserId(userId);
                   // The e-mail address is always stored empty by this method.
                   batchProcessDto.EmailAddr = "";
                   batchProcessDto.setEndTs(endTime);
                   batchProcessDto.setIPAddress(ipAddress);
                   // The start time and last-update time are both taken from DateTime.Now, while
                   // the end time is the value passed in by the caller.
                   batchProcessDto.setLastUpdTs(DateTime.Now);
                   batchProcessDto.setLastUpdUserId(userId);
                   // Office and workstation come from the session context, so a null context fails
                   // here and is rethrown as a wrapped exception.
                   batchProcessDto.setOfficeId(context.getOfficeId());
                   batchProcessDto.setStartTs(DateTime.Now);
                   batchProcessDto.setStatus(status);
                   batchProcessDto.setWorkStationId(context.getWorkstationId());
                   _onlineBatchProcessDao.insertBatchProcess(batchProcessDto);
               }
               catch (System.Exception e)
               {
                   applogger.fatal("Exception while Fetching OnlineBatchProcessServiceImpl.insertBatchProcess() from database." +
                           e.Message, e);

                   // Any DAO or context failure is logged as fatal and rethrown with the original
                   // as inner exception; no partial DTO is returned.
                   throw new System.Exception(
                           "Exception while Fetching OnlineBatchProcessServiceImpl.insertBatchProcess() from database." +
                           e.Message, e);
               }
               applogger.debug("Exiting OnlineBatchProcessServiceImpl.insertBatchProcess()");
               return batchProcessDto;
           }

       /// <summary>
       /// Convenience overload that reorders the arguments and forwards to the context-first
       /// updateBatchProcess.
       /// </summary>
       public void updateBatchProcess(String batchProcessCode, String status, int batchId, SessionContext context) {
               updateBatchProcess(context, batchProcessCode, status, batchId);
           }

       /// <summary>
       /// Closes an open batch-process row: it looks up the row for this id and code with status
       /// "P", then stamps the new status, end time and updating user.
       /// </summary>
       public void updateBatchProcess(SessionContext context, String batchProcessCode, String status, int batchId) {
               applogger.debug("Entering OnlineBatchProcessServiceImpl.updateBatchProcess()");
               try
               {
                   // This DTO serves only as search criteria for getBatchProcessDtos; it is never
                   // written itself.
                   OnlineBatchProcessDto batchProcessDto = new OnlineBatchProcessDto();
                   batchProcessDto.BatchId = batchId;
                   batchProcessDto.setBatchCode(batchProcessCode);
                   // The search status is fixed to "P", whatever status the caller passes, so only
                   // rows currently in that state are found.
                   batchProcessDto.setStatus("P");
                   List<OnlineBatchProcessDto> listOnlineBatchProcessDto =
                           _onlineBatchProcessDao.getBatchProcessDtos(batchProcessDto);
                   // When no matching row is found, nothing is written and no error is raised.
                   // When several are found, only the first is updated.
                   if (listOnlineBatchProcessDto.Count > 0)
                   {
                       OnlineBatchProcessDto onlineBatchProcessDto = listOnlineBatchProcessDto[0];
                       onlineBatchProcessDto.setStatus(status);
                       onlineBatchProcessDto.setEndTs(DateTime.Now);
                       onlineBatchProcessDto.setLastUpdTs(DateTime.Now);
                       // The updating user is taken from the context, not from the row's creator.
                       onlineBatchProcessDto.setLastUpdUserId(context.getUserId());

                       _onlineBatchProcessDao.updateBatchProcess(onlineBatchProcessDto);
                   }
               }
               catch (System.Exception e)
               {
                   applogger.fatal("Exception while Fetching OnlineBatchProcessServiceImpl.updateBatchProcess() from database." +
                           e.Message, e);

                   throw new System.Exception(
                           "Exception while Fetching OnlineBatchProcessServiceImpl.updateBatchProcess() from database." +
                           e.Message, e);
               }
               applogger.debug("Exiting OnlineBatchProcessServiceImpl.updateBatchProcess()");
           }
       
           /// <summary>
           /// Records a carrier-and-vehicle upload run for the given file and mode. The try block
           /// only logs the response text and writes a success or "not found" detail from
           /// SuccessFlag, and any exception is recorded and rethrown, which skips the end task.
           /// </summary>
           public BatchResponse executeDumpCarrierNVehicleFileDetails(SessionContext context, String sourceFile,
                                                                      bool processMode) {
               var batchResponse = new BatchResponse();
               
               BatchLogger batchLogger = new BatchLogger("CarrierNVehicleFileDetails");
               batchLogger.FilePrefix = "CarrierNVehicle_";
               batchLogger.CommonProcess("\r\nEntering in executeDumpCarrierNVehicleFileDetails().");
               // The flag maps to a mode label: true gives "Refresh" and false gives "Update"; the
               // label is passed to the start task and written as a detail.
               String mode = processMode ? "Refresh" : "Update";
               var batchProcess = batchProcessStartTask(context, IRPBatchProcessCode.UPLOAD_CARRIER_AND_VEHICLE_FILE, "",
                                                         mode);
               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                 "Entering executeDumpCarrierNVehicleFileDetails()");

               // These detail writes run before the try, so a null sourceFile throws here with no
               // error detail and no log flush.
               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                 "File Path :" + sourceFile.ToString());
               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                 "Process Mode :" + mode.ToString());
               try
               {
                   batchLogger.CommonProcess("Start - Uploading Carrier and Vehicle Details");
                   batchLogger.CommonProcess(batchResponse.toString());
                   batchLogger.CommonProcess("End - Uploading Carrier and Vehicle Details");

                   // The detail written depends only on the flag already set on batchResponse when
                   // this line runs.
                   if (batchResponse.SuccessFlag)
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Successfully completed");
                   }
                   else
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                         "File Not Found or No data found in file.");
                   }
               }
               catch (System.Exception e)
               {
                   // Truncates the stored message to 190 characters, the same as in the other
                   // jobs, so every error detail has the same bounded length.
                   if (e.Message.Length > 190)
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                         "Error :" + e.Message.Substring(0, 190));
                   }
                   else
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Error :" + e.Message);
                   }

                   batchResponse.SuccessFlag = false;
                   batchLogger.CommonProcess("Exception in executeDumpCarrierNVehicleFileDetails():");
                   batchLogger.CommonProcess("Exception Message :" + e.Message);
                   batchLogger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                   throw new System.Exception(
                           "Exception in  OnlineBatchProcessSevice.executeDumpCarrierNVehicleFileDetails() " + e.Message,
                           e);
               }
               finally
               {
                   // Counts are always written, even after an exception. The failure count is
                   // derived as TotalRecords minus SuccessRecords, for example 10 and 7 give 3.
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                        "Total number of records :" + batchResponse.TotalRecords.ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                        "Successful Records :" + batchResponse.SuccessRecords.ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                        "Failure Record :" +
                        (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                 "Exiting executeDumpCarrierNVehicleFileDetails()");

                   batchLogger.CommonProcess("Exiting executeDumpCarrierNVehicleFileDetails().");
                   if (batchLogger != null)
                       batchLogger.DisplayLog();
               }
               // Reached only when the try completes without an exception, because the catch block
               // rethrows.
               batchProcessEndTask(context, batchResponse.SuccessFlag, IRPBatchProcessCode.UPLOAD_CARRIER_AND_VEHICLE_FILE,
                                   batchProcess.BatchId);
               return batchResponse;
           }
       
           /// <summary>
           /// Census counterpart of the carrier-and-vehicle method, with the same steps, mode
           /// mapping and rethrow behaviour, tracked under CENSUS_FILE_UPLOAD.
           /// </summary>
           public BatchResponse executeDumpCensusFileDetails(SessionContext context, String sourceFile, bool processMode) {
               var batchResponse = new BatchResponse();
               BatchLogger batchLogger = new BatchLogger("CensusFileDetails");
               batchLogger.FilePrefix = "Census_";
               batchLogger.CommonProcess("\r\n Entering executeDumpCensusFileDetails().");
               // true gives "Refresh" and false gives "Update", the same mapping as the
               // carrier-and-vehicle upload.
               String mode = processMode ? "Refresh" : "Update";
               var batchProcess = batchProcessStartTask(context, IRPBatchProcessCode.CENSUS_FILE_UPLOAD, "", mode);
               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                 "Entering executeDumpCensusFileDetails()");
               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                 "File Path :" + sourceFile.ToString());
               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                 "Process Mode :" + mode.ToString());
               try
               {
                   batchLogger.CommonProcess("Start - Uploading CensusFile Details:");
                   batchLogger.CommonProcess(batchResponse.toString());
                   batchLogger.CommonProcess("End - Uploading CensusFile Details:");

                   // Chooses between the success detail and the "not found" detail only from the
                   // response flag.
                   if (batchResponse.SuccessFlag)
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Successfully completed");
                   }
                   else
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                         "File Not Found or No data found in file.");
                   }
               }
               catch (System.Exception e)
               {
                   if (e.Message.Length > 190)
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                         "Error :" + e.Message.Substring(0, 190));
                   }
                   else
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Error :" + e.Message);
                   }

                   batchResponse.SuccessFlag = false;

                   batchLogger.CommonProcess("Exception in executeDumpCensusFileDetails():");
                   batchLogger.CommonProcess("Exception Message :" + e.Message);
                   batchLogger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                   // The wrapped rethrow means batchProcessEndTask below does not run for a failed
                   // census upload.
                   throw new System.Exception(
                           "Exception in  OnlineBatchProcessSevice.executeDumpCensusFileDetails() " + e.Message, e);
               }
               finally
               {
                   // Written in finally, so totals appear in the batch details whether the run
                   // succeeded or threw.
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                        "Total number of records :" + batchResponse.TotalRecords.ToString());
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                        "Successful Records :" + batchResponse.SuccessRecords.ToString());
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                        "Failure Record :" +
                        (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                 "Exiting executeDumpCensusFileDetails()");

                   batchLogger.CommonProcess("Exiting executeDumpCensusFileDetails().");
                   if (batchLogger != null)
                       batchLogger.DisplayLog();
               }
               batchProcessEndTask(context, batchResponse.SuccessFlag, IRPBatchProcessCode.CENSUS_FILE_UPLOAD, batchProcess.BatchId);
               return batchResponse;
           }
       
           /// <summary>
           /// Runs the POLK process for a date range through the vehicle query service. Exceptions
           /// are recorded and swallowed, so the caller always gets a response, with SuccessFlag
           /// false on failure, and the batch is always closed under code "POK".
           /// </summary>
           public BatchResponse executePOLKBatchProcess(SessionContext context, DateTime fromDate, DateTime toDate) {
               var batchResponse = new BatchResponse();
               
               var resultSet = new DataSet();
               BatchLogger batchLogger = new BatchLogger("POLK");
               batchLogger.CommonProcess("Entering executePOLKBatchProcess().");
               // The start task runs outside the try, so if it throws, the exception reaches the
               // caller and nothing else is logged or closed.
               var batchProcess = batchProcessStartTask(context, "POK", "", "");
               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                "Entering executePOLKBatchProcess()");
               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                "From Date: " + fromDate.ToString(Constants.DateFormat));
               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                "To Date: " + toDate.ToString(Constants.DateFormat));
               try
               {
                   // The raw DateTime values are stored as parameters here, while the Destiny and
                   // remanufactured-plate jobs store formatted strings.
                   batchResponse.AddPara("From Date", fromDate);
                   batchResponse.AddPara("To Date", toDate);


                   batchLogger.CommonProcess("Start - POLK/Experian Process.");
                   batchResponse.Info.AppendLine("Started - POLK/Experian Process");
                   // The same batchResponse is passed in so the query service can add its counts
                   // and info text, which the finally block then reports.
                   resultSet = _iVehicleQueryService.fetchPolkBatch(context, fromDate, toDate, batchResponse);
                   // Set only after fetchPolkBatch returns, so any exception from it leaves the
                   // flag false.
                   batchResponse.SuccessFlag = true;
                   batchLogger.CommonProcess(batchResponse.toString());
                   batchResponse.Info.AppendLine("Completed - POLK/Experian Process");
                   batchLogger.CommonProcess("End - POLK/Experian Process.");
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "Successfully Completed.");
               }
               catch (System.Exception e)
               {
                   if (e.Message.Length > 190)
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                         "Error :" + e.Message.Substring(0, 190));
                   }
                   else
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Error :" + e.Message);
                   }

                   // No rethrow: the failure ends up only in the flag, the detail rows and the
                   // log.
                   batchResponse.SuccessFlag = false;
                   batchLogger.CommonProcess("Exception in POLKBatch:");
                   batchLogger.CommonProcess("Exception Message :" + e.Message);
                   batchLogger.CommonProcess("Exception StackTrace :" + e.StackTrace);
               }
               finally
               {
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                        "Record Count :" + batchResponse.TotalRecords.ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                        "Successful Records :" + batchResponse.SuccessRecords.ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                        "Failure Record :" +
                        (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Exiting executePOLKBatchProcess()");

                   batchLogger.CommonProcess("Exiting executePOLKBatchProcess().");
                   if (batchLogger != null)
                   {
                       batchLogger.DisplayLog();
                   }
               }
               // Runs after a failure too, because the catch block swallows the exception, so the
               // "POK" batch is closed with the flag false.
               batchProcessEndTask(context, batchResponse.SuccessFlag, "POK", batchProcess.BatchId);
               return batchResponse;
           }
       
           /// <summary>
           /// Runs the Destiny file generation for a date range, tracked under code "DST". The
           /// start task is inside the try, so every detail write and the end task are guarded by a
           /// null check on batchProcess.
           /// </summary>
           public BatchResponse executeDestinyBatchProcess(SessionContext context, DateTime fromDate,
                                                           DateTime toDate) {
               var batchResponse = new BatchResponse();
               BatchLogger batchLogger = new BatchLogger("DESTINY");
               batchLogger.CommonProcess("Entering executeDestinyBatchProcess().");
               // Left null if batchProcessStartTask throws; the later null checks then skip all
               // detail writes and the end task.
               OnlineBatchProcessDto batchProcess = null;

               try
               {
                   batchProcess = batchProcessStartTask(context, "DST", "", "");
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "Entering executeDestinyBatchProcess()");
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "From Date: " + fromDate.ToString(Constants.DateFormat));
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "To Date: " + toDate.ToString(Constants.DateFormat));

                   // Dates are stored as strings formatted with Constants.DateFormat, the same
                   // format used in the detail rows.
                   batchResponse.AddPara("From Date", fromDate.ToString(Constants.DateFormat));
                   batchResponse.AddPara("To Date", toDate.ToString(Constants.DateFormat));


                   batchLogger.CommonProcess("Start - Destiny Process.");
                   batchResponse.Info.AppendLine("Started - Destiny Process");
                   // The generator fills the shared batchResponse, and the finally block reports
                   // its counts.
                   _iDestinyCommandService.generateFileForDestiny(context, fromDate, toDate, batchResponse);
                   batchResponse.SuccessFlag = true;
                   batchLogger.CommonProcess(batchResponse.toString());
                   batchResponse.Info.AppendLine("Completed - Destiny Process");
                   batchLogger.CommonProcess("End - Destiny Process.");

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Successfully Completed.");
               }
               catch (System.Exception e)
               {
                   // Without a batch record there is nowhere to write the error detail, so only
                   // the log receives it.
                   if (batchProcess != null)
                   {
                       if (e.Message.Length > 190)
                       {
                           _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                             "Error :" + e.Message.Substring(0, 190));
                       }
                       else
                       {
                           _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Error :" + e.Message);
                       }
                   }

                   // The exception is swallowed, so the caller sees the failure only through
                   // SuccessFlag.
                   batchResponse.SuccessFlag = false;
                   batchLogger.CommonProcess("Exception in DestinyBatch:");
                   batchLogger.CommonProcess("Exception Message :" + e.Message);
                   batchLogger.CommonProcess("Exception StackTrace :" + e.StackTrace);
               }
               finally
               {
                   if (batchProcess != null)
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                            "Record Count :" + batchResponse.TotalRecords.ToString());

                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                            "Successful Records :" + batchResponse.SuccessRecords.ToString());

                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                            "Failure Record :" +
                            (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());

                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Exiting executeDestinyBatchProcess()");
                   }

                   batchLogger.CommonProcess("Exiting executeDestinyBatchProcess().");
                   if (batchLogger != null)
                   {
                       batchLogger.DisplayLog();
                   }
               }
               // When the start task failed, no end task runs and the response is returned with
               // SuccessFlag false.
               if (batchProcess != null)
                   batchProcessEndTask(context, batchResponse.SuccessFlag, "DST", batchProcess.BatchId);
               return batchResponse;
           }
       
           /// <summary>
           /// Runs remanufactured-plate file generation for a date range under code "REP". It has
           /// the same structure as the Destiny job: a guarded start inside the try, swallowed
           /// exceptions, and an end task only when a batch record exists.
           /// </summary>
           public BatchResponse executeRemanufacturedplatesBatchProcess(SessionContext context, DateTime fromDate,
                                                               DateTime toDate) {
               var batchResponse = new BatchResponse();
               BatchLogger batchLogger = new BatchLogger("Remanufactured Plate");
               batchLogger.CommonProcess("Entering executeRemanufacturedplatesBatchProcess().");
               OnlineBatchProcessDto batchProcess = null;

               try
               {
                   // Inside the try so a failure to open the batch is logged and reported through
                   // the response instead of being thrown.
                   batchProcess = batchProcessStartTask(context, "REP", "", "");
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "Entering executeRemanufacturedplatesBatchProcess()");
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "From Date: " + fromDate.ToString(Constants.DateFormat));
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "To Date: " + toDate.ToString(Constants.DateFormat));

                   batchResponse.AddPara("From Date", fromDate.ToString(Constants.DateFormat));
                   batchResponse.AddPara("To Date", toDate.ToString(Constants.DateFormat));


                   batchLogger.CommonProcess("Start - Remanufactured Plate Process.");
                   batchResponse.Info.AppendLine("Started - Remanufactured Plate Process");
                   // The plate service writes its counts and info into the shared batchResponse.
                   _iRemanufacturedPlateCommandService.generateFileForRemanufacturedPlate(context, fromDate, toDate, batchResponse);
                   // Reached only when generation returns normally.
                   batchResponse.SuccessFlag = true;
                   batchLogger.CommonProcess(batchResponse.toString());
                   batchResponse.Info.AppendLine("Completed - Remanufactured Plate Process");
                   batchLogger.CommonProcess("End - Remanufactured Plate Process.");

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Successfully Completed.");
               }
               catch (System.Exception e)
               {
                   // Skips the error detail when no batch record could be opened.
                   if (batchProcess != null)
                   {
                       if (e.Message.Length > 190)
                       {
                           _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                             "Error :" + e.Message.Substring(0, 190));
                       }
                       else
                       {
                           _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Error :" + e.Message);
                       }
                   }

                   batchResponse.SuccessFlag = false;
                   batchLogger.CommonProcess("Exception in RemanufacturedPlateBatch:");
                   batchLogger.CommonProcess("Exception Message :" + e.Message);
                   batchLogger.CommonProcess("Exception StackTrace :" + e.StackTrace);
               }
               finally
               {
                   // The count details are written only when a batch record exists; the log is
                   // flushed in either case.
                   if (batchProcess != null)
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                            "Record Count :" + batchResponse.TotalRecords.ToString());

                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                            "Successful Records :" + batchResponse.SuccessRecords.ToString());

                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                            "Failure Record :" +
                            (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());

                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Exiting executeRemanufacturedplatesBatchProcess()");
                   }

                   batchLogger.CommonProcess("Exiting executeRemanufacturedplatesBatchProcess().");
                   if (batchLogger != null)
                   {
                       batchLogger.DisplayLog();
                   }
               }
               // Only a successfully opened batch is closed; the flag reflects whether generation
               // threw.
               if (batchProcess != null)
                   batchProcessEndTask(context, batchResponse.SuccessFlag, "REP", batchProcess.BatchId);
               return batchResponse;
           }

           /// <summary>
           /// Runs the PRISM suspension job under code "PSR" using the caller's response object.
           /// Failures are recorded and rethrown, which skips the end task, and on success the
           /// response the suspension service returns is passed back.
           /// </summary>
           public BatchResponse executePrismSuspension(SessionContext context, BatchResponse batchResponse, DateTime rundate, string eleDelType) {
               BatchLogger batchLogger = new BatchLogger("PRISM");
               batchLogger.CommonProcess("Entering executePrismSuspension().");
               // Opened outside the try, so a failure here propagates before any detail or log
               // entry.
               var batchProcess = batchProcessStartTask(context, "PSR", "", "");
               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Entering executePrismSuspension()");
               try
               {
                   batchLogger.CommonProcess("Start - Prism Suspension Batch process.");
                   // batchResponse is passed by ref and also assigned the return value, so the
                   // method continues with whichever object the service leaves in place.
                   batchResponse = _iSuspensionCommandService.generatePrismSuspension(context, rundate, ref batchResponse, eleDelType);
                   batchLogger.CommonProcess(batchResponse.toString());
                   batchLogger.CommonProcess("End - Prism Suspension Batch process.");
               }
               catch (System.Exception e)
               {
                   // If the service threw, the flag is set on the response this method holds at
                   // that point, which the service may already have replaced through the ref
                   // parameter.
                   batchResponse.SuccessFlag = false;

                   if (e.Message.Length > 190)
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                         "Error :" + e.Message.Substring(0, 190));
                   }
                   else
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Error :" + e.Message);
                   }

                   batchLogger.CommonProcess("Exception in executePrismSuspension():");
                   batchLogger.CommonProcess("Exception Message :" + e.Message);
                   batchLogger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                   // The rethrow means batchProcessEndTask is not called for a failed PRISM run.
                   throw new System.Exception(
                           "Exception in  OnlineBatchProcessSevice.executePrismSuspension() " + e.Message, e);
               }
               finally
               {

                   // Counts come from the response held after the call, so they reflect what the
                   // service recorded.
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "Total number of records :" +
                                                                     batchResponse.TotalRecords.ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "Successful Records :" +
                                                                     batchResponse.SuccessRecords.ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "Failure Record :" +
                                                                     (batchResponse.TotalRecords -
                                                                      batchResponse.SuccessRecords).ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Exiting executePrismSuspension()");

                   batchLogger.CommonProcess("Exiting executePrismSuspension().");
                   if (batchLogger != null)
                       batchLogger.DisplayLog();
               }
               batchProcessEndTask(context, batchResponse.SuccessFlag, "PSR", batchProcess.BatchId);
               return batchResponse;
           }

       /// <summary>
       /// Runs a tear suspension for a run date and letter type under the SUSPENSION code.
       /// Exceptions are swallowed, so the batch is always closed and a summary mail is always
       /// sent, and the counts come from the service's response.
       /// </summary>
       public BatchResponse executeTearSuspension(SessionContext context, DateTime runDt, string letterType, string eleDelType,
                                                          string processMode) {
               var countResponse = new BatchResponse();
               // Builds the log file name from the letter type, for example letter type "X" gives
               // "Suspension_X". It is used when the log is flushed.
               var fileName = "Suspension_" + letterType;
               BatchLogger batchLogger = new BatchLogger("Suspension");
               batchLogger.CommonProcess("Entering executeTearSuspension().");
               // The token lets the finally block stop the KeepAliveIIS task once the job ends,
               // whether it succeeded or failed.
               CancellationTokenSource cts = new CancellationTokenSource();
               CancellationToken ct = cts.Token;
               // KeepAliveIIS runs on a separate task while the job works; the returned task is
               // not awaited, and the method only signals it through cts.Cancel.
               var completed = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, IRPBatchProcessCode.SUSPENSION, ct, cts), ct);
               // Code-table descriptions for the letter type and the process mode, in the user's
               // language, are passed to the start task as its labels.
               var modedesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("SUSLIST", letterType, context.UserLanguagePref);
               var mode = _iCodeTableQueryService.getCodeTableDescWithHyphen("OPRMODE", processMode, context.UserLanguagePref);
               var batchProcess = batchProcessStartTask(context, IRPBatchProcessCode.SUSPENSION, modedesc, mode);
               
               // This description is what the process-mode detail line shows, separate from the
               // code-table text given to the start task.
               var currentMode = getSuspensionLetterDesc(letterType);

               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Entering executeTearSuspension()");
               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                 "Run Date is :" + StringUtil.DateToString(runDt));
               _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Process Mode :" + currentMode);

               try
               {
                   batchLogger.CommonProcess("Start -  Locking Batch process.");
                   // The response from the suspension service replaces the empty one created
                   // above, so the counts reported later come from the service.
                   countResponse = _iSuspensionCommandService.generateTearSuspension(runDt, context, batchLogger, letterType,
                                                                                     eleDelType, processMode);
                   batchLogger.CommonProcess(countResponse.toString());
                   batchLogger.CommonProcess("End -  Locking Batch process.");
               }
               catch (System.Exception e)
               {
                   // If the service threw, countResponse is still the empty object created at the
                   // top, so the counts written in finally are its starting values.
                   countResponse.SuccessFlag = false;

                   if (e.Message.Length > 190)
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                         "Error :" + e.Message.Substring(0, 190));
                   }
                   else
                   {
                       _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Error :" + e.Message);
                   }

                   batchLogger.CommonProcess("Exception in executeTearSuspension():");
                   batchLogger.CommonProcess("Exception Message :" + e.Message);
                   batchLogger.CommonProcess("Exception StackTrace :" + e.StackTrace);

                   // Appends a blank line to the info text before logging the response, so the
                   // failure entry ends with a separator.
                   countResponse.Info.AppendLine(" ");
                   batchLogger.CommonProcess(countResponse.toString());
               }
               finally
               {
                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "Total number of records :" +
                                                                     countResponse.TotalRecords.ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "Successful Records :" +
                                                                     countResponse.SuccessRecords.ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess,
                                                                     "Failure Record :" +
                                                                     (countResponse.TotalRecords -
                                                                      countResponse.SuccessRecords).ToString());

                   _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Exiting executeTearSuspension()");

                   batchLogger.CommonProcess("Exiting executeTearSuspension().");
                   if (batchLogger != null)
                       batchLogger.DisplayLogByDiffFileNameSingFolder(fileName);
                   // Cancels the keep-alive task in finally so it is signalled even when the job
                   // failed.
                   cts.Cancel();
               }
               // Always reached, because the catch block does not rethrow, so the batch is closed
               // with the resulting flag.
               batchProcessEndTask(context, countResponse.SuccessFlag, IRPBatchProcessCode.SUSPENSION, batchProcess.BatchId);
               String subject = AppResources.hdrLockingBatchProcess;
               // The summary mail goes out on success and failure alike, using the logger's text
               // and the response counts.
               Mailsender(subject, batchLogger, countResponse, context);
               return countResponse;
           }

   }
}
