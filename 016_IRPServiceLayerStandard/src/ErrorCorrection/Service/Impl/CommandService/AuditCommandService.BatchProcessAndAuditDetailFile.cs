/*
 * Records batch-run start and end rows, and loads audit request files from a drop folder into the
 * database before generating output files from them. batchProcessStartTask inserts a pending ("P")
 * batch row and a "Start" detail. batchProcessEndTask later finds that pending row, writes an
 * "End" detail and sets it to "C" or "E" through updateBatchProcess. AuditGenerateDetailFile reads
 * every SFTPIA*.MOFREQST file and inserts the new request rows and one upload row per file in a
 * single transaction. After the commit it calls generateMOFFile and archives the source files; if
 * that stage throws, it deletes the request rows it inserted.
 */
#region Dependencies

using IRPDataLayer.Standard.dao;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using System.Web;
using Utility.Standard.Vo.Enterprise;
using System.Threading;

#endregion

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    public partial class AuditCommandService : IAuditCommandService
    {
        #region methods

        /// <summary>
        /// Opens a batch run: inserts a pending "P" row, then a "Start" detail for it. The returned
        /// DTO carries the new BatchId, which the caller passes back to batchProcessEndTask.
        /// </summary>
        public OnlineBatchProcessDto batchProcessStartTask(SessionContext context, string batchProcessCode, string subBatchProcess, string ProcessMode)
        {
            // When getipAddress() returns null, the workstation id is recorded instead of the IP
            // address.
            string ipAddress = (null == context.getipAddress()) ? context.WorkstationId : context.IPAddress;
            // DateTime.MinValue is the end time until updateBatchProcess stamps the real one.
            OnlineBatchProcessDto onlineBatchProcessDto = insertBatchProcess(context, context.UserId, batchProcessCode, "P", DateTime.MinValue, ipAddress, subBatchProcess, ProcessMode);
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start");
            return onlineBatchProcessDto;
        }

        /// <summary>
        /// Same as the overload below with the session context moved to the last parameter.
        /// </summary>
        public void batchProcessEndTask(bool successFlag, string batchProcessCode, int batchId, SessionContext context)
        {
            batchProcessEndTask(context, successFlag, batchProcessCode, batchId);
        }
        public void batchProcessEndTask(SessionContext context, bool successFlag, string batchProcessCode, int batchId)
        {
            OnlineBatchProcessDto batchprocessDto = new OnlineBatchProcessDto();
            batchprocessDto.BatchId = batchId;
            batchprocessDto.setCreateUserId(context.getUserId());
            batchprocessDto.setBatchCode(batchProcessCode);
            batchprocessDto.setStatus("P");
            // The lookup matches batch id, creating user, code and pending status "P". A run that
            // has already ended, or was opened by another user, yields no rows, and then nothing
            // is written at all.
            List<OnlineBatchProcessDto> batchProcessList =  _onlineBatchProcessDao.getBatchProcessDtos(batchprocessDto);
            if(batchProcessList.Count > 0)
            {

            // The "End" detail is written before the status update, because updateBatchProcess
            // only finds the row while it is still "P".
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcessList[0], "End");
            if (successFlag == true)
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
        /// Same as the overload below with the session context moved to the last parameter.
        /// </summary>
        public void updateBatchProcess( string batchProcessCode, string status,int batchId, SessionContext context)
        {
            updateBatchProcess(context,batchProcessCode, status, batchId);
        }      

        /// <summary>
        /// Closes the pending run matching batchId and batchProcessCode by setting the given status
        /// and the end and last-update times. If no pending row matches, nothing changes. Any
        /// failure is logged and rethrown wrapped in a new Exception.
        /// </summary>
        public void updateBatchProcess( SessionContext context,string batchProcessCode,string status,int batchId)
        {
            Applogger.debug("Entering AuditCommandService.updateBatchProcess()");
            try
            {
                OnlineBatchProcessDto batchprocessDto = new OnlineBatchProcessDto();
                batchprocessDto.BatchId = batchId;
                batchprocessDto.setBatchCode(batchProcessCode);
                batchprocessDto.setStatus("P");
                // Unlike batchProcessEndTask, this lookup does not filter on the creating user.
                List<OnlineBatchProcessDto> batchProcessList = _onlineBatchProcessDao.getBatchProcessDtos(batchprocessDto);
                if (batchProcessList.Count > 0)
                {
                    // Only the first matching row is updated.
                    OnlineBatchProcessDto onlineBatchProcessDto = batchProcessList[0];
                    onlineBatchProcessDto.setStatus(status);
                    onlineBatchProcessDto.setEndTs(DateTime.Now);
                    onlineBatchProcessDto.setLastUpdTs(DateTime.Now);
                    onlineBatchProcessDto.setLastUpdUserId(context.getUserId());

                    _onlineBatchProcessDao.updateBatchProcess(onlineBatchProcessDto);
                }
                
            }
            catch (Exception generalException)
            {
                Applogger.fatal("Exception while Fetching AuditCommandService.updateBatchProcess() from database." + generalException.Message, generalException);
                throw new Exception("Exception while Fetching AuditCommandService.updateBatchProcess() from database." + generalException.Message, generalException);
            }
            Applogger.debug("Exiting AuditCommandService.updateBatchProcess()");
        }
        /// <summary>
        /// Same as the overload below with the session context moved to the last parameter.
        /// </summary>
        public OnlineBatchProcessDto insertBatchProcess(string userId, string batchProcessCode, string status, DateTime endTime, string ipAddress, string subBatchProcess, string processMode, SessionContext context)
        {
            return insertBatchProcess(context,userId, batchProcessCode, status, endTime, ipAddress, subBatchProcess, processMode);
        }  
        /// <summary>
        /// Builds and inserts a batch row with a fresh id from the DAO and returns it. Start and
        /// last-update times are now, and the office comes from the context. Failures are logged
        /// and rethrown wrapped.
        /// </summary>
        public OnlineBatchProcessDto insertBatchProcess(SessionContext context,string  userId, string batchProcessCode,string status, DateTime endTime,string ipAddress, string subBatchProcess, string processMode)
        {
            Applogger.debug("Entering AuditCommandService.insertBatchProcess()");
            OnlineBatchProcessDto onlineBatchProcessDto = new OnlineBatchProcessDto();
            try
            { 
                int batchIdNo = _onlineBatchProcessDao.getBatchIdNo();
                onlineBatchProcessDto.setBatchId(batchIdNo);
                onlineBatchProcessDto.setBatchCode(batchProcessCode);
                onlineBatchProcessDto.setCreateUserId(userId);
                onlineBatchProcessDto.EmailAddr = "";
                onlineBatchProcessDto.setEndTs(endTime);
                // The IP address column holds subBatchProcess and processMode joined by '#', for
                // example "A" and "B" give "A#B". The real address or workstation id goes into
                // WorkStationId below.
                onlineBatchProcessDto.setIPAddress(subBatchProcess+"#"+processMode);
                onlineBatchProcessDto.setLastUpdTs(DateTime.Now);
                onlineBatchProcessDto.setLastUpdUserId(userId);
                onlineBatchProcessDto.setOfficeId(context.getOfficeId());
                onlineBatchProcessDto.setStartTs(DateTime.Now);
                onlineBatchProcessDto.setStatus(status);
                onlineBatchProcessDto.setWorkStationId(ipAddress);
               
                _onlineBatchProcessDao.insertBatchProcess(onlineBatchProcessDto);
                  
            }
            catch (Exception generalException)
            {
                Applogger.fatal("Exception while Fetching AuditCommandService.insertBatchProcess() from database." + generalException.Message, generalException);
                throw new Exception("Exception while Fetching AuditCommandService.insertBatchProcess() from database." + generalException.Message, generalException);
            }
            Applogger.debug("Exiting AuditCommandService.insertBatchProcess()");
            return onlineBatchProcessDto;
        }

        /// <summary>
        /// Loops until cancelled or until an exception is thrown synchronously. Each pass sleeps
        /// TimeInMilisecond and then sends a GET to urlForActivateIIS and waits for it to finish.
        /// Failures of the request itself do not end the loop.
        /// </summary>
        private static void KeepAliveIIS(DateTime StartDateTime, string ProcessCode , CancellationToken cancellationToken , CancellationTokenSource cancellationTokenSource)
        {
            while (true)
            {
                // Cancellation is checked only after a full sleep and a completed request, so
                // stopping can lag by up to TimeInMilisecond plus the request time.
                TimeSpan ts = TimeSpan.FromMilliseconds(TimeInMilisecond);
                Thread.Sleep(ts);
                HttpClient httpClient = new HttpClient();
                try
                {
                    // The empty continuation absorbs a faulted or cancelled request, so Wait
                    // returns normally and the loop continues.
                    httpClient.GetAsync(urlForActivateIIS).ContinueWith(t => { }).Wait();
                    if (cancellationToken.IsCancellationRequested)
                    {
                        // The source passed in by the caller is disposed here once cancellation
                        // has been seen.
                        cancellationTokenSource.Dispose();
                        break;
                    }
                }
                catch (Exception)
                {
                    break;
                }
                finally
                {
                    httpClient.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns a BatchResponse carrying the success flag, counts and a log text. A missing
        /// folder, no files or a wrong extension add an error to errors but still report success.
        /// Any exception sets the flag to false and sends a failure email.
        /// </summary>
        public BatchResponse AuditGenerateDetailFile(SessionContext context, AppErrors errors)
        {
            Applogger.debug("Entering AuditCommandService.AuditGenerateDetailFile()");
           
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.SuccessFlag = false;

            batchResponse.AddPara("RunDate", StringUtil.DateTimeToString(DateTime.Now));
      
            batchResponse.Info.AppendLine("Entered in AuditCommandService.AuditGenerateDetailFile()");
            int SuccessCount = 0;
            int Totalcount = 0;
            int SkipCount = 0;
            List<McsIrOnaudRequestDto> mcsIrOnaudRequestDtoList = new List<McsIrOnaudRequestDto>();
            List<McsFileUploadDto> mcsFileUploadDtoList = new List<McsFileUploadDto>();
          

            // ReadCommitted isolation, with a timeout of TransactionTimeout minutes from settings.
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0);
            TransLog transLog = new TransLog();
            string[] fileList;
            string archiverFilePath = ReportFolderPath.IRP.AuditMOFRequestArchive;
            try
            {
           
                // If the scope is left without Complete, for example on an early return or an
                // exception, the database work inside it is rolled back.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    string sourceFilePath = ReportFolderPath.IRP.AuditSelectionReadFiles;

                    string srcPath = sourceFilePath;
                    if (!Directory.Exists(srcPath))
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1291));
                        batchResponse.SuccessFlag = true;
                        return batchResponse;
                    }
                    // Only files whose names start with SFTPIA are picked up.
                    fileList = Directory.GetFiles(srcPath, "SFTPIA*.*");
                    if (fileList.Length == 0)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1291));
                        batchResponse.SuccessFlag = true;
                        return batchResponse;
                    }
                    // Every file must end in the MOFREQST extension, compared case-insensitively
                    // after the last '.'. For example "SFTPIA1.mofreqst" passes but "SFTPIA1.txt"
                    // stops the whole run before anything is inserted.
                    for (int i = 0; i < fileList.Length; i++)
                    {
                        if (!fileList[i].Split('.').Last().equalsIgnoreCase("MOFREQST"))
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPAUDSEL25));
                            batchResponse.SuccessFlag = true;
                            return batchResponse;
                        }
                    }
                    // The archive folder is created up front so the move step after the commit has
                    // a target.
                    if (!Directory.Exists(archiverFilePath))
                    {
                        Directory.CreateDirectory(archiverFilePath);

                    }

                    int DuplicatCount = 0;
                    if (fileList.Length != 0)

                    {
                        for (int fileCount = 0; fileCount < fileList.Length; fileCount++)
                        {
                            List<McsIrOnaudRequestDto> mcsIrOnaudRequestDtolistTemp = new List<McsIrOnaudRequestDto>();
                            McsFileUploadDto mcsFileUploadDto = new McsFileUploadDto();
                            mcsFileUploadDto.FilePath = fileList[fileCount];
                           
                            // Parses the file's lines into the temporary list; malformed lines are
                            // only noted in batchResponse.Info.
                            getMcsIrOnaudRequestDto(mcsIrOnaudRequestDtolistTemp, fileList[fileCount], batchResponse);
                            getMcsFileUploadDto(context, mcsFileUploadDto, fileList[fileCount]);

                            for (int j = 0; j < mcsIrOnaudRequestDtolistTemp.Count; j++)
                            {

                                // A row counts as a duplicate when an existing request has the
                                // same account, fleet, expiry year, expiry month and case number.
                                McsIrOnaudRequestDto duplicatMcsIrOnaudRequestDto = _mcsIrOnaudRequestDao.getMcsIrOnaudRequestDtobyACFLFLYY(mcsIrOnaudRequestDtolistTemp[j].AccountNbr, mcsIrOnaudRequestDtolistTemp[j].FlNbr, mcsIrOnaudRequestDtolistTemp[j].ExpCcyy, mcsIrOnaudRequestDtolistTemp[j].ExpMm, mcsIrOnaudRequestDtolistTemp[j].CaseNbr);
                                // Duplicates are logged and not inserted. New rows are stamped
                                // with the user, office and time, inserted, and kept in
                                // mcsIrOnaudRequestDtoList for generation and possible deletion.
                                if (null != duplicatMcsIrOnaudRequestDto)
                                {
                                    batchResponse.Info.AppendLine("Duplicat record Found for Account Number : " + mcsIrOnaudRequestDtolistTemp[j].AccountNbr + " Fleet No : " + mcsIrOnaudRequestDtolistTemp[j].FlNbr.ToString("000") + " Expiry Year : " + mcsIrOnaudRequestDtolistTemp[j].ExpCcyy + " Expiry Month : " + mcsIrOnaudRequestDtolistTemp[j].ExpMm + "Case No :" + mcsIrOnaudRequestDtolistTemp[j].CaseNbr);
                                    DuplicatCount++;
                                }
                                else
                                {
                                    mcsIrOnaudRequestDtolistTemp[j].LastUpdTs = DateTime.Now;
                                    mcsIrOnaudRequestDtolistTemp[j].LastUpdUserid = context.UserId;
                                    mcsIrOnaudRequestDtolistTemp[j].OfficeId = context.OfficeId;
                                    _mcsIrOnaudRequestDao.insertMcsIrOnaudRequestDto(mcsIrOnaudRequestDtolistTemp[j]);
                                    mcsIrOnaudRequestDtoList.Add(mcsIrOnaudRequestDtolistTemp[j]);
                                }
                                // Totalcount includes duplicates, so a run of only duplicates
                                // still has Totalcount > 0 and reaches generateMOFFile with an
                                // empty list.
                                Totalcount++;

                            }
                          
                            // An upload row is inserted for every file, whether or not any of its
                            // records were new.
                            _mcsFileUploadDao.insertMcsFileUploadDto(mcsFileUploadDto);
                            mcsFileUploadDtoList.Add(mcsFileUploadDto);
                        }
                    }
                    // When no record was read from any file, the flag stays false and a problem
                    // email is sent, but the transaction still commits the upload rows.
                    if (Totalcount > 0)
                    {
                        batchResponse.SuccessFlag = true;
                    }
                    else
                    {
                        EmailVo emailVOobj = new EmailVo();
                        emailVOobj.Subject = "Audit Generate Detail file Problem";
                        errors.addAppErrors(_iCorrespondenceQueryService.sendEmail("AUG", "IRP", null, emailVOobj, ""));

                    }
                    // Commits the inserts, so file generation and archiving run outside the
                    // transaction.
                    transactionScope.Complete();
                }
                if (Totalcount > 0)
                {
                    try
                    {

                        // The counters are passed by ref, so generateMOFFile can change SkipCount,
                        // Totalcount and SuccessCount before they are copied into the response.
                        generateMOFFile(mcsIrOnaudRequestDtoList, mcsFileUploadDtoList, batchResponse, ref SkipCount, ref Totalcount, ref SuccessCount);
                        if (fileList.Length != 0)
                        {
                            for (int i = 0; i < fileList.Length; i++)
                            {
                                // The archive path is joined to the file name by plain
                                // concatenation, so AuditMOFRequestArchive must end with a path
                                // separator. The name is the part after the last separator.
                                string destFileName = archiverFilePath + Path.GetFileName(fileList[i]);
                                // An earlier file with the same name in the archive is replaced.
                                if (File.Exists(destFileName))
                                    File.Delete(destFileName);
                                File.Move(fileList[i], destFileName);
                            }
                        }
                    }
                    catch (Exception exception)
                    {

                        // The inserted request rows are already committed, so on failure they are
                        // removed by Uid instead of rolled back. Upload rows and any files already
                        // moved stay as they are. The exception then goes to the outer catch.
                        foreach (McsIrOnaudRequestDto deleteMcsIrOnaudRequestDto in mcsIrOnaudRequestDtoList)
                        {
                            _mcsIrOnaudRequestDao.deleteMcsIrOnaudRequestDto(deleteMcsIrOnaudRequestDto.Uid);
                        }
                        throw exception;
                    }
                }
                // On the early-return paths these counts keep their defaults.
                batchResponse.SuccessRecords = SuccessCount;
                batchResponse.TotalRecords = Totalcount;


            }
            catch (Exception exception)
            {
                // Reached for failures inside the transaction, which are rolled back, and for
                // rethrown generation or archive failures. The exception is recorded in the
                // response and a failure email is sent instead of rethrowing.
                batchResponse.SuccessFlag = false;
                batchResponse.Info.Append("Exception while AuditCommandService.AuditGenerateDetailFile()" + exception.Message);
                batchResponse.InsertException(exception);
                EmailVo emailVOobj = new EmailVo();
                emailVOobj.Subject = "Audit Generate Detail file failed";
                errors.addAppErrors(_iCorrespondenceQueryService.sendEmail("AUG", "IRP", null, emailVOobj, ""));
            }

            Applogger.debug("Exiting AuditCommandService.AuditGenerateDetailFile()");
            return batchResponse;
        }
        /// <summary>
        /// Appends the parsed records to the given list and returns that same list.
        /// </summary>
        protected List<McsIrOnaudRequestDto> getMcsIrOnaudRequestDto(List<McsIrOnaudRequestDto> mcsIrOnaudRequestDtoList, string path, BatchResponse batchResponse)
        {
            using (TextReader tr = new StreamReader(path))
            {
            List<string> FileContentList = new List<string>();
            string FileContent;
            while ((FileContent = tr.ReadLine()) != null)
                FileContentList.Add(FileContent.Trim());

            // Lines are trimmed and blank lines dropped, so the length check below applies to the
            // trimmed text.
            FileContentList = FileContentList.Where(x => x.Trim() != string.Empty).ToList();
            foreach (string FileContentTemp in FileContentList)
            {


                // Only lines exactly 42 characters long are parsed, by fixed columns: record type
                // 0–6 (7), request date 7–16 (10), account 17–25 (9), case 26–32 (7), expiry year
                // 33–36 (4), expiry month 37–38 (2), fleet 39–41 (3). 7+10+9+7+4+2+3 = 42.
                if (FileContentTemp.Trim().Length == 42)
                {
                    McsIrOnaudRequestDto mcsIrOnaudRequestDto = new McsIrOnaudRequestDto();
                    mcsIrOnaudRequestDto.AccountNbr = FileContentTemp.Substring(17, 9).ConvertToInt();
                    mcsIrOnaudRequestDto.CaseNbr = FileContentTemp.Substring(26, 7);
                    mcsIrOnaudRequestDto.ExpCcyy = (short)FileContentTemp.Substring(33, 4).ConvertToInt();
                    mcsIrOnaudRequestDto.ExpMm = (short)FileContentTemp.Substring(37, 2).ConvertToInt();
                    mcsIrOnaudRequestDto.FlNbr = (short)FileContentTemp.Substring(39, 3).ConvertToInt();
                    mcsIrOnaudRequestDto.RecordType = FileContentTemp.Substring(0, 7);
                    mcsIrOnaudRequestDto.RequestDt = FileContentTemp.Substring(7, 10);
                    // Uid starts at 0 here; the rows are later deleted by Uid if file generation
                    // fails.
                    mcsIrOnaudRequestDto.Uid = 0;
                    mcsIrOnaudRequestDtoList.Add(mcsIrOnaudRequestDto);
                }
                else
                {
                    // A line of any other length is skipped with only this note, and the file
                    // still counts as processed.
                    batchResponse.Info.AppendLine("File  format is not Correct.");
                }
            }
            tr.Close();
            }
            return mcsIrOnaudRequestDtoList;
        }
        /// <summary>
        /// Fills the given upload DTO in place and returns it, using the path, the session user and
        /// office, and the current time.
        /// </summary>
        protected McsFileUploadDto getMcsFileUploadDto(SessionContext context, McsFileUploadDto mcsFileUploadDto, string path)
        {
            // The file name is the text after the last backslash, for example
            // C:\in\SFTPIA1.MOFREQST gives SFTPIA1.MOFREQST. A path with no backslash is kept
            // whole.
            mcsFileUploadDto.FileNm = path.Split('\\').Last();
            mcsFileUploadDto.FilePath = path;
            mcsFileUploadDto.FileStatInd = "U";
            mcsFileUploadDto.LoadDt = DateTime.Today;
            // LoadId joins the user id, the current time in culture-dependent text and the current
            // millisecond.
            mcsFileUploadDto.LoadId = context.UserId + System.DateTime.Now.ToString() + System.DateTime.Now.Millisecond.ToString();
            mcsFileUploadDto.LogFilePath = " ";
            mcsFileUploadDto.CreateTs = DateTime.Now;
            mcsFileUploadDto.CreateUserid = context.UserId;
            mcsFileUploadDto.EndTs = DateTime.Now;
            mcsFileUploadDto.LastUpdTs = DateTime.Now;
            mcsFileUploadDto.LastUpdUserid = context.UserId;
            mcsFileUploadDto.OfficeId = context.OfficeId;
            return mcsFileUploadDto;
        }

        #endregion
    }
}
