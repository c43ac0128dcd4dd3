/*
 * Builds a comma-separated general ledger interface file from the GL distribution rows of every
 * deposit on one deposit date, then copies it to a fixed upload path.
 * runPayReceiptFinancialInterfaceBatchProcess is the entry point: for operation "G" or "A" it
 * loads the deposits and keeps those that still have cash drawers. It stamps each kept deposit
 * with the batch id and builds the file only when the summed GL amounts per account are not all
 * zero. Building the file writes one line per account, open item key and sub class into a
 * StringBuilder that is flushed to disk in chunks. Counters, flags and the failed-deposit list
 * live in instance fields shared by every method and feed the summary written into the
 * BatchResponse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class PayReceiptFinancialInterfaceCommandService : IPayReceiptFinancialInterfaceCommandService
    {
        private readonly CdGlCodeDao _CdGlCodeDao;

        /// <summary>
        /// Field delimiter placed between the six values of every output line.
        /// </summary>
        private const string SAPERATOR = ",";

        /// <summary>
        /// Chunk size for flushing; checkAndWriteToFile writes the buffer once the records not yet
        /// covered by earlier flushes exceed this count.
        /// </summary>
        private const int TOTAL_RECORDS_BEFORE_WRITING_TO_FILE = 50;

        /// <summary>
        /// Format of the accounting date written in each line, for example year, month and day as
        /// eight digits with no separators.
        /// </summary>
        private const string DATE_FORMAT_EVREVAN = "yyyyMMdd";

        private const string TIME_FORMAT_EVREVAN = "HHmmss";

        /// <summary>
        /// Amount format: always two decimals with no thousands separator, so 1234.5 is written as
        /// 1234.50 and -7 as -7.00.
        /// </summary>
        private const string AMOUNT_FORMAT_EVREVAN = "0.00";

        private MvDepositDao _mvDepositDao;
        private MvDepositPayTypeDao _mvDepositpayTypeDao;
        private MvCashDrDao _mvCashDrDao;
        private MvEVREVANGlDistDao _mvEvrevanGlDistDao;

        private readonly CdLocationDao _CdLocationDao;
        /// <summary>
        /// GL code lookup loaded by Init and inner-joined on GlCd by both aggregation methods; a
        /// distribution row whose GlCd is missing here drops out of the totals and out of the file.
        /// </summary>
        private List<CdGlCodeDto> CdGlCodeDtos = null;

        private static AppLogger logger = new AppLogger(typeof(PayReceiptFinancialInterfaceCommandService));

        /// <summary>
        /// Set at the start of every run; all helpers write progress text, exceptions and the
        /// success flag into it, so they depend on the run method having assigned it.
        /// </summary>
        private BatchResponse batchResponse = null;

        /// <summary>
        /// Reported as TotalRecords and SuccessRecords when the operation type is "S".
        /// </summary>
        private int totalSuccessfulFilesUpload = 0;
        private int totalFilesUpload = 0;
        /// <summary>
        /// Refreshed just before a file is generated and used as the creation timestamp in the file
        /// name.
        /// </summary>
        private DateTime createDateTime = DateTime.Now;


        /// <summary>
        /// Summary counters and flags are instance state that is not reset per run, so a second run
        /// on the same instance starts from the previous values.
        /// </summary>
        private int totalDepositFound = 0;
        private int totalDepositFoundforEVREVAN = 0;
        /// <summary>
        /// Switched to YES only after the generated file has been copied to the upload path.
        /// </summary>
        private isSuccessFul GLFileGenerate = isSuccessFul.NO;
        private isSuccessFul GLFileSent = isSuccessFul.NO;
        /// <summary>
        /// Ids of deposits that threw during processing, kept without duplicates; its count is
        /// subtracted from TotalRecords to get SuccessRecords.
        /// </summary>
        private List<int> depositsFailed = new List<int>();
        private enum isSuccessFul { YES, NO};
        #region Documented Methods
        /// <summary>
        /// Stores the DAOs and immediately loads the GL codes through Init, so an error in that
        /// lookup fails construction.
        /// </summary>
        public PayReceiptFinancialInterfaceCommandService(CdLocationDao cdLocationDao, CdGlCodeDao cdGlCodeDao, MvDepositDao mvDepositDao,
            MvDepositPayTypeDao mvDepositpayTypeDao, MvCashDrDao mvCashDrDao, MvEVREVANGlDistDao mvEvrevanGlDistDao
        )

        {
            _CdLocationDao = cdLocationDao;
            _CdGlCodeDao = cdGlCodeDao;
            _mvDepositDao = mvDepositDao;
            _mvDepositpayTypeDao = mvDepositpayTypeDao;
            _mvCashDrDao = mvCashDrDao;
            _mvEvrevanGlDistDao = mvEvrevanGlDistDao;

            Init();
        }
        /// <summary>
        /// Reloads the GL codes effective at the current time; calling it again refreshes the
        /// lookup used by later runs.
        /// </summary>
        public void Init()
        {
            CdGlCodeDtos = _CdGlCodeDao.getAllEffectiveCdGlCodeDtos(DateTime.Now);
        }

        /// <summary>
        /// Runs one batch and fills batchResponseDto with counts and text; exceptions are recorded
        /// on the response and then rethrown wrapped.
        /// </summary>
        public void runPayReceiptFinancialInterfaceBatchProcess(BatchResponse batchResponseDto, SessionContext context, string operationType,
                        DateTime depositDt, int batchProcessId)
        {
            logger.debug("Entering PayReceiptFinancialInterface.runPayReceiptFinancialInterfaceBatchProcess().");
            try 
            {
                batchResponse = batchResponseDto;
                batchResponse.SuccessFlag = true;

                // "G" and "A" both generate the file; "A" also reaches the else branch below, just
                // like "G".
                if (StringUtil.equalsIgnoreCaseOr(operationType, "G", "A"))
                {
                    generateGLFileForGivenDepositDate(context, depositDt, batchProcessId);
                }

                if (StringUtil.equalsIgnoreCase(operationType, "S"))
                {
                    // For "S" no generation happens here; the response only reports the upload
                    // counters.
                    batchResponse.TotalRecords = totalFilesUpload;
                    batchResponse.SuccessRecords = totalSuccessfulFilesUpload;

                } else
                {
                    // Example: 10 deposits found for the date and 2 distinct failed deposit ids
                    // give SuccessRecords = 8.
                    batchResponse.SuccessRecords = batchResponse.TotalRecords - depositsFailed.Count;
                }

                batchResponse.Info.AppendLine();
                batchResponse.Info.AppendLine("Total Deposits found: " + totalDepositFound.ToString());
                batchResponse.Info.AppendLine("Deposits found for Financial Offices: " + totalDepositFoundforEVREVAN.ToString());
                // The enum values print as YES or NO, producing text such as YES/NO.
                batchResponse.Info.AppendLine("File Generate/Sent: " + GLFileGenerate.ToString() + "/" + GLFileSent.ToString()); 

            }
            catch (Exception e)

            {
                // The summary lines above are skipped on failure; the flag is cleared, the error
                // is logged and stored, and the caller still receives the exception.
                batchResponse.SuccessFlag = false;
                logger.fatal(
                    "Exception in PayReceiptFinancialInterface.runEvrevanBatchProcess. Exception: " + e,
                    e);
                batchResponse.InsertException(
                    new Exception("Exception in PayReceiptFinancialInterface.runEvrevanBatchProcess. Exception: " + e, e));
                throw new Exception("Exception in PayReceiptFinancialInterface.runEvrevanBatchProcess. Exception: " + e, e);
            }

            logger.debug("Exiting PayReceiptFinancialInterface.runEvrevanBatchProcess().");
        }
       
        /// <summary>
        /// Loads the date's deposits, keeps those with cash drawers, stamps them with the batch id,
        /// and generates the file only if the aggregated GL amounts are not all zero.
        /// </summary>
        private void generateGLFileForGivenDepositDate(SessionContext context, DateTime depositDt, int batchProcessId)
        {
            logger.debug("Entering PayReceiptFinancialInterface.generateDPFileForGivenDepositDate().");
            try
            {
                batchResponse.Info.AppendLine("Start - Generate files.");
                List<MvDepositDto> mvDepositDtos = _mvDepositDao.getMvDepositListByDepositDt(depositDt);
                // TotalRecords counts every deposit for the date, including ones later skipped for
                // having no cash drawers.
                batchResponse.TotalRecords = mvDepositDtos.Count;
                totalDepositFound = mvDepositDtos.Count;

                if (mvDepositDtos.Count > 0)
                {

                    // Only deposits with at least one cash drawer become keys, so deposits with
                    // none are left out of every later step.
                    Dictionary<MvDepositDto, List<MvCashDrDto>> DepositAndCorrespondingCashDrawers = new Dictionary<MvDepositDto, List<MvCashDrDto>>();
                    List<CdLocationDto> cdLocationDtos = _CdLocationDao.getCdLocationList(string.Empty, string.Empty, string.Empty, "F", 0);

                    foreach (var depositItem in mvDepositDtos)
                    {
                        // Per-deposit try lets one failing drawer lookup mark that deposit as
                        // failed while the loop continues with the rest.
                        try
                        {
                            List<MvCashDrDto> cashDrDtos = _mvCashDrDao.getCashDrsByDepositIdForEvrevan(depositItem.DepId);
                            
                            if (cashDrDtos.Count == 0)
                            {
                                batchResponse.Info.AppendLine("Deposits #: " + depositItem.DepId.ToString() + " has not found any Cashdrawer, may be deposit is already sent to Financial Interface.");

                            }

                            foreach (MvCashDrDto cashDrDto in cashDrDtos)
                            {
                                // The first drawer creates the deposit's list and later drawers
                                // are appended to it.
                                if (!DepositAndCorrespondingCashDrawers.ContainsKey(depositItem))
                                {
                                    DepositAndCorrespondingCashDrawers.Add(depositItem, new List<MvCashDrDto>() { cashDrDto });

                                } else
                                {
                                    DepositAndCorrespondingCashDrawers[depositItem].Add(cashDrDto);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            batchResponse.SuccessFlag = false;
                            logger.fatal(
                                "Exception in PayReceiptFinancialInterface.generateEvrevanGlAndDPFileForGivenDepositDate. Exception: " + e,
                                e);
                            batchResponse.InsertException(e, "PayReceiptFinancialInterface.generateEvrevanGlAndDPFileForGivenDepositDate() while processing deposit: " + depositItem.DepId.ToString());
                            checkIfFailedDepositAlreadyExistsAndAddIfNot(depositItem.DepId);
                        }
                    }



                    // Number of deposits that had cash drawers and so go on to GL processing.
                    totalDepositFoundforEVREVAN = DepositAndCorrespondingCashDrawers.Keys.Count;

                    bool generateFilesFlag = false;
                    List<MvDepositPayTypeDto> mvDepositPayTypeDtos = new List<MvDepositPayTypeDto>();
                    List<MvEVREVANGlDistDto> mvEVREVANGlDistDtos = new List<MvEVREVANGlDistDto>();

                    // The batch id stamping in this loop runs outside the per-deposit try, so an
                    // error here aborts the whole method through the outer catch.
                    foreach (KeyValuePair<MvDepositDto, List<MvCashDrDto>> DepositAndCorrespondingCashDrawer in DepositAndCorrespondingCashDrawers)
                    {
                        var depositsPayTypeList = _mvDepositpayTypeDao.getMvDepositPayTypeDtosByDepId(DepositAndCorrespondingCashDrawer.Key.DepId);

                        foreach (var depositsPayType in depositsPayTypeList)
                        {
                            // Zero or negative pay type totals are only reported; the pay type is
                            // still added below and the deposit is still processed.
                            if (depositsPayType.TotalDepositAmtUsd <= 0)
                            {
                                batchResponse.Info.AppendLine("Financial office: Skip 0 Amount Deposit : " + DepositAndCorrespondingCashDrawer.Key.DepId.ToString() + "; PayType :" + depositsPayType.PayType);
                            }
                        }
                       
                        mvEVREVANGlDistDtos.AddRange(_mvEvrevanGlDistDao.getMvEvrevanGlDistDtosByDepositId(DepositAndCorrespondingCashDrawer.Key.DepId));
                        mvDepositPayTypeDtos.AddRange(depositsPayTypeList);
                        // Persists the batch id on the deposit before it is known whether a file
                        // will be produced.
                        updateDepositDtoWithEvrevanBatchId(batchProcessId, DepositAndCorrespondingCashDrawer);
                    }

                    // With no distribution rows at all, generateFilesFlag stays false and no file
                    // is written.
                    if (mvEVREVANGlDistDtos.Count > 0)
                    {
                        if (GroupbyGLcdAmtNotZero(mvEVREVANGlDistDtos))
                        {
                            generateFilesFlag = true;

                        }
                    }

                    if (generateFilesFlag)
                        generateEvrevanGLFileForGivenDeposits(context, depositDt, DepositAndCorrespondingCashDrawers, batchProcessId);
                    else
                        batchResponse.Info.AppendLine("Fiancial Interface files is not generated.");
                }
                batchResponse.Info.AppendLine("End - Generate Financial Interface files.");
           
            }
            catch (Exception e)
            {
                // Errors outside the per-deposit loop clear the flag and are rethrown, which lets
                // the run method record them.
                batchResponse.SuccessFlag = false;
                logger.fatal(
                    "Exception in PayReceiptFinancialInterface.generateEvrevanGlAndDPFileForGivenDepositDate. Exception: " + e,
                    e);
                throw new Exception("Exception in PayReceiptFinancialInterface.generateEvrevanGlAndDPFileForGivenDepositDate. Exception: " + e, e);
            }

            //Footer
            logger.debug("Exiting PayReceiptFinancialInterface.generateEvrevanGlAndDPFileForGivenDepositDate().");
        }

        /// <summary>
        /// Sets EvrevanBatchId on the deposit that is the pair's key and saves it through the
        /// deposit DAO.
        /// </summary>
        private void updateDepositDtoWithEvrevanBatchId(int batchProcessId, KeyValuePair<MvDepositDto, List<MvCashDrDto>> depositItem)
        {
            depositItem.Key.EvrevanBatchId = batchProcessId;
            _mvDepositDao.updateMvDepositDto(depositItem.Key);
        }

        /// <summary>
        /// Keeps each deposit id once; for example, a deposit failing in both the drawer loop and
        /// the file loop still lowers SuccessRecords by 1.
        /// </summary>
        private void checkIfFailedDepositAlreadyExistsAndAddIfNot(int depId)
        {
            if (!depositsFailed.Contains(depId))
            {
                depositsFailed.Add(depId);
            }
        }

        /// <summary>
        /// Same stamping as the overload above, taking the deposit DTO directly.
        /// </summary>
        private void updateDepositDtoWithEvrevanBatchId(int batchProcessId, MvDepositDto depositItem)
        {
            depositItem.EvrevanBatchId = batchProcessId;
            _mvDepositDao.updateMvDepositDto(depositItem);
        }

        /// <summary>
        /// Returns false when every account total is zero, using the same grouping as
        /// createGlDocument but without the sub class.
        /// </summary>
        private bool GroupbyGLcdAmtNotZero(List<MvEVREVANGlDistDto> mvEvrevanGlDistDtos)
        {
            bool generateInterfaceFile = true;

            // First sums amounts per GL code and open item key, so multiple rows for one code
            // collapse into one total.
            var glcGroupBy = (mvEvrevanGlDistDtos.GroupBy(t1 => new { t1.GlCd, t1.OpenItemKey}).Select(grp => new
            {
                GlCd = grp.Key.GlCd,
                OpenItemKey = grp.Key.OpenItemKey,
                GlAmt = grp.Sum(a => a.GlAmt)
            }).ToList());
            
            // Maps each GL code to its account; codes not in the loaded lookup are dropped by the
            // inner join.
            var cdGlCodes = glcGroupBy.Join(CdGlCodeDtos, t1 => t1.GlCd, t2 => t2.GlCd, (t1, t2) =>
                                                 new
                                                 {
                                                     GlCd = t1.GlCd,
                                                     GlAmt = t1.GlAmt,
                                                     OpenItemKey = t1.OpenItemKey,
                                                     EvrevanAccount = t2.EvrevanAccount
                                                 }).ToList();

            
            // Totals per account and open item key; for example, codes A with 100 and B with -100
            // that map to the same account net to 0.
            var cdGlCodesGroupBy = (cdGlCodes.GroupBy(t1 => new { t1.EvrevanAccount, t1.OpenItemKey }).Select(grp => new
            {
                EvrevanAccount = grp.Key.EvrevanAccount,
                OpenItemKey =grp.Key.OpenItemKey,
                GlAmt = grp.Sum(a => a.GlAmt)
            }).ToList());

            // Also true when the join left no groups (0 == 0), so an empty result suppresses the
            // file as well.
            if (cdGlCodesGroupBy.Where(a => a.GlAmt == 0).Count() == cdGlCodesGroupBy.Count())
                generateInterfaceFile = false;

            return generateInterfaceFile;
        }

        /// <summary>
        /// Writes one file for the given deposits, marks their distribution rows with the batch,
        /// then copies the file to the upload path.
        /// </summary>
        private void generateEvrevanGLFileForGivenDeposits(SessionContext context, DateTime depositDt,
            Dictionary<MvDepositDto, List<MvCashDrDto>> depositAndCorrespondingFinancialOfficeCashDrawers, int batchProcessId)
        {
            logger.debug("Entering PayReceiptFinancialInterface.generateEvrevanGLFileForGivenDeposits().");
            batchResponse.Info.AppendLine("Start - Fiancial Interface File Generation");
            StringBuilder sb = new StringBuilder();
            int noOfRecords = 0;
            int noOfTimesRecordsWrittenToFile = 0;

            createDateTime = DateTime.Now;

            // The name is the batch id, the deposit date as MMddyyyy and the creation time as
            // MMddyyyyHHmmss joined by underscores, followed by the CSV suffix.
            string financialInterfaceFileName =  batchProcessId.ToString() + "_" + depositDt.ToString("MMddyyyy") + "_" + createDateTime.ToString("MMddyyyyHHmmss") + Constants.CredentialFileSuffix.CSV;

            // Files are placed in a subfolder named after the deposit date with slashes replaced
            // by dashes, joined with a backslash separator.
            string fileName = Constants.ReportFolderPath.Enterprise.PaymentReceiptFianancialBatchFilePath + StringUtil.DateToString(depositDt).Replace("/", "-") + @"\" + financialInterfaceFileName;

            batchResponse.Info.AppendLine("Start - Fiancial Interface File Generation for Financial Offices");


            // For each deposit
            foreach (KeyValuePair<MvDepositDto, List<MvCashDrDto>> depositAndCorrespondingFinancialOfficeCashDrawer in depositAndCorrespondingFinancialOfficeCashDrawers)
            {
                try
                {
                    batchResponse.Info.AppendLine("Processing:- Deposit: " + depositAndCorrespondingFinancialOfficeCashDrawer.Key.DepId.ToString());
                    

                    List<MvEVREVANGlDistDto> mvEvrevanGlDistDtos = _mvEvrevanGlDistDao.getMvEvrevanGlDistDtosByDepositId(depositAndCorrespondingFinancialOfficeCashDrawer.Key.DepId);
                    // Distribution rows are stamped before the lines are built, so a later failure
                    // for this deposit leaves them already updated.
                    _mvEvrevanGlDistDao.updateMvEvrevanGlDistDtosByDepositId(batchProcessId, DateTime.Now, context.UserId, context.OfficeId, depositAndCorrespondingFinancialOfficeCashDrawer.Key.DepId);

                    createGlDocument(batchProcessId, sb, ref noOfRecords, depositAndCorrespondingFinancialOfficeCashDrawer.Key,
                                                                            mvEvrevanGlDistDtos);

                   
                   // Passes the running record total so a chunk is flushed once enough lines have
                   // accumulated.
                   checkAndWriteToFile(sb, noOfRecords, ref noOfTimesRecordsWrittenToFile, fileName);
                }
                catch (Exception e)
                {
                    batchResponse.SuccessFlag = false;
                    logger.fatal(
                        "Exception in PayReceiptFinancialInterface.generateEvrevanGLFileForGivenDeposits(): " + e,
                        e);
                    batchResponse.InsertException(e, "PayReceiptFinancialInterface.generateEvrevanGLFileForGivenDeposits() while processing deposit: " + depositAndCorrespondingFinancialOfficeCashDrawer.Key.DepId.ToString());

                    checkIfFailedDepositAlreadyExistsAndAddIfNot(depositAndCorrespondingFinancialOfficeCashDrawer.Key.DepId);
                }
            } // end for each

            batchResponse.Info.AppendLine("End - Fiancial Interface File Generation for Financial Offices");

            // Force writing the leftover of GL strings to file
            checkAndWriteToFile(sb, noOfRecords, ref noOfTimesRecordsWrittenToFile, fileName, true);
            // The upload copy always uses the same fixed name, so each run replaces the previous
            // upload file.
            string filePathToUploadToSfsftFolder = Constants.UtilSettings.FinancialInterfaceFilePathForSFTP + "CELTIC_CRS" + Constants.CredentialFileSuffix.CSV;

            var sourceFile = new FileInfo(fileName);
            var destinationFile = new FileInfo(filePathToUploadToSfsftFolder);

            DirectoryInfo directory = destinationFile.Directory;

            if (!directory.Exists)
            {
                directory.Create();
            }

            // The existing copy is deleted first because FileInfo.CopyTo without the overwrite
            // argument throws when the destination exists.
            if (destinationFile.Exists)
            {
                destinationFile.Delete();
            }

            sourceFile.CopyTo(filePathToUploadToSfsftFolder);

            GLFileGenerate = isSuccessFul.YES;
            
            batchResponse.Info.AppendLine("End - Fiancial Interface File Generation");
            logger.debug("Exiting PayReceiptFinancialInterface.generateEvrevanGLFileForGivenDeposits().");
        }

        /// <summary>
        /// Aggregates one deposit's distribution rows into lines per account, open item key and sub
        /// class and appends them to the shared buffer; the caller's per-deposit catch handles
        /// errors rethrown here.
        /// </summary>
        private void createGlDocument(int batchProcessId, StringBuilder sb, ref int noOfRecords, MvDepositDto depositItem, List<MvEVREVANGlDistDto> mvEvrevanGlDistDtos)
        {
            try
            {


                int evrevanDocSeq = 1;


                // Same first two steps as GroupbyGLcdAmtNotZero, except the join also carries the
                // sub class, which becomes part of the final grouping key.
                var glcData = (mvEvrevanGlDistDtos.GroupBy(t1 => new { t1.GlCd, t1.OpenItemKey }).Select(grp => new
                {
                    GlCd = grp.Key.GlCd,
                    OpenItemKey = grp.Key.OpenItemKey,
                    GlAmt = grp.Sum(a => a.GlAmt)
                }).ToList());

                var cdGlCodes = (glcData.Join(CdGlCodeDtos, t1 => t1.GlCd, t2 => t2.GlCd, (t1, t2) =>
                                  new
                                  {
                                      GlCd = t1.GlCd,
                                      GlAmt = t1.GlAmt,
                                      OpenItemKey = t1.OpenItemKey,
                                      EvrevanAccount = t2.EvrevanAccount,
                                      EvrevanSubClass = t2.EvrevanSubClass
                                  }).ToList());

                // Lines are split by sub class, so one account can produce several lines when its
                // GL codes have different sub classes.
                var cdGlCodesGroupBy = (cdGlCodes.GroupBy(t1 => new { t1.EvrevanAccount, t1.OpenItemKey, t1.EvrevanSubClass }).Select(grp => new
                {
                    EvrevanAccount = grp.Key.EvrevanAccount,
                    OpenItemKey = grp.Key.OpenItemKey,
                    EvrevanSubClass = grp.Key.EvrevanSubClass,
                    GlAmt = grp.Sum(a => a.GlAmt)
                }).ToList());
                
                int fiscalYear = 0;

                // The accounting date written in every line is the deposit's date, not the run
                // date.
                DateTime evrevanAccountingDate = depositItem.DepositDt;


                // Lines with a null open item key are written first, then those with a key; within
                // each set the group order is kept.
                foreach (var glcGroupBy in cdGlCodesGroupBy.Where(a=> a.OpenItemKey== null).ToList())
                {
                    createLineRecordsCreditToClearingAccountForDebitFromGlAccountsForGL(sb, ref noOfRecords,
                            ref evrevanDocSeq, depositItem.LocId, depositItem.DepId, fiscalYear, glcGroupBy.EvrevanAccount,
                            evrevanAccountingDate, glcGroupBy.GlAmt, glcGroupBy.EvrevanSubClass);
                 }

                foreach (var glcGroupBy in cdGlCodesGroupBy.Where(a => a.OpenItemKey != null).ToList())
                {
                    createLineRecordsCreditToClearingAccountForDebitFromGlAccountsForGL(sb, ref noOfRecords,
                            ref evrevanDocSeq, depositItem.LocId, depositItem.DepId, fiscalYear, glcGroupBy.EvrevanAccount,
                            evrevanAccountingDate, glcGroupBy.GlAmt, glcGroupBy.EvrevanSubClass);
                }
            }
            catch (Exception e)
            {
                batchResponse.SuccessFlag = false;
                logger.fatal(
                    "Exception in PayReceiptFinancialInterface.createGlDocument(). Exception :" + e,
                    e);
                // The rethrown exception reaches the per-deposit catch in
                // generateEvrevanGLFileForGivenDeposits, which records the deposit as failed.
                throw e;
            }
        }

        /// <summary>
        /// Passes the account through StringUtil.trimToEmpty before writing; the sub class arrives
        /// here as eventType.
        /// </summary>
        private void createLineRecordsCreditToClearingAccountForDebitFromGlAccountsForGL(StringBuilder sb, ref int noOfRecords, ref int journalLineNo,
              string LocId, int DepId, int programYear, string evrevanAccount, DateTime evrevanAccountingDate, decimal glAmt, string eventType)
        {

                createLineRecordsForGL(sb, ref noOfRecords, ref journalLineNo, LocId, DepId, programYear, StringUtil.trimToEmpty(evrevanAccount),
                evrevanAccountingDate, glAmt, eventType);
        }


        /// <summary>
        /// Appends one line: location truncated to 3 characters, deposit id, date, amount, account
        /// and event type, separated by commas; for example, LocId "ABCD", DepId 17 and amount 5
        /// give "ABC,17,&lt;date&gt;,5.00,&lt;account&gt;,&lt;type&gt;".
        /// </summary>
        private void createLineRecordsForGL(StringBuilder sb, ref int noOfRecords, ref int journalLineNo,
              string LocId, int DepId,  int programYear, string evrevanAccount, DateTime evrevanAccountingDate, decimal glAmt, string eventType)
        {
            journalLineNo++;
            sb.Append(LocId.Length > 3 ? LocId.Substring(0, 3) : LocId);
            sb.Append(SAPERATOR);
            sb.Append(DepId.ToString() + SAPERATOR);
            sb.Append(evrevanAccountingDate.ToString(DATE_FORMAT_EVREVAN));
            sb.Append(SAPERATOR);
            // Uses the current culture's decimal separator, since no culture is passed to
            // ToString.
            sb.Append(glAmt.ToString(AMOUNT_FORMAT_EVREVAN));
            sb.Append(SAPERATOR);
            sb.Append(evrevanAccount);
            sb.Append(SAPERATOR);
            sb.AppendLine(eventType);

            // noOfRecords is the running total across all deposits and is never reduced when the
            // buffer is flushed.
            noOfRecords++;
        }

        /// <summary>
        /// Appends the buffer to the file when the running total exceeds 50 times the flush count
        /// by more than 50, or when forced. For example, a total of 60 after no flushes triggers a
        /// write and sets the flush count to 1, so the next write happens once the total passes
        /// 100.
        /// </summary>
        private void checkAndWriteToFile(StringBuilder sb, int noOfRecords, ref int noOfTimesRecordsWrittenToFile,
                string fileName, bool forceWrite = false)
        {
            try
            {
                if (noOfRecords - (noOfTimesRecordsWrittenToFile * TOTAL_RECORDS_BEFORE_WRITING_TO_FILE) > TOTAL_RECORDS_BEFORE_WRITING_TO_FILE
                    || forceWrite)
                {
                    FileInfo file = new FileInfo(fileName);

                    DirectoryInfo directory = file.Directory;

                    if (!directory.Exists)
                    {
                        directory.Create();
                    }
                    // An empty file is created first so the append below always has a file to
                    // open.
                    if (!file.Exists)
                    {
                        using (FileStream fileStream = file.Create())
                        {
                            fileStream.Close();
                        }
                    }

                    // Content is appended, so every chunk lands after the earlier ones in the same
                    // file.
                    using (TextWriter writer = file.AppendText())
                    {
                        writer.Write(sb.ToString());
                        writer.Close();
                        // Clearing the buffer after writing keeps lines from being written twice
                        // on the next flush.
                        sb.Clear();
                        noOfTimesRecordsWrittenToFile++;
                    }

                }
            }
            catch (Exception e)
            {
                batchResponse.SuccessFlag = false;
                logger.fatal(
                    @"Exception in PayReceiptFinancialInterface.checkAndWriteToFile. Exception: " + e,
                    e);
                throw new Exception("Exception in PayReceiptFinancialInterface.checkAndWriteToFile. Exception: " + e, e);
            }
        }
        #endregion Documented Methods
        #region Undocumented Methods
        #endregion Undocumented Methods
    }
}
