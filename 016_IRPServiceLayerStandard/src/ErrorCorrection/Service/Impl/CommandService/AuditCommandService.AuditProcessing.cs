/*
 * Reads fixed-width audit result files from a read folder, writes audit, fee, jurisdiction and
 * control rows, and locks or unlocks the related carrier accounts. auditProcessing drives the run:
 * it checks the folder and the file names, then reads each file line by line and branches on the
 * first seven characters of each line. The audit and fee objects are held across lines and across
 * files, so detail lines work on the audit last read from a CLOSED or RCLOSED line. Files that
 * pass are moved to the archive folder, and only when every file passes does a second pass turn
 * audit credits into invoices and refund records. The batch record is opened at the start and is
 * always closed in the finally block.
 */
#region Using Directives
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.dao;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.ICommand;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants.NotificationType;

#endregion Using Directives

using IAuditCommandService = IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditCommandService;
namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    public partial class AuditCommandService : IAuditCommandService
    {
        #region HST

        /// <summary>
        /// Returns 8/13 of amount when isOutOfCanada is true and amount unchanged otherwise. For
        /// example, 130 becomes 80 out of Canada and stays 130 inside. The division is done in
        /// double and is not rounded here, so 100 gives 61.538...
        /// </summary>
        double calculateHSTRST(double amount, bool isOutOfCanada)
        {

            double newAmount = 0;
            if (isOutOfCanada == true)
            {
                newAmount = (8 * amount) / 13;
            }
            else
            {
                newAmount = amount;
            }

            return newAmount;
        }
        /// <summary>
        /// Maps a location to "1" only when AppUtil.getCountryCode returns exactly "CA", and to "2"
        /// for any other result. The == comparison is ordinal and case-sensitive, so null, empty or
        /// a lowercase "ca" all give "2".
        /// </summary>
        public string getCountryCode(string jurOrPurchaseLocation)
        {
            string countryCode = string.Empty;
            countryCode = AppUtil.getCountryCode(jurOrPurchaseLocation);
            if (countryCode == "CA")
            {
                countryCode = "1";
            }
            else
            {
                countryCode = "2";
            }

            return countryCode;

        }

        #endregion HST

        #region auditProcessing

        /// <summary>
        /// Reads every "SFTPIA*.*" file in the audit read folder and stores the audit, fee and
        /// jurisdiction records from each one. It locks or unlocks the matching carrier accounts,
        /// archives each file that passes, and then raises invoices and refund records for audit
        /// credits. The caller's errors collect folder and file-name problems, and appErrors
        /// collects the content problems of the file being read.
        /// </summary>
        public BatchResponse auditProcessing(SessionContext context, AppErrors errors)
        {
            Applogger.debug("Entering AuditCommandService.auditProcessing()");
            BatchResponse batchResponse = new BatchResponse();
            // SuccessFlag starts false and is reassigned by each check below. The value left at
            // the end is what the finally block passes to batchProcessEndTask.
            batchResponse.SuccessFlag = false;

            batchResponse.AddPara("RunDate", StringUtil.DateTimeToString(DateTime.Now));
            batchResponse.Info.AppendLine("Entered in AuditCommandService.auditProcessing()");
            // Messages given to mBatchLogger are shown through DisplayLog in the finally block,
            // including on early returns and exceptions.
            BatchLogger mBatchLogger = new BatchLogger("AuditProcess");
            mBatchLogger.CommonProcess("Entering AuditCommandService.auditProcessing().");

            // Opens the batch-process record whose BatchId the finally block uses to close the
            // batch. Every insertBatchProcessDetail call in this method writes under this record.
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, Utility.Standard.Util.Constants.AuditBatchProcessCode.Audit_process, "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, $"Entering auditProcessing()");

            List<String> auditFleetYear = new List<string>();
            List<Int32> auditFleetNumberAmt = new List<Int32>();
            List<string> tDate = new List<string>();
            List<string> messageList = new List<string>();
            int successfulRecord = 0;
            int totalRecord = 0;

            // appErrors holds the content problems of one file and is replaced at the start of
            // each file. mailError keeps the result of the most recent failure email and is merged
            // into errors before the early return after the loop.
            AppErrors appErrors = new AppErrors();
            AppErrors mailError = new AppErrors();

            TransactionOptions txnOptions = new TransactionOptions();
            txnOptions.IsolationLevel = IsolationLevel.ReadUncommitted;
            txnOptions.Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0);
            var txnScope = new TransLog();

            // Only files whose processing leaves SuccessFlag true are moved into this folder.
            // Failed files stay in the read folder.
            string archiver = (ReportFolderPath.IRP.AuditMOFResultArchive);

            string[] files = null;
            try
            {
                // filename and dir both hold the read folder path, not the path of a file.
                string filename = ReportFolderPath.IRP.AuditProcessReadFile;

                string dir = filename;

                // A missing folder adds GEN1291 but sets SuccessFlag true. The check further down
                // then returns early, and the batch is still closed with a true flag.
                if (!Directory.Exists(dir))
                {
                    errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1291));
                    batchResponse.Info.AppendLine("File Does not Exits");
                    batchResponse.SuccessFlag = true;
                }
                // The scan runs only when extractErrors gives null, which is how this code treats
                // an error-free collection. A missing folder therefore skips the scan and leaves
                // files null.
                if (AppUtil.extractErrors(errors) == null)
                {
                    // Only names beginning with SFTPIA in the read folder itself are listed;
                    // subfolders are not searched. An empty result adds GEN1291 with SuccessFlag
                    // true, just like a missing folder.
                    files = Directory.GetFiles(dir, "SFTPIA*.*");
                    if (files.Length == 0)
                    {
                        errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1291));
                        batchResponse.SuccessFlag = true;
                    }

                    else
                    {
                        // Every listed file must have the extension MOFRESLT, compared without
                        // case, where the extension is the text after the last dot of the full
                        // path. A single bad name adds IRPGEN342 and, through the check below,
                        // stops the whole run before any file is read, so good files in the same
                        // folder are not read in this run.
                        for (int findex = 0; findex < files.Length; findex++)
                        {
                            if (StringUtil.equalsIgnoreCase(files[findex].Split('.').Last(), "MOFRESLT") == false)
                            {
                                errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPGEN342));
                                batchResponse.SuccessFlag = true;
                            }
                        }
                    }
                }



                // Any folder or name error returns here. The finally block still writes the batch
                // details and closes the batch.
                if (AppUtil.extractErrors(errors) != null)
                {
                    batchResponse.Info.Append("Exception while AuditCommandService.auditSelection()" + AppUtil.extractString(errors));
                    return batchResponse;
                }

                if (!Directory.Exists(archiver))
                {
                    Directory.CreateDirectory(archiver);
                }

                // These objects are declared outside the file loop and passed by ref to the
                // parsing helpers, which may replace them or set them to null. The audit held here
                // is the one that JURRDTL, REOPEND and RCLOSED lines work with, and it carries
                // over from one file into the next.
                McsIrAuditjursummaryDto mcsIrAuditjursummaryDto = new McsIrAuditjursummaryDto();

                McsIrAuditcontrolDto mcsIrAuditcontrolDto = new McsIrAuditcontrolDto();
                McsIrAuditfeesDto mcsIrAuditfeesDto = new McsIrAuditfeesDto();
                McsIrAuditsDto mcsIrAuditsDto = new McsIrAuditsDto();
                McsIrAuditjurisdictionsDto mcsIrAuditjurisdictionsDto = new McsIrAuditjurisdictionsDto();
                // Holds the Ids of audits inserted from CLOSED lines across all files. After the
                // loop, only these audits are checked for refunds.
                List<Int32> auditIDs = new List<int>();
                int fileCount = 0;
                // Records a failure in any file. It is needed because each file overwrites
                // SuccessFlag, which on its own shows only the last file.
                bool anyFileFailed = false;
                while (fileCount < files.Length)
                {
                    TextReader tr = null;
                    appErrors = new AppErrors();
                    try
                    {
                        McsFileUploadDto mcsFileUploadDto = new McsFileUploadDto();
                        // A file-upload row is written for each file before its lines are read, so
                        // the row exists even when the file later fails.
                        getMcsFileUploadDto(context, mcsFileUploadDto, files[fileCount]);
                        _mcsFileUploadDao.insertMcsFileUploadDto(mcsFileUploadDto);

                        int sequenceI = 1;
                        // The reader is closed at the end of the normal path, and by the per-file
                        // catch if an exception is thrown mid-file.
                        tr = new StreamReader(files[fileCount]);

                        String str = "";

                        // These counters are passed by ref to validateAuditProcessFiles, which
                        // updates them line by line, and they restart at zero for each file.
                        // myObject remembers the type of the last audit line so that JURRDTL lines
                        // are taken only after CLOSED or RCLOSED. AuidtTrailer stays true until a
                        // TRAILER line is seen.
                        int headerCount = 0;
                        int recordCount = 0;
                        int fileCnt = 0;
                        int fileclient = 0;
                        int fileRecord = 0;
                        int fileTotal = 0;
                        String myObject = "";
                        bool AuidtTrailer = true;

                        while ((str = tr.ReadLine()) != null)
                        {
                            // Lines of seven characters or fewer, blank lines included, are
                            // ignored entirely. They are not validated, not counted and not
                            // checked as the header.
                            if (str.Length > 7)
                            {
                                string param = str.Substring(0, 7);
                                // Only the first line longer than seven characters is checked for
                                // a header. If its first seven characters, trimmed, are not
                                // HEADER, a control row with action HEADER is written and
                                // IRPAUDIT15 is added, but reading carries on with that same line.
                                if (headerCount == 0)
                                {
                                    int headerFlag = 0;
                                    if (StringUtil.isNotBlank(param))
                                    {
                                        if (StringUtil.equalsIgnoreCase(param.Substring(0, 7).Trim(), "HEADER"))
                                        {
                                            headerFlag++;
                                        }
                                    }
                                    if (headerFlag == 0)
                                    {
                                        McsIrAuditcontrolDto audit = new McsIrAuditcontrolDto();
                                        // Run number, account, fleet, expiry and case are all zero
                                        // and the process date is DateTime.MinValue, because no
                                        // audit is tied to this row.
                                        getMcsIrAuditcontrolDto(audit, 0, "A", "RESULTS FILE HAS NO HEADER RECORD", 0, 0, 0, 0, 0, DateTime.MinValue, "HEADER");
                                        _mcsIrAuditcontrolDao.insertMcsIrAuditcontrolDto(audit);
                                        appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("IRPAUDIT15"));
                                        batchResponse.Info.AppendLine(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("IRPAUDIT15").Message);
                                    }

                                }
                                // headerCount is raised before the call, so
                                // validateAuditProcessFiles receives 1 for the first line it is
                                // given.
                                headerCount++;
                                validateAuditProcessFiles(str, appErrors, ref recordCount, ref fileCnt, ref fileclient, ref fileRecord, ref fileTotal, headerCount, ref batchResponse);
                                // The record type is the first seven characters, trimmed and
                                // compared without case, so "CLOSED " matches CLOSED. Unknown
                                // types fall through every branch and are only validated.
                                if (StringUtil.equalsIgnoreCase(param.Trim(), "HEADER"))
                                {
                                    continue;
                                }
                                else if (StringUtil.equalsIgnoreCase(param.Trim(), "CLOSED"))
                                {
                                    myObject = param.Trim();

                                    // A CLOSED line creates a new audit and its fee row from the
                                    // same line. The fee parse receives the audit just built so
                                    // that it can link the fee to it.
                                    getMcsIrAuditsDto(ref mcsIrAuditsDto, str);
                                    if (mcsIrAuditsDto != null)
                                    {
                                        _imcsIrAuditsDao.insertMcsIrAuditsDto(mcsIrAuditsDto);
                                        // The audit's Id is read after the insert and kept for the
                                        // refund pass.
                                        auditIDs.Add(mcsIrAuditsDto.Id);
                                        totalRecord++;
                                        successfulRecord++;
                                    }
                                    getMcsIrAuditfeesDto(ref mcsIrAuditfeesDto, str, ref mcsIrAuditsDto);
                                    if (mcsIrAuditfeesDto != null)
                                    {
                                        _imcsIrAuditfeesDao.insertMcsIrAuditfeesDto(mcsIrAuditfeesDto);
                                        totalRecord++;
                                        successfulRecord++;
                                    }
                                    AccountDto account = new AccountDto();
                                    // The account to update is found by the audit's Irpaccount.
                                    account = _iAccountQueryService.fetchAccount(mcsIrAuditsDto.Irpaccount);
                                    if (account != null)
                                    {
                                        // A CLOSED audit unlocks the account when AuditLockF is Y
                                        // or empty, compared without case. The history row is
                                        // built and saved before the flags change, and each unlock
                                        // counts as one more record.
                                        if (StringUtil.equalsIgnoreCaseOr(account.AuditLockF, new String[] { "Y", "" }))
                                        {
                                            AccountHistDto accountHist = new AccountHistDto();
                                            getAccoutHistDto(account, accountHist, context);
                                            _iaccountHistDao.setHistAccount(accountHist);
                                            account.AcLockF = "N";
                                            account.AuditLockF = "N";
                                            account.AcStatusInd = "A";
                                            _iAccountCommandService.updateAccount(account);
                                            totalRecord++;
                                            successfulRecord++;
                                        }
                                    }
                                }


                                else if (StringUtil.equalsIgnoreCase(param.Trim(), "REOPEND"))
                                {
                                    // REOPEND and RCLOSED are skipped once any content error has
                                    // been collected for the current file.
                                    if (AppUtil.extractErrors(appErrors) == null)
                                    {
                                        {
                                            myObject = param.Trim();

                                            // REOPEND adds a fee row to an existing audit instead
                                            // of creating one. The fee's parsed Auditid is used to
                                            // look up the audit. If it is found, the fee is
                                            // relinked to that audit's Id. If it is not found, the
                                            // held audit becomes null and the fee keeps its parsed
                                            // Auditid.
                                            getMcsIrAuditfeesDto(ref mcsIrAuditfeesDto, str, ref mcsIrAuditsDto);
                                            if (mcsIrAuditfeesDto != null)

                                            {
                                                mcsIrAuditsDto = _imcsIrAuditsDao.getMcsIrAuditsDto(mcsIrAuditfeesDto.Auditid);
                                                if (mcsIrAuditsDto != null)
                                                {
                                                    mcsIrAuditfeesDto.Auditid = mcsIrAuditsDto.Id;
                                                }
                                            }

                                            if (mcsIrAuditfeesDto != null)
                                            {

                                                _imcsIrAuditfeesDao.insertMcsIrAuditfeesDto(mcsIrAuditfeesDto);
                                                totalRecord++;
                                                successfulRecord++;
                                            }

                                        }

                                        // An N in column 43 locks the account whose number is in
                                        // columns 19 to 27, read straight from the line rather
                                        // than from the audit. This runs even when the fee parse
                                        // returned null, and it ignores the account's current lock
                                        // flags.
                                        if (StringUtil.equalsIgnoreCase(str.Substring(42, 1), "N"))
                                        {
                                            AccountDto account = new AccountDto();
                                            account = _iAccountQueryService.fetchAccount(StringUtil.ConvertToInt(str.Substring(18, 9)));
                                            if (account != null)
                                            {
                                                AccountHistDto accountHist = new AccountHistDto();
                                                getAccoutHistDto(account, accountHist, context);
                                                _iaccountHistDao.setHistAccount(accountHist);
                                                // Locking always sets all three fields together:
                                                // both lock flags to Y and the status to L.
                                                // Unlocking elsewhere sets N, N and A.
                                                account.AcLockF = "Y";
                                                account.AuditLockF = "Y";
                                                account.AcStatusInd = "L";
                                                _iAccountCommandService.updateAccount(account);
                                                totalRecord++;
                                                successfulRecord++;
                                            }
                                        }

                                    }

                                }


                                else if (StringUtil.equalsIgnoreCase(param.Trim(), "RCLOSED"))
                                {
                                    if (AppUtil.extractErrors(appErrors) == null)
                                    {
                                        {
                                            myObject = param.Trim();

                                            // The fee handling is the same as for REOPEND. The
                                            // audit looked up here is the one whose account is
                                            // checked below.
                                            getMcsIrAuditfeesDto(ref mcsIrAuditfeesDto, str, ref mcsIrAuditsDto);
                                            if (mcsIrAuditfeesDto != null)

                                            {
                                                mcsIrAuditsDto = _imcsIrAuditsDao.getMcsIrAuditsDto(mcsIrAuditfeesDto.Auditid);
                                                if (mcsIrAuditsDto != null)
                                                {
                                                    mcsIrAuditfeesDto.Auditid = mcsIrAuditsDto.Id;
                                                }
                                            }

                                            if (mcsIrAuditfeesDto != null)
                                            {

                                                _imcsIrAuditfeesDao.insertMcsIrAuditfeesDto(mcsIrAuditfeesDto);
                                                totalRecord++;
                                                successfulRecord++;
                                            }

                                        }


                                        AccountDto account = new AccountDto();
                                        // This uses the audit looked up above. If the fee parse or
                                        // that lookup returned null, no account is fetched.
                                        account = (mcsIrAuditfeesDto != null && mcsIrAuditsDto != null) ? _iAccountQueryService.fetchAccount(mcsIrAuditsDto.Irpaccount) : null;
                                        if (account != null)
                                        {
                                            // Unlike CLOSED, an RCLOSED line unlocks only when
                                            // AuditLockF is exactly Y. An empty flag or a
                                            // lowercase y leaves the account unchanged.
                                            if (account.AuditLockF == "Y")
                                            {
                                                AccountHistDto accountHist = new AccountHistDto();
                                                getAccoutHistDto(account, accountHist, context);
                                                _iaccountHistDao.setHistAccount(accountHist);
                                                account.AcLockF = "N";
                                                account.AuditLockF = "N";
                                                account.AcStatusInd = "A";
                                                _iAccountCommandService.updateAccount(account);
                                                totalRecord++;
                                                successfulRecord++;

                                            }

                                        }

                                    }

                                }

                                else if (StringUtil.equalsIgnoreCase(param.Trim(), "JURRDTL") && StringUtil.equalsIgnoreCaseOr(myObject, new String[] { "CLOSED", "RCLOSED" }))
                                {
                                    // The sub-record number in columns 43 to 45 is compared as an
                                    // integer turned back into text, so "002" and the constant
                                    // both become "2". Sub-records 002, 003 and 004 fill fields of
                                    // the held audit, 005 and 007 become jurisdiction rows, and
                                    // any other number is ignored.
                                    if (StringUtil.equalsIgnoreCaseOr((StringUtil.ConvertToInt(str.Substring(42, 3))).ToString(), new String[] { (StringUtil.ConvertToInt("002")).ToString(), (StringUtil.ConvertToInt("003")).ToString(), (StringUtil.ConvertToInt("004")).ToString() }))
                                    {

                                        // For these sub-records the jurisdiction parse runs, but
                                        // no jurisdiction row is inserted. The audit is then
                                        // reloaded by the held Id, so the update starts from the
                                        // stored row.
                                        getMcsIrAuditjurisdictionsDto(ref mcsIrAuditjurisdictionsDto, str, ref mcsIrAuditsDto, ref mcsIrAuditfeesDto);
                                        mcsIrAuditsDto = _imcsIrAuditsDao.getMcsIrAuditsDto(mcsIrAuditsDto.Id);
                                        if (StringUtil.equalsIgnoreCase((StringUtil.ConvertToInt(str.Substring(42, 3))).ToString(), (StringUtil.ConvertToInt("002")).ToString()))
                                        {
                                            // Sub-record 002 gives the assessment number in
                                            // columns 71 to 79 and a completion date in columns 80
                                            // to 89 written with dashes. The three parts are put
                                            // in reverse order, so YYYY-MM-DD becomes DD/MM/YYYY
                                            // before ConvertToDateTime.
                                            mcsIrAuditsDto.Assessmentnumber = StringUtil.ConvertToInt(str.Substring(70, 9));
                                            mcsIrAuditsDto.Auditcompletedate = StringUtil.ConvertToDateTime(str.Substring(79, 10).Split('-')[2] + "/" + str.Substring(79, 10).Split('-')[1] + "/" + str.Substring(79, 10).Split('-')[0]);
                                        }

                                        if (StringUtil.equalsIgnoreCase((StringUtil.ConvertToInt(str.Substring(42, 3))).ToString(), (StringUtil.ConvertToInt("003")).ToString()))
                                        {
                                            // Legal name is 180 characters starting at column 46,
                                            // just after the "003" sub-record number.
                                            mcsIrAuditsDto.Legalname = str.Substring(45, 180);
                                            mcsIrAuditsDto.Vehapportioned = StringUtil.ConvertToInt(str.Substring(225, 9));
                                            // Lines longer than 266 characters give a 34-character
                                            // audit period, and shorter lines an 18-character
                                            // period. Both start at column 235.
                                            mcsIrAuditsDto.Auditperiod = (str.Length > 266) ? str.Substring(234, 34) : str.Substring(234, 18);
                                        }

                                        if (StringUtil.equalsIgnoreCase((StringUtil.ConvertToInt(str.Substring(42, 3))).ToString(), (StringUtil.ConvertToInt("004")).ToString()))
                                        {
                                            // Sub-record 004 holds the address at fixed widths
                                            // from column 46: two lines of 35, a city of 30, a
                                            // province or state of 2, a postal or zip code of 11
                                            // and a country of 3.
                                            mcsIrAuditsDto.Addressline1 = str.Substring(45, 35);
                                            mcsIrAuditsDto.Addressline2 = str.Substring(80, 35);
                                            mcsIrAuditsDto.City = str.Substring(115, 30);
                                            mcsIrAuditsDto.Provincestate = str.Substring(145, 2);
                                            mcsIrAuditsDto.Postalzipcode = str.Substring(147, 11);
                                            mcsIrAuditsDto.Country = str.Substring(158, 3);
                                        }

                                        // Each 002, 003 or 004 line gives one update and one
                                        // counted record, and stamps Lastchangedate each time.
                                        mcsIrAuditsDto.Lastchangedate = DateTime.Now;
                                        _imcsIrAuditsDao.updateMcsIrAuditsDto(mcsIrAuditsDto);
                                        totalRecord++;
                                        successfulRecord++;
                                    }

                                    if (StringUtil.equalsIgnoreCaseOr((StringUtil.ConvertToInt(str.Substring(42, 3))).ToString(), new String[] { (StringUtil.ConvertToInt("005")).ToString(), (StringUtil.ConvertToInt("007")).ToString() }))
                                    {
                                        // Sub-records 005 and 007 insert a new jurisdiction row
                                        // built from the line together with the held audit and
                                        // fee.
                                        getMcsIrAuditjurisdictionsDto(ref mcsIrAuditjurisdictionsDto, str, ref mcsIrAuditsDto, ref mcsIrAuditfeesDto);
                                        _imcsIrAuditjurisdictionsDao.insertMcsIrAuditjurisdictionsDto(mcsIrAuditjurisdictionsDto);
                                        totalRecord++;
                                        successfulRecord++;
                                    }



                                }

                                else if (StringUtil.equalsIgnoreCase(param.Trim(), "ERROR90"))
                                {
                                    // ERROR90 inserts an audit and always locks its account,
                                    // whatever its current flags. It leaves auditIDs unchanged, so
                                    // no refund is raised for it, and setting myObject here makes
                                    // later JURRDTL lines be skipped.
                                    myObject = param.Trim();

                                    getMcsIrAuditsDto(ref mcsIrAuditsDto, str);
                                    if (mcsIrAuditsDto != null)
                                    {
                                        _imcsIrAuditsDao.insertMcsIrAuditsDto(mcsIrAuditsDto);
                                        totalRecord++;
                                        successfulRecord++;
                                    }

                                    AccountDto account = new AccountDto();
                                    account = _iAccountQueryService.fetchAccount(mcsIrAuditsDto.Irpaccount);
                                    if (account != null)
                                    {
                                        AccountHistDto accountHist = new AccountHistDto();
                                        getAccoutHistDto(account, accountHist, context);
                                        _iaccountHistDao.setHistAccount(accountHist);
                                        account.AcLockF = "Y";
                                        account.AuditLockF = "Y";
                                        account.AcStatusInd = "L";
                                        _iAccountCommandService.updateAccount(account);
                                        totalRecord++;
                                        successfulRecord++;
                                    }
                                }

                                else if (StringUtil.equalsIgnoreCase(param.Trim(), "TRAILER"))
                                {
                                    // TRAILER only clears the flag. Lines after it are still read
                                    // and processed.
                                    AuidtTrailer = false;

                                }

                            }


                        }
                        // With no TRAILER line, a control row with action TRAILER is written and
                        // IRPAUDIT16 is added to this file's appErrors.
                        if (AuidtTrailer == true)
                        {
                            Utility.Standard.Dto.IRP.McsIrAuditcontrolDto audit = new Utility.Standard.Dto.IRP.McsIrAuditcontrolDto();
                            getMcsIrAuditcontrolDto(audit, 0, "A", "RESULTS FILE HAS NO TRAILER RECORD", 0, 0, 0, 0, 0, DateTime.MinValue, "TRAILER");
                            _mcsIrAuditcontrolDao.insertMcsIrAuditcontrolDto(audit);
                            appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("IRPAUDIT16"));
                            batchResponse.Info.AppendLine(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("IRPAUDIT16").Message);

                        }
                        tr.Close();

                        sequenceI++;

                        // Only messages from this file trigger this branch, since appErrors is
                        // reset for each file.
                        // successfulRecord is reset to 0 for the run so far, not just for this
                        // file.
                        if (AppUtil.extractMessages(appErrors) != null)
                        {
                            batchResponse.SuccessFlag = false;
                            Utility.Standard.Vo.Enterprise.EmailVo emailVo = new Utility.Standard.Vo.Enterprise.EmailVo();

                            // The subject holds only the file name without its folder, and an
                            // email is sent for each file that has messages.
                            emailVo.Subject = "Audit Process Failed File Name : " + Path.GetFileName(files[fileCount]);
                            mailError = _iCorrespondenceQueryService.sendEmail(Utility.Standard.Util.Constants.NotificationType.AuditProcess, "IRP", null, emailVo, "");
                            successfulRecord = 0;
                        }
                        else
                        {
                            // A file without messages sets SuccessFlag true even if an earlier
                            // file failed, which is why anyFileFailed is kept separately.
                            batchResponse.SuccessFlag = true;
                        }

                        // Both counts are totals for the whole run. They are copied after each
                        // file, so the finally block reports the latest figures even if a later
                        // file throws.
                        batchResponse.SuccessRecords = successfulRecord;
                        batchResponse.TotalRecords = totalRecord;
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, $"Successfully Completed.");
                    }
                    catch (Exception eu)
                    {
                        if (tr != null)
                            tr.Close();
                        // The exception text is cut to its first 190 characters for the batch
                        // detail row. The exception is not rethrown, so the loop goes on with the
                        // next file, and this file stays in the read folder.
                        if (eu.Message.Length > 190)
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + eu.Message.Substring(0, 190));
                        }
                        else
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + eu.Message);
                        }
                        batchResponse.SuccessFlag = false;
                        mBatchLogger.CommonProcess("Exception in AuditCommandService.auditProcessing()");
                        mBatchLogger.CommonProcess("Exception Message:" + eu.Message);
                        mBatchLogger.CommonProcess("Exception StackTrace:" + eu.StackTrace);
                        batchResponse.Info.Append("Exception while AuditCommandService.auditProcessing()" + eu.Message);
                        batchResponse.InsertException(eu);
                        Utility.Standard.Vo.Enterprise.EmailVo emailVo = new Utility.Standard.Vo.Enterprise.EmailVo();
                        emailVo.Subject = "Audit Process Failed File Name : " + Path.GetFileName(files[fileCount]);
                        mailError = _iCorrespondenceQueryService.sendEmail(Utility.Standard.Util.Constants.NotificationType.AuditProcess, "IRP", null, emailVo, "");
                        Applogger.fatal("Exception in AuditCommandService.auditProcessing():" + eu);

                    }
                    if (!batchResponse.SuccessFlag)
                        anyFileFailed = true;
                    if (batchResponse.SuccessFlag)
                    {
                        // The archive path is the archive folder string followed by the part of
                        // the path after the last backslash, joined without adding a separator, so
                        // the folder string must end with one. An existing file with that name is
                        // deleted first, because File.Move throws when the destination already
                        // exists.
                        string fileName = archiver + files[fileCount].Split('\\').Last();
                        if (File.Exists(fileName))
                            File.Delete(fileName);
                        File.Move(files[fileCount], fileName);

                    }
                    fileCount++;
                }

                // Refunds are raised only for a fully clean run: no messages in errors, no errors
                // left in the last file's appErrors, and no failed file. Otherwise mailError is
                // added to errors and the method returns, skipping the refund pass for every file,
                // including files already archived.
                if (AppUtil.extractMessages(errors) != null || AppUtil.extractErrors(appErrors) != null || anyFileFailed)
                {
                    if (anyFileFailed)
                        batchResponse.SuccessFlag = false;
                    errors.addAppErrors(mailError);
                    batchResponse.Info.AppendLine(AppUtil.extractString(errors));
                    return batchResponse;
                }

                // For each audit, only the last row returned by getMcsIrAuditFeeList is used. Its
                // refund fields are negated, so a stored -50 becomes a refund of 50, while a
                // stored zero or positive value gives nothing in that currency.
                for (int count = 0; count < auditIDs.Count; count++)
                {
                    decimal CdnRefund = 0;
                    decimal UsdRefund = 0;

                    List<McsIrAuditfeesDto> mcsIrAuditfeesListDto = _imcsIrAuditfeesDao.getMcsIrAuditFeeList(auditIDs[count]);
                    CdnRefund += mcsIrAuditfeesListDto.Last().Cdnrefund;
                    UsdRefund += mcsIrAuditfeesListDto.Last().Usrefund;
                    UsdRefund *= -1;
                    CdnRefund *= -1;
                    // An invoice and a refund record are made when either currency gives a
                    // positive amount. For example, Cdnrefund -50 and Usrefund 20 give CdnRefund
                    // 50 and UsdRefund -20. The invoice then carries 50 CAD and -20 USD, while the
                    // refund record keeps 50 CAD and 0 USD.
                    if (CdnRefund > 0 || UsdRefund > 0)
                    {
                        McsIrAuditsDto refundAuditDto = _imcsIrAuditsDao.getMcsIrAuditsDto(auditIDs[count]);
                        EntInvoiceDto mEntInvoiceDto = new EntInvoiceDto();
                        mEntInvoiceDto.AccountNo = refundAuditDto.Irpaccount;
                        // The description packs the audit Id, case number, fleet number and fleet
                        // expiry year into one string. Each value follows a tag ending in '#', and
                        // the parts are separated by semicolons.
                        mEntInvoiceDto.Description = "Audit;Id#" + refundAuditDto.Id + ";CaseNbr#" + refundAuditDto.Casenumber + ";Fl#" + refundAuditDto.Fleetnumber + ";Flyr#" + refundAuditDto.Fleetexpiryyear;
                        mEntInvoiceDto.InvoiceAmtDueUsd = UsdRefund;
                        mEntInvoiceDto.InvoiceAmtDueCad = CdnRefund;
                        mEntInvoiceDto.InvoiceStatus = "P";
                        mEntInvoiceDto.LastUpdTs = DateTime.Now;
                        mEntInvoiceDto.LastUpdUserId = context.UserId;
                        mEntInvoiceDto.OfficeId = context.OfficeId;
                        mEntInvoiceDto.InvoiceDt = DateTime.Now;
                        mEntInvoiceDto.SessionNbr = context.SessionNbr;
                        mEntInvoiceDto.ProgramArea = "IRP";
                        mEntInvoiceDto.BatchFlg = "N";
                        // ProgramArea ends as Audit, because this assignment comes after the IRP
                        // one.
                        mEntInvoiceDto.ProgramArea = "Audit";
                        mEntInvoiceDto.InvoiceAdjAmtCad = 0;
                        mEntInvoiceDto.InvoiceAdjAmtUsd = 0;
                        mEntInvoiceDto.InvoiceAmtDueRoundedUsd = 0;
                        mEntInvoiceDto.InvoiceAmtDueRoundedDUsd = 0;
                        _iEntInvoiceCommandService.insertEntInvoice(mEntInvoiceDto, context);

                        // The refund record is built after insertEntInvoice and reads AccountNo
                        // and InvoiceNo from the same invoice object, so this order must stay.
                        McsRefundTransDto mcsRefundTransDto = new McsRefundTransDto();
                        mcsRefundTransDto.CAN = mEntInvoiceDto.AccountNo;
                        mcsRefundTransDto.RefundStatusDt = System.DateTime.Today;
                        mcsRefundTransDto.RefundStatusInd = "PEN";
                        if (CdnRefund > 0)
                        {
                            mcsRefundTransDto.RefundMCad = CdnRefund;
                        }
                        else
                        {
                            mcsRefundTransDto.RefundMCad = 0;
                        }
                        if (UsdRefund > 0)
                        {
                            mcsRefundTransDto.RefundMUsd = UsdRefund;
                        }
                        else
                        {
                            mcsRefundTransDto.RefundMUsd = 0;
                        }
                        mcsRefundTransDto.RefundAppvUserid = context.UserId;

                        // The audit's case number is stored as text in WarrantNbr.
                        mcsRefundTransDto.WarrantNbr = refundAuditDto.Casenumber.ToString();
                        mcsRefundTransDto.RefundTypeInd = "A";
                        mcsRefundTransDto.CreateUserid = context.UserId;
                        mcsRefundTransDto.LastUpdUserid = context.UserId;
                        mcsRefundTransDto.LastUpdTs = DateTime.Now;
                        mcsRefundTransDto.CreateTs = DateTime.Now;
                        mcsRefundTransDto.OfficeId = context.OfficeId;
                        mcsRefundTransDto.TransTypeInd = "AD";
                        mcsRefundTransDto.ReasonCode = RefundReasonCd.AUDIT;
                        mcsRefundTransDto.FinancialTrans = mEntInvoiceDto.InvoiceNo;
                        mcsRefundTransDto.DuplicateF = "N";

                        // RefundTrans is the current maximum plus one, read just before this
                        // insert. For example, a maximum of 4500 gives 4501.
                        int idKey = _iIRPUICPaymentCommandService.fetchMaxRefundTrans();
                        mcsRefundTransDto.RefundTrans = idKey + 1;

                        _iIRPUICPaymentCommandService.insertMcsRefundTransDto(mcsRefundTransDto);


                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the per-file catch, such as in the folder checks or the refund
                // pass, are logged and rethrown with the original as the inner exception. The
                // finally block still runs before the exception leaves the method.
                Applogger.fatal("Exception in AuditCommandService.auditProcessing():" + ex);
                throw new Exception("Exception in AuditCommandService.auditProcessing():" + ex.Message, ex);
            }
            finally
            {
                if (StringUtil.isNotBlank(batchResponse.ErrorMessage.ToString()))
                {
                    // ErrorMessage is cut to its first 180 characters for the detail row.
                    if (batchResponse.ErrorMessage.Length > 180)
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, $"Error Messages: " + batchResponse.ErrorMessage.ToString().Substring(0, 180));
                    }
                    else
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, $"Error Messages: " + batchResponse.ErrorMessage.ToString());
                    }
                }
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, $"Total number of records :" + batchResponse.TotalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, $"Succesful Records :" + batchResponse.SuccessRecords.ToString());
                // The failure count is total minus successes. Because successfulRecord is reset to
                // 0 when a file has messages, records from earlier files count as failures. For
                // example, 10 total records with 3 later successes are reported as 7 failures.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, $"Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, $"Exiting auditProcessing()");
                mBatchLogger.CommonProcess(batchResponse.toString());
                mBatchLogger.CommonProcess("End - auditProcessing.");
                mBatchLogger.CommonProcess("Exiting auditProcessing().");
                if (mBatchLogger != null)
                    mBatchLogger.DisplayLog();

                // This always runs, including after early returns and exceptions. The batch is
                // therefore closed with the last SuccessFlag, which is cleared when any file in
                // the run failed.
                batchProcessEndTask(batchResponse.SuccessFlag, Utility.Standard.Util.Constants.AuditBatchProcessCode.Audit_process, onlineBatchProcessDto.BatchId, context);
            }
            // Reached only when the try block finishes without an early return or an exception.
            Applogger.debug("Exiting AuditCommandService.auditProcessing()");

            return batchResponse;
        }

        /// <summary>
        /// Fills every field of the given control object, with Id set to 0 and RunDate set to now,
        /// and returns the same instance. The callers here ignore the return value and insert the
        /// object they passed in.
        /// </summary>
        public McsIrAuditcontrolDto getMcsIrAuditcontrolDto(McsIrAuditcontrolDto mcsIrAuditcontrolDto, int runNbr, String status, string errorCodeDescription, int Irpaccount, int Fleetnumber,
           int Fltexpccyy, int Fltexpmm, int Casenumber, DateTime Processdate, string Auditaction)
        {


            mcsIrAuditcontrolDto.Id = 0;
            mcsIrAuditcontrolDto.RunNumber = runNbr;
            mcsIrAuditcontrolDto.RunDate = DateTime.Now;
            mcsIrAuditcontrolDto.Irpaccount = Irpaccount;
            mcsIrAuditcontrolDto.Fleetnumber = Fleetnumber;
            mcsIrAuditcontrolDto.Fltexpccyy = Fltexpccyy;
            mcsIrAuditcontrolDto.Fltexpmm = Fltexpmm;
            mcsIrAuditcontrolDto.Casenumber = Casenumber;
            mcsIrAuditcontrolDto.Processdate = Processdate;
            mcsIrAuditcontrolDto.Auditaction = Auditaction;
            mcsIrAuditcontrolDto.Status = status;
            mcsIrAuditcontrolDto.Errordescription = errorCodeDescription;


            return mcsIrAuditcontrolDto;

        }



        #endregion auditProcessing
    }
}
