/*
 * Builds two fixed-width text files for one deposit date, a payments file and a GL file, from
 * deposit, cash drawer, financial payment and GL distribution rows read through the injected DAOs.
 * runPeopleSoftBatchProcess calls generatePaymentsAndGLFileForGivenDepositDate, which builds a
 * DepositDetail for each unstamped deposit, stamps each collected deposit with the batch id, drops
 * drawers and deposits that have no payments, and then decides which files to write. Each file
 * method buffers lines in a StringBuilder, appends them through checkAndWriteToFile to a dated
 * local path, and copies the result to the SFTP folder. Counts, messages and errors collect in the
 * shared batchResponse, depositsFailed and status fields, and the GL codes must be loaded by Init
 * first, which the constructor does.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class PeopleSoftCommandService : IPeopleSoftCommandService
    {
        private static readonly AppLogger logger = new AppLogger(typeof(PeopleSoftCommandService));

        // Load all CdGlCode in Init()
        private List<CdGlCodeDto> CdGlCodeDtos = null;

        private readonly CdGlCodeDao _CdGlCodeDao;

        // Constants
        private const int TOTAL_RECORDS_BEFORE_WRITING_TO_FILE = 50;
        /// <summary>
        /// Used for the header creation date and for the deposit dates in batch and detail records:
        /// month, day and four-digit year with no separators.
        /// </summary>
        private const string DATE_FORMAT = "MMddyyyy";
        private const string TIME_FORMAT = "HHmmss";
        /// <summary>
        /// Gives amounts exactly two decimals; getAmountForPaymentsFile then strips the point so
        /// payments records hold implied cents, while GL lines keep the point.
        /// </summary>
        private const string AMOUNT_FORMAT = "0.00";
        /// <summary>
        /// These identifiers are written verbatim, padded to fixed widths, into the payments file
        /// records.
        /// </summary>
        private const string DESTINATION_ID_OR_LOCKBOX_RECIPIENT = "FENNOVEL";
        private const string BANK_TRANSMISSION_ID = "WELLS";
        private const string DEPOSIT_BU = "00045";
        private const string BANK = "102301092";
        private const string BANK_ACCOUNT = "5454302919-MVS";
        /// <summary>
        /// First character of each GL line; the revenue line carries the negated amount and the
        /// cash line the amount as is.
        /// </summary>
        private const string GL_REVENUE_LINE = "R";
        private const string GL_CASH_LINE = "C";
        /// <summary>
        /// Day, abbreviated month and two-digit year; createLineForGlDocument upper-cases the
        /// result, so the month abbreviation appears in capitals.
        /// </summary>
        private const string GL_DOC_DATE_FORMAT = "dd-MMM-yy";

        // Variables
        private BatchResponse batchResponse = null;
        /// <summary>
        /// Creation stamp for the payments header; each file method resets it to the moment that
        /// method starts.
        /// </summary>
        private DateTime createDateTime = DateTime.Now;
        /// <summary>
        /// Full count of deposits returned for the date, including ones skipped as already stamped,
        /// shown in the run summary.
        /// </summary>
        private int totalDepositFound = 0;
        /// <summary>
        /// Status printed in the summary; a file's flag becomes YES only after that file has been
        /// copied to the SFTP folder.
        /// </summary>
        private enum isSuccessFul { YES, NO };
        private isSuccessFul PaymentsFileGenerate = isSuccessFul.NO;
        private isSuccessFul GLFileGenerate = isSuccessFul.NO;

        // Failed deposits
        private List<int> depositsFailed = new List<int>();

        // Dependency Injection for Dao(s)
        private readonly MvDepositDao _mvDepositDao;
        private readonly MvDepositPayTypeDao _mvDepositpayTypeDao;
        private readonly MvCashDrDao _mvCashDrDao;
        private readonly MvCdReconDao _mvCdReconDao;
        private readonly MvCdReconPayTypeDao _mvCdReconPayTypeDao;
        private readonly MvFinPayDao _mvFinPayDao;
        private readonly MvCartDao _mvCartDao;
        private readonly MvEVREVANGlDistDao _mvEvrevanGlDistDao;
        private readonly EntClientDao _entClientDao;

        /// <summary>
        /// Stores the DAOs and then calls Init, so the GL code list is in place before any run; the
        /// codes are those effective when the service is constructed, not at the deposit date.
        /// </summary>
        public PeopleSoftCommandService(MvDepositDao mvDepositDao, MvDepositPayTypeDao mvDepositpayTypeDao, MvCashDrDao mvCashDrDao, MvCdReconDao mvCdReconDao, MvCdReconPayTypeDao mvCdReconPayTypeDao, MvFinPayDao mvFinPayDao, MvCartDao mvCartDao, MvEVREVANGlDistDao mvEvrevanGlDistDao, EntClientDao entClientDao, CdGlCodeDao cdGlCodeDao)
        {
            this._mvDepositDao = mvDepositDao;
            this._mvDepositpayTypeDao = mvDepositpayTypeDao;
            this._mvCashDrDao = mvCashDrDao;
            this._mvCdReconPayTypeDao = mvCdReconPayTypeDao;
            this._mvCdReconDao = mvCdReconDao;
            this._mvFinPayDao = mvFinPayDao;
            this._mvCartDao = mvCartDao;
            this._mvEvrevanGlDistDao = mvEvrevanGlDistDao;
            this._entClientDao = entClientDao;
            this._CdGlCodeDao = cdGlCodeDao;

            Init();
        }

        public void Init()
        {
            // getGLDetails joins every distribution row against this list, so a distribution whose
            // GlCd is not in it never reaches the GL file.
            CdGlCodeDtos = _CdGlCodeDao.getAllEffectiveCdGlCodeDtos(DateTime.Now);
        }

        /// <summary>
        /// Entry point for one deposit date. Adopts the caller's BatchResponse, assumes success,
        /// and after generation derives SuccessRecords as TotalRecords minus the distinct failed
        /// deposits; for example 10 deposits with 2 already stamped and 1 failing give TotalRecords
        /// 8 and SuccessRecords 7. Any exception escaping generation marks the response failed, is
        /// recorded on it, and is rethrown wrapped.
        /// </summary>
        public void runPeopleSoftBatchProcess(BatchResponse BatchResponse, SessionContext context, DateTime depositDt, int batchProcessId)
        {
            logger.debug("Entering PeopleSoftCommandService.runPeopleSoftBatchProcess().");
            try
            {
                // Kept in a field because every helper writes Info, ErrorMessage, exceptions and
                // SuccessFlag on it directly.
                this.batchResponse = BatchResponse;
                this.batchResponse.SuccessFlag = true;
                generatePaymentsAndGLFileForGivenDepositDate(context, depositDt, batchProcessId);
                this.batchResponse.SuccessRecords = this.batchResponse.TotalRecords - this.depositsFailed.Count;
                this.batchResponse.Info.AppendLine();
                this.batchResponse.Info.AppendLine("Total Deposits found: " + this.totalDepositFound.ToString());
                this.batchResponse.Info.AppendLine("Payments File Generate: " + this.PaymentsFileGenerate.ToString());
                this.batchResponse.Info.AppendLine("GL File Generate: " + this.GLFileGenerate.ToString());
            }
            catch (Exception ex)
            {
                // The inner method only logs and rethrows, so the exception is inserted into the
                // response here.
                this.batchResponse.SuccessFlag = false;
                logger.fatal("Exception in PeopleSoftCommandService.runPeopleSoftBatchProcess. Exception: " + ex?.ToString(), ex);
                this.batchResponse.InsertException(new Exception("Exception in PeopleSoftCommandService.runPeopleSoftBatchProcess. Exception: " + ex?.ToString(), ex));
                throw new Exception("Exception in PeopleSoftCommandService.runPeopleSoftBatchProcess. Exception: " + ex?.ToString(), ex);
            }
            logger.debug("Exiting PeopleSoftCommandService.runPeopleSoftBatchProcess().");
        }

        /// <summary>
        /// Reads all deposits for the date and builds a DepositDetail for each unstamped one, with
        /// its nonzero pay types, cash drawers, their recon rows and financial payments. A failure
        /// while building one deposit marks the run failed and records that deposit, but the other
        /// deposits continue. It then stamps and prunes the collected deposits and calls each file
        /// writer only when its condition holds.
        /// </summary>
        private void generatePaymentsAndGLFileForGivenDepositDate(SessionContext context, DateTime depositDt, int batchProcessId)
        {
            logger.debug("Entering PeopleSoftCommandService.generatePaymentsAndGLFileForGivenDepositDate().");
            try
            {
                // Get deposit details
                this.batchResponse.Info.AppendLine("Start - Generate PeopleSoft files.");
                List<MvDepositDto> mvDeposits = this._mvDepositDao.getMvDepositListByDepositDt(depositDt);
                // TotalRecords starts at the full count and is decremented below for each deposit
                // already stamped; totalDepositFound keeps the full count.
                this.batchResponse.TotalRecords = mvDeposits.Count;

                // Total Deposits found
                this.totalDepositFound = mvDeposits.Count;

                // With no deposits nothing is stamped and neither file method runs, so only the
                // start and end lines reach Info.
                if (mvDeposits.Count > 0)
                {
                    List<DepositDetail> depositDetails = new List<DepositDetail>();
                    foreach (MvDepositDto deposit in mvDeposits)
                    {
                        try
                        {
                            #region Check Evrevan Batch Id
                            // A positive EvrevanBatchId means an earlier run stamped this deposit.
                            // It is dropped from TotalRecords and is not counted as failed.
                            if (deposit.EvrevanBatchId > 0)
                            {
                                this.batchResponse.Info.AppendLine("Deposits #: " + deposit.DepId + " may be deposit is already sent to PeopleSoft.");
                                this.batchResponse.TotalRecords--;
                                continue;
                            }
                            #endregion Check Evrevan Batch Id

                            List<DepositDetail.CashDrawerDetail> cashDrawerDetails = new List<DepositDetail.CashDrawerDetail>();
                            // Pay types with a zero USD amount are dropped; the sum of the rest
                            // becomes TotalDepositedAmount, which the payments file later compares
                            // with the sum of financial payments.
                            List<MvDepositPayTypeDto> mvDepositPayTypeDtos = this._mvDepositpayTypeDao.getMvDepositPayTypeDtosByDepId(deposit.DepId).Where(a => a.TotalDepositAmtUsd != 0).ToList();
                            List<MvCashDrDto> mvCashDrDtos = this._mvCashDrDao.getCashDrsByDepositIdForEvrevan(deposit.DepId);
                            List<MvCdReconDto> mvCdReconDtos = this._mvCdReconDao.getReconDtoByDepID(deposit.DepId);
                            // Counts financial payments across all of this deposit's drawers; the
                            // total fills the payment-count fields of the lockbox and batch
                            // records.
                            int totalNoOfCarts = 0; // All carts for given CashDrId
                            foreach (MvCashDrDto cashDrItem in mvCashDrDtos)
                            {
                                // Cash Drawer
                                MvCdReconDto cdReconDto = mvCdReconDtos.Where(a => a.CashDrId == cashDrItem.CashDrId).FirstOrDefault();
                                // Takes the first recon row whose CashDrId matches this drawer and
                                // loads its pay types for the "R" argument, keeping only nonzero
                                // amounts.
                                List<MvCdReconPayTypeDto> cdReconPayTypeDtos = this._mvCdReconPayTypeDao.getMvCdreconPayTypebyReconId(cdReconDto.ReconId, "R").Where(a => a.Amt != 0).ToList();

                                List<MvFinPayDto> mvFinPayDtos = this._mvFinPayDao.getFinPayDtosUsingCashDrId(cashDrItem.CashDrId);
                                totalNoOfCarts += mvFinPayDtos.Count;
                                    DepositDetail.CashDrawerDetail CDD = new DepositDetail.CashDrawerDetail()
                                    {
                                        CashDrDto = cashDrItem,
                                        CdReconDto = cdReconDto,
                                        CdReconPayTypeDtos = cdReconPayTypeDtos,
                                        FinPayDtos = mvFinPayDtos
                                    };
                                    cashDrawerDetails.Add(CDD);
                            }

                            DepositDetail DD = new DepositDetail()
                            {
                                DepositDto = deposit,
                                DepositPayTypeDtos = mvDepositPayTypeDtos,
                                TotalDepositedAmount = mvDepositPayTypeDtos.Sum(a => a.TotalDepositAmtUsd),
                                TotalNoOfCarts = totalNoOfCarts,
                                CashDrawerDetails = cashDrawerDetails
                            };
                            // Only deposits that built without an exception reach depositDetails;
                            // a failed one is neither stamped nor written to either file.
                            depositDetails.Add(DD);
                        }
                        catch (Exception ex)
                        {
                            // One failing deposit marks the whole response unsuccessful but does
                            // not stop the loop.
                            this.batchResponse.SuccessFlag = false;
                            logger.fatal("Exception in PeopleSoftCommandService.generatePaymentsAndGLFileForGivenDepositDate. Exception: " + ex?.ToString(), ex);
                            this.batchResponse.InsertException(ex, "PeopleSoftCommandService.generatePaymentsAndGLFileForGivenDepositDate() while processing deposit: " + deposit.DepId);

                            checkIfFailedDepositAlreadyExistsAndAddIfNot(deposit.DepId);
                        }
                    }

                    bool generatePaymentFile = false;
                    bool generateGLFile = false;

                    // For GL File
                    List<MvEVREVANGlDistDto> mvEvrevanGlDistDtos = new List<MvEVREVANGlDistDto>();
                    // Summed only over deposits that keep at least one drawer; a positive total is
                    // what turns on the payments file.
                    decimal totalAmountsForAllDepositsUsd = 0.00m;

                    List<DepositDetail> depositDetailsWithTotalZero = new List<DepositDetail>();

                    foreach (var d in depositDetails)
                    {
                        // Every collected deposit is stamped with batchProcessId and saved before
                        // pruning or file writing, including deposits that end up with no drawers;
                        // the stamp check at the top of the first loop makes a later run skip
                        // them.
                        this.updateDepositDtoWithEvrevanBatchId(batchProcessId, d.DepositDto);
                        // Remove cash drawer if there are no fin pay's for the given cash drawer; This to "FinancialTransactionForCashierAlreadySentToPeopleSoft"
                        d.CashDrawerDetails.RemoveAll(a => a.FinPayDtos.Count == 0);

                        // Drawers without payments add nothing to TotalNoOfCarts, so removing them
                        // leaves that count unchanged; a deposit left with no drawer contributes
                        // neither an amount nor GL rows.
                        if (d.CashDrawerDetails.Count > 0)
                        {
                            totalAmountsForAllDepositsUsd += d.DepositPayTypeDtos.Sum(a => a.TotalDepositAmtUsd);
                            mvEvrevanGlDistDtos.AddRange(this._mvEvrevanGlDistDao.getMvEvrevanGlDistDtosByDepositId(d.DepositDto.DepId));
                        }
                        else
                        {
                            // Store in a List, remove them after this loop to avoid 'Collection was modified; enumeration operation may not execute.'
                            depositDetailsWithTotalZero.Add(d);
                        }
                    }

                    // Removal happens after the loop because a List cannot be changed while it is
                    // being enumerated.
                    foreach (var d in depositDetailsWithTotalZero)
                    {
                        depositDetails.Remove(d);
                    }

                    // To Generate Payments file
                    if (totalAmountsForAllDepositsUsd > 0.00m)
                    {
                        generatePaymentFile = true;
                    }

                    // To Generate GL file
                    List<GLDetail> gLDetails = getGLDetails(mvEvrevanGlDistDtos);
                    // The GL file is written when there are distribution rows, at least one
                    // matched a GL code, and the number of zero-amount matches differs from the
                    // number of distribution rows. For example 3 rows whose 3 matches all have
                    // GlAmt 0 give 3 equal to 3, so no file; if one of them has 12.50, the file is
                    // written.
                    if (mvEvrevanGlDistDtos.Count > 0 && gLDetails.Count > 0 && gLDetails.Where(a => a.GlAmt == 0).Count() != mvEvrevanGlDistDtos.Count())
                    {
                        generateGLFile = true;
                    }

                    // The two decisions are independent, so a run may produce either file, both or
                    // neither.
                    if (generatePaymentFile)
                        generatePaymentsFileForGivenDeposits(context, depositDt, depositDetails, batchProcessId);
                    else
                        this.batchResponse.Info.AppendLine("PeopleSoft Payments file is not generated.");
                    if (generateGLFile)
                        generatePeoplesoftGLFileForGivenDeposits(context, depositDt, depositDetails, batchProcessId);
                    else
                        this.batchResponse.Info.AppendLine("PeopleSoft GL file is not generated.");
                }
                this.batchResponse.Info.AppendLine("End - Generate PeopleSoft files.");
            }
            catch (Exception ex)
            {
                this.batchResponse.SuccessFlag = false;
                logger.fatal("Exception in PeopleSoftCommandService.generatePaymentsAndGLFileForGivenDepositDate. Exception: " + ex?.ToString(), ex);
                throw new Exception("Exception in PeopleSoftCommandService.generatePaymentsAndGLFileForGivenDepositDate. Exception: " + ex?.ToString(), ex);
            }
            logger.debug("Exiting PeopleSoftCommandService.generatePaymentsAndGLFileForGivenDepositDate().");
        }

        /// <summary>
        /// Inner-joins distribution rows to the loaded GL codes on GlCd, so unmatched rows are
        /// dropped and a code listed more than once yields one detail per match. When the code's
        /// EvrevanOrg converts to 9500, Program becomes 4440, Class is empty and EvrevanSubClass
        /// goes to JrnlLnRef; otherwise Class holds the subclass and Program and JrnlLnRef are
        /// empty.
        /// </summary>
        private List<GLDetail> getGLDetails(List<MvEVREVANGlDistDto> mvEvrevanGlDistDtos)
        {
            List<GLDetail> gLDetails = mvEvrevanGlDistDtos.Join(CdGlCodeDtos, t1 => t1.GlCd, t2 => t2.GlCd, (t1, t2) => new GLDetail
            {
                GlCd = t1.GlCd
                ,
                GlAmt = t1.GlAmt
                ,
                FinancialTrans = t1.FinancialTrans
                ,
                Account = t2.EvrevanAccount
                ,
                DeptID = t2.EvrevanOrg
                ,
                Fund = t2.EvrevanFund
                ,
                Program = StringUtil.ConvertToInt(t2.EvrevanOrg) == 9500 ? "4440" : ""
                ,
                Class = StringUtil.ConvertToInt(t2.EvrevanOrg) == 9500 ? "" : t2.EvrevanSubClass
                ,
                JrnlLnRef = StringUtil.ConvertToInt(t2.EvrevanOrg) == 9500 ? t2.EvrevanSubClass : ""

            }).ToList();

            return gLDetails;
        }

        /// <summary>
        /// Writes the payments file: a header and a service record, then for each deposit a lockbox
        /// record, a batch record and one detail record per financial payment. Lines are buffered
        /// and flushed through checkAndWriteToFile into a per-date folder under
        /// PeopleSoftBatchFilePath, and the finished file is copied over any same-named file in the
        /// SFTP folder.
        /// </summary>
        private void generatePaymentsFileForGivenDeposits(SessionContext context, DateTime depositDt, List<DepositDetail> depositDetails, int batchProcessId)
        {
            logger.debug("Entering PeopleSoftCommandService.generatePaymentsFileForGivenDeposits().");
            this.batchResponse.Info.AppendLine("Start - Payments File Generation");
            StringBuilder sb = new StringBuilder();
            int noOfRecords = 0;
            int noOfTimesRecordsWrittenToFile = 0;
            string appLogDirectory = UtilSettings.PeopleSoftBatchFilePath + StringUtil.DateToString(depositDt).Replace("/", "-") + "\\";
            string fileDirectory = UtilSettings.PeopleSoftBatchFileSFTPPath + "\\";

            // Earlier payments files in the dated folder are archived first so the appends below
            // start a new file; the folder may be deleted there if left empty, and
            // checkAndWriteToFile creates it again.
            this.moveFilesToArchiveFolderIfFilesFound(depositDt, appLogDirectory, "mvsdepositpmts");
            // The SFTP folder is created if needed so the final copy has a destination.
            if (!Directory.Exists(fileDirectory))
            {
                Directory.CreateDirectory(fileDirectory);
            }

            // The name carries the deposit date and the batch id, so runs with different batch ids
            // write different files.
            string fileName = "mvsdepositpmts_" + depositDt.ToString("MM.dd.yyyy") + "_" + batchProcessId.ToString() + ".txt";
            string appLogPath = appLogDirectory + "\\" + fileName;
            string filePath = fileDirectory + "\\" + fileName;
            createDateTime = DateTime.Now;

            //Now create payments file
            decimal totalAmount = depositDetails.Sum(a => a.TotalDepositedAmount);
            // These totals span every remaining deposit and are repeated in each lockbox record;
            // per-deposit totals go into the batch records.
            int totalCountOfDeposits = depositDetails.Sum(a => a.TotalNoOfCarts);
            int totalDepositsForGivenDate = depositDetails.Count;
            // The header's count field is given the literal 1.
            createHeaderRecordLineForPaymentsFile(sb, totalAmount, 1, ref noOfRecords);
            createServiceRecordLineForPaymentsFile(sb, ref noOfRecords);
            int depositCount = 0;
            // A failure at payment, drawer or deposit level marks the run failed and records the
            // deposit in depositsFailed, and the loop moves on to the next item.
            foreach (DepositDetail deposit in depositDetails)
            {
                try
                {
                    depositCount++;

                    // Get current deposit in the batch total and current deposit no of payments
                    decimal currentDepositTotal = deposit.TotalDepositedAmount;
                    int currentDepositNoOfPayments = deposit.TotalNoOfCarts;
                    createLockboxRecordLineForPaymentsFile(sb, depositCount, totalDepositsForGivenDate, totalAmount, totalCountOfDeposits);
                    createBatchRecordLineForPaymentsFile(sb, depositCount, currentDepositTotal, currentDepositNoOfPayments, deposit.DepositDto.DepositDt);
                    decimal grandTotalAmtUsd = 0.00m;
                    noOfRecords = 1; // Reset to 1 in order to use in payments file line; its incremented below

                    foreach (DepositDetail.CashDrawerDetail cashDrawerDetail in deposit.CashDrawerDetails)
                    {
                        try
                        {
                            foreach (MvFinPayDto mvFinPayDto in cashDrawerDetail.FinPayDtos)
                            {
                                try
                                {
                                    // Item numbers restart at 1 for each deposit; the helper
                                    // appends the line and then advances noOfRecords.
                                    createPaymentDetailLineForPaymentsFile(sb, ref noOfRecords, depositCount, mvFinPayDto.FinTransId, mvFinPayDto.FinPayAmtUsd, deposit.DepositDto.DepositDt);
                                    grandTotalAmtUsd += mvFinPayDto.FinPayAmtUsd;
                                }
                                catch (Exception ex)
                                {
                                    this.batchResponse.SuccessFlag = false;
                                    logger.fatal("Exception in PeopleSoftCommandService.generatePaymentsFileForGivenDeposits(): " + ex?.ToString(), ex);
                                    this.batchResponse.InsertException(ex, "PeopleSoftCommandService.generatePaymentsFileForGivenDeposits() while processing deposit: " + deposit.DepositDto.DepId + "; cash drawer: " + cashDrawerDetail.CashDrDto.CashDrId + "; financial trans: " + mvFinPayDto.FinTransId);

                                    checkIfFailedDepositAlreadyExistsAndAddIfNot(deposit.DepositDto.DepId);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            this.batchResponse.SuccessFlag = false;
                            logger.fatal("Exception in PeopleSoftCommandService.generatePaymentsFileForGivenDeposits(): " + ex?.ToString(), ex);
                            this.batchResponse.InsertException(ex, "PeopleSoftCommandService.generatePaymentsFileForGivenDeposits() while processing deposit: " + deposit.DepositDto.DepId + "; cash drawer: " + cashDrawerDetail.CashDrDto.CashDrId);

                            checkIfFailedDepositAlreadyExistsAndAddIfNot(deposit.DepositDto.DepId);
                        }
                    }

                    // A mismatch between the pay-type total and the sum of payments is only
                    // reported in ErrorMessage; the deposit stays in the file and is not counted
                    // as failed.
                    if (currentDepositTotal != grandTotalAmtUsd)
                    {
                        this.batchResponse.ErrorMessage.AppendLine("Difference in the total amount deposited and the total amount in financial transaction for deposit: " + deposit.DepositDto.DepId + ". Total amount deposited: " + StringUtil.amtToString(currentDepositTotal, true) + "; Total amount in Finacial transaction: " + StringUtil.amtToString(grandTotalAmtUsd, true));
                    }

                    // noOfRecords here is this deposit's payment count plus one, so before any
                    // flush a deposit with 50 or more payments (51 > 50) triggers a write; after
                    // one flush a later deposit needs more than 100 records.
                    checkAndWriteToFile(sb, noOfRecords, ref noOfTimesRecordsWrittenToFile, appLogPath);
                }
                catch (Exception ex)
                {
                    this.batchResponse.SuccessFlag = false;
                    logger.fatal("Exception in PeopleSoftCommandService.generatePaymentsFileForGivenDeposits(): " + ex?.ToString(), ex);
                    this.batchResponse.InsertException(ex, "PeopleSoftCommandService.generatePaymentsFileForGivenDeposits() while processing deposit: " + deposit.DepositDto.DepId);

                    checkIfFailedDepositAlreadyExistsAndAddIfNot(deposit.DepositDto.DepId);
                }
            }
            // The forced write flushes what remains and creates the file even when the buffer is
            // empty, so the copy below finds it.
            checkAndWriteToFile(sb, noOfRecords, ref noOfTimesRecordsWrittenToFile, appLogPath, true);

            // Copying App Log file to SFTP folder
            File.Copy(appLogPath, filePath, true);

            // Reached only after the copy succeeds; an exception before this leaves the flag at NO
            // and propagates to the caller.
            this.PaymentsFileGenerate = isSuccessFul.YES;
            this.batchResponse.Info.AppendLine("End - Payments File Generation");
            logger.debug("Exiting PeopleSoftCommandService.generatePaymentsFileForGivenDeposits().");
        }

        /// <summary>
        /// Writes the batch id onto the DTO and saves it at once through the deposit DAO.
        /// </summary>
        private void updateDepositDtoWithEvrevanBatchId(int batchProcessId, MvDepositDto depositDto)
        {
            depositDto.EvrevanBatchId = batchProcessId;
            this._mvDepositDao.updateMvDepositDto(depositDto);
        }

        /// <summary>
        /// Record type 1: padded recipient, the count, the amount in implied cents zero-padded to
        /// 16, then the date and time from createDateTime. For 1234.56 the amount field is
        /// 0000000000123456. sequenceNo is neither read nor changed.
        /// </summary>
        private void createHeaderRecordLineForPaymentsFile(StringBuilder sb, decimal totalAmount, int totalCountOfDeposits, ref int sequenceNo)
        {
            sb.Append("1");
            sb.Append(StringUtil.rightPad(DESTINATION_ID_OR_LOCKBOX_RECIPIENT, 20));
            sb.Append(StringUtil.leftPad(totalCountOfDeposits.ToString(), 5, "0"));
            sb.Append(StringUtil.leftPad(getAmountForPaymentsFile(totalAmount), 16, "0"));
            sb.Append(createDateTime.ToString(DATE_FORMAT));
            sb.AppendLine(createDateTime.ToString(TIME_FORMAT));
        }

        /// <summary>
        /// Record type 2: padded recipient and transmission identifiers followed by fixed literal
        /// fields; it carries no per-run data.
        /// </summary>
        private void createServiceRecordLineForPaymentsFile(StringBuilder sb, ref int sequenceNo)
        {
            sb.Append("2");
            sb.Append(StringUtil.rightPad(DESTINATION_ID_OR_LOCKBOX_RECIPIENT, 20));
            sb.Append(StringUtil.rightPad(BANK_TRANSMISSION_ID, 20));
            sb.Append("400");
            sb.Append("102");
            sb.Append("0102");
            sb.AppendLine("1");
        }

        /// <summary>
        /// Lockbox record, type 3 with an empty item field and 00 subtype: current deposit
        /// sequence, then total deposits, total amount and total payment count for the whole file,
        /// followed by the deposit unit, bank and account.
        /// </summary>
        private void createLockboxRecordLineForPaymentsFile(StringBuilder sb, int currentDepositSeq, int totalNoOfDeposits, decimal totalAmountDeposited, int totalNoOfPayments)
        {
            sb.Append("3");
            sb.Append(StringUtil.rightPad(DESTINATION_ID_OR_LOCKBOX_RECIPIENT, 15));
            sb.Append(StringUtil.leftPad(currentDepositSeq.ToString(), 5, "0"));
            sb.Append(StringUtil.leftPad(String.Empty, 5, "0"));
            sb.Append(StringUtil.leftPad("0", 4, "0"));
            sb.Append(StringUtil.leftPad("0", 2, "0"));
            sb.Append(StringUtil.leftPad(totalNoOfDeposits.ToString(), 6, "0"));
            sb.Append(StringUtil.leftPad(getAmountForPaymentsFile(totalAmountDeposited), 16, "0"));
            sb.Append(StringUtil.leftPad(totalNoOfPayments.ToString(), 6, "0"));
            sb.Append(StringUtil.rightPad(DEPOSIT_BU, 5, "0"));
            sb.Append(StringUtil.rightPad(BANK, 20));
            sb.AppendLine(StringUtil.rightPad(BANK_ACCOUNT, 17));
        }

        /// <summary>
        /// Batch record, type 3 with subtype 01: deposit sequence, this deposit's total in implied
        /// cents padded to 15, its payment count padded to 6, the deposit date and currency. The
        /// count arrives as a decimal converted from the integer cart count, so it prints without
        /// decimals.
        /// </summary>
        private void createBatchRecordLineForPaymentsFile(StringBuilder sb, int currentDepositSeq, decimal currentDepositTotal, decimal currentDepositNoOfPayments, DateTime depositDt)
        {
            sb.Append("3");
            sb.Append(StringUtil.rightPad(DESTINATION_ID_OR_LOCKBOX_RECIPIENT, 15));
            sb.Append(StringUtil.leftPad(currentDepositSeq.ToString(), 5, "0"));
            sb.Append(StringUtil.leftPad(String.Empty, 5, "0"));
            sb.Append(StringUtil.leftPad("0", 4, "0"));
            sb.Append("01");
            sb.Append(StringUtil.leftPad(getAmountForPaymentsFile(currentDepositTotal), 15, "0"));
            sb.Append(StringUtil.leftPad(currentDepositNoOfPayments.ToString(), 6, "0"));
            sb.Append(StringUtil.leftPad(depositDt.ToString(DATE_FORMAT), 8));
            sb.AppendLine("USD");
        }

        /// <summary>
        /// Detail record, subtype 02: deposit sequence, the item number from noOfRecords, the
        /// transaction id padded to 15, the amount in implied cents padded to 14, the deposit date,
        /// then CHK and USD. noOfRecords is incremented after appending, so consecutive calls
        /// number items 1, 2, 3.
        /// </summary>
        private void createPaymentDetailLineForPaymentsFile(StringBuilder sb, ref int noOfRecords, int currentDepositSeq, int financialTransId, decimal paymentAmount, DateTime depositDt)
        {
            sb.Append("3");
            sb.Append(StringUtil.rightPad(DESTINATION_ID_OR_LOCKBOX_RECIPIENT, 15));
            sb.Append(StringUtil.leftPad(currentDepositSeq.ToString(), 5, "0"));
            sb.Append(StringUtil.leftPad(noOfRecords.ToString(), 5, "0"));
            sb.Append(StringUtil.leftPad("0", 4, "0"));
            sb.Append("02");
            sb.Append(StringUtil.leftPad(financialTransId.ToString(), 15, "0"));
            sb.Append(StringUtil.leftPad(getAmountForPaymentsFile(paymentAmount), 14, "0"));
            sb.Append(StringUtil.leftPad(depositDt.ToString(DATE_FORMAT), 8));
            sb.Append("CHK");
            sb.AppendLine("USD");
            noOfRecords++;
        }

        /// <summary>
        /// Two decimals with the point removed: 123.4 becomes 123.40 and then 12340, and 0 becomes
        /// 000.
        /// </summary>
        private string getAmountForPaymentsFile(decimal amount)
        {
            return amount.ToString(AMOUNT_FORMAT).Replace(".", "");
        }

        // GL file having multiple GL line(s), ordered by financial transaction
        private void generatePeoplesoftGLFileForGivenDeposits(SessionContext context, DateTime depositDt, List<DepositDetail> depositDetails, int batchProcessId)
        {
            logger.debug("Entering PeopleSoftCommandService.generatePeoplesoftGLFileForGivenDeposits().");
            this.batchResponse.Info.AppendLine("Start - GL File Generation");
            StringBuilder sb = new StringBuilder();
            int noOfRecords = 0;
            int noOfTimesRecordsWrittenToFile = 0;
            // noOfRecords stays 0 in this method, so the per-deposit checkAndWriteToFile call
            // never meets its threshold and the whole GL text is written by the forced call at the
            // end.
            createDateTime = DateTime.Now;

            //check if directory is there
            string fileDirectory = UtilSettings.PeopleSoftBatchFileSFTPPath;
            if (!Directory.Exists(fileDirectory))
            {
                Directory.CreateDirectory(fileDirectory);
            }

            string fileName = "mvsdepositgl_" + depositDt.ToString("MM.dd.yyyy") + "_" + batchProcessId.ToString() + ".txt";
            // Unlike the payments file, no archiving happens here, so an existing file with this
            // name in the dated folder is appended to.
            string appLogPath = UtilSettings.PeopleSoftBatchFilePath + StringUtil.DateToString(depositDt).Replace("/", "-") + "\\" + fileName;
            string filePath = fileDirectory + "\\" + fileName;

            foreach (DepositDetail deposit in depositDetails)
            {
                // Buffer length before this deposit, used to discard its partial lines if it
                // fails.
                int depositStartLength = sb.Length;
                try
                {
                    // Distribution rows are read again for each deposit instead of reusing those
                    // fetched during the earlier check.
                    List<MvEVREVANGlDistDto> mvEvrevanGlDistDtos = this._mvEvrevanGlDistDao.getMvEvrevanGlDistDtosByDepositId(deposit.DepositDto.DepId).ToList();

                    List<GLDetail> gLDetails = getGLDetails(mvEvrevanGlDistDtos);
                    // Sorting groups each transaction's lines together so the cart and client name
                    // are looked up once per transaction.
                    gLDetails = gLDetails.OrderBy(a => a.FinancialTrans).ToList();

                    int previousFinancialTrans = 0;
                    string busName = null;
                    int cartId = 0;
                    foreach (GLDetail gLDetail in gLDetails)
                    {
                        // The cart and client name are fetched only when the transaction changes;
                        // since previousFinancialTrans starts at 0, a first transaction of 0
                        // leaves busName null and cartId 0.
                        if (previousFinancialTrans != gLDetail.FinancialTrans)
                        {
                            previousFinancialTrans = gLDetail.FinancialTrans;
                            MvCartDto mvCartDto = this._mvCartDao.getMvCartDtoByFinTransId(previousFinancialTrans);
                            busName = this._entClientDao.getEntClientName(mvCartDto.PayerCan);
                            cartId = mvCartDto.CartId;
                            previousFinancialTrans = gLDetail.FinancialTrans;
                        }

                        // Revenue line
                        createLineForGlDocument(sb, GL_REVENUE_LINE, deposit.DepositDto.DepositDt, gLDetail, previousFinancialTrans, busName, cartId);

                        // Cash line
                        createLineForGlDocument(sb, GL_CASH_LINE, deposit.DepositDto.DepositDt, gLDetail, previousFinancialTrans, busName, cartId);
                    }
                    checkAndWriteToFile(sb, noOfRecords, ref noOfTimesRecordsWrittenToFile, appLogPath);
                }
                catch (Exception ex)
                {
                    this.batchResponse.SuccessFlag = false;
                    logger.fatal("Exception in PeopleSoftCommandService.generatePeoplesoftGLFileForGivenDeposits(): " + ex?.ToString(), ex);
                    this.batchResponse.InsertException(ex, "PeopleSoftCommandService.generatePeoplesoftGLFileForGivenDeposits() while processing deposit: " + deposit.DepositDto.DepId);
                    // Truncating to the saved length drops every line appended for this deposit,
                    // so the file holds only complete deposits.
                    sb.Length = depositStartLength;

                    checkIfFailedDepositAlreadyExistsAndAddIfNot(deposit.DepositDto.DepId);
                }
            }
            // This forced call writes the whole GL buffer and creates the file before the copy.
            checkAndWriteToFile(sb, noOfRecords, ref noOfTimesRecordsWrittenToFile, appLogPath, true);

            // Copying App Log file to SFTP folder
            File.Copy(appLogPath, filePath, true);

            this.GLFileGenerate = isSuccessFul.YES;
            this.batchResponse.Info.AppendLine("End - GL File Generation");
            logger.debug("Exiting PeopleSoftCommandService.generatePeoplesoftGLFileForGivenDeposits().");
        }

        /// <summary>
        /// One GL line: type letter, upper-cased document date padded to 10, transaction id
        /// zero-padded to 15, account, department, fund, program and class, the amount with its
        /// point padded to 28, journal line reference, the client name cut to 30 characters, and
        /// the cart id zero-padded to 10. The revenue line negates the amount, so GlAmt 25.50 gives
        /// -25.50 on the R line and 25.50 on the C line.
        /// </summary>
        private void createLineForGlDocument(StringBuilder sb, string lineType, DateTime depositDt, GLDetail glDetail, int financialTrans, string busName, int cartId)
        {
            sb.Append(lineType); // R,C
            sb.Append(StringUtil.rightPad(depositDt.ToString(GL_DOC_DATE_FORMAT).ToUpper(), 10));
            sb.Append(StringUtil.leftPad(financialTrans.ToString(), 15, "0"));
            sb.Append(StringUtil.rightPad(glDetail.Account, 10));
            sb.Append(StringUtil.rightPad(glDetail.DeptID, 10));
            sb.Append(StringUtil.rightPad(glDetail.Fund, 5));
            sb.Append(StringUtil.rightPad(glDetail.Program, 5));
            sb.Append(StringUtil.rightPad(glDetail.Class, 5));
            sb.Append(StringUtil.leftPad((lineType == GL_REVENUE_LINE ? glDetail.GlAmt * -1 : glDetail.GlAmt).ToString(AMOUNT_FORMAT), 28));
            sb.Append(StringUtil.rightPad(glDetail.JrnlLnRef, 10));
            sb.Append(StringUtil.rightPad(StringUtil.substring(busName, 0, 30), 30));
            sb.AppendLine(StringUtil.leftPad(cartId.ToString(), 10, "0"));
        }

        // Write to file in case records are enough
        private void checkAndWriteToFile(StringBuilder sb, int noOfRecords, ref int noOfTimesRecordsWrittenToFile, string fileName, bool forceWrite = false)
        {
            // Writes only when the records not covered by earlier flushes, noOfRecords minus
            // flushes times 50, exceed 50, or when forced. It creates the folder and file as
            // needed, appends the whole buffer, clears it and counts the flush; any failure marks
            // the response failed and is rethrown wrapped.
            try
            {
                if (((noOfRecords - noOfTimesRecordsWrittenToFile * TOTAL_RECORDS_BEFORE_WRITING_TO_FILE) > TOTAL_RECORDS_BEFORE_WRITING_TO_FILE) || forceWrite)
                {
                    FileInfo fi = new FileInfo(fileName);
                    DirectoryInfo dirInfo = fi.Directory;
                    if (!dirInfo.Exists)
                    {
                        dirInfo.Create();
                    }
                    if (!fi.Exists)
                    {
                        using (FileStream fs = fi.Create())
                        {
                            fs.Close();
                        }
                    }

                    using (TextWriter tw = fi.AppendText())
                    {
                        tw.Write(sb.ToString());
                        tw.Close();
                        sb.Clear();
                        noOfTimesRecordsWrittenToFile++;
                    }
                }
            }
            catch (Exception ex)
            {
                this.batchResponse.SuccessFlag = false;
                logger.fatal("Exception in PeopleSoftCommandService.checkAndWriteToFile. Exception: " + ex?.ToString(), ex);
                throw new Exception("Exception in PeopleSoftCommandService.checkAndWriteToFile. Exception: " + ex?.ToString(), ex);
            }
        }

        /// <summary>
        /// Keeps depositsFailed distinct, since one deposit can fail at several levels and
        /// SuccessRecords subtracts the list's count.
        /// </summary>
        private void checkIfFailedDepositAlreadyExistsAndAddIfNot(int depId)
        {
            if (!depositsFailed.Contains(depId))
            {
                depositsFailed.Add(depId);
            }
        }

        /// <summary>
        /// Prepares the dated output folder: creates it if absent; otherwise moves files whose
        /// names start with fileType into an Archive folder under the base path with the same date
        /// folder, keeping their names. FileInfo.MoveTo throws if the archive already holds a file
        /// with that name.
        /// </summary>
        private void moveFilesToArchiveFolderIfFilesFound(DateTime depositDt, string dpFileDirectory, string fileType)
        {
            DirectoryInfo dpFileDirectoryInfo = new DirectoryInfo(dpFileDirectory);
            if (!dpFileDirectoryInfo.Exists)
            { 
                dpFileDirectoryInfo.Create();
            }
            else
            {
                FileInfo[] downloadedFileInfoArray = dpFileDirectoryInfo.GetFiles(fileType + "*");
                if (downloadedFileInfoArray != null && downloadedFileInfoArray.Length > 0)
                {
                    DirectoryInfo depDownloadFilesArchiveFolderInfo = new DirectoryInfo(UtilSettings.PeopleSoftBatchFilePath + "Archive\\" + StringUtil.DateToString(depositDt).Replace("/", "-") + "\\");
                    if (!depDownloadFilesArchiveFolderInfo.Exists)
                    {
                        depDownloadFilesArchiveFolderInfo.Create();
                    }
                    foreach (FileInfo fileInfoItem in downloadedFileInfoArray)
                    {
                        this.batchResponse.Info.AppendLine(fileInfoItem.Name + " moved to Archive");

                        // Moving files to archive folder
                        fileInfoItem.MoveTo(depDownloadFilesArchiveFolderInfo.FullName + fileInfoItem.Name);
                    }
                }

                // GetFiles counts only files directly in the folder, while Delete(true) also
                // removes any subfolders; the deletion is reported in Info.
                if (dpFileDirectoryInfo.GetFiles().Count() == 0)
                { 
                    dpFileDirectoryInfo.Delete(true);
                    this.batchResponse.Info.AppendLine("All Files is Archive so, folder is deleted.");
                }
            }
        }

        #region Common Classes for this class
        /// <summary>
        /// Per-deposit aggregate built before any writing; TotalDepositedAmount is the sum of
        /// nonzero pay-type amounts and TotalNoOfCarts the payment count across drawers.
        /// </summary>
        private class DepositDetail
        {
            public MvDepositDto DepositDto { get; set; }
            public List<MvDepositPayTypeDto> DepositPayTypeDtos { get; set; }
            public List<CashDrawerDetail> CashDrawerDetails { get; set; }
            public decimal TotalDepositedAmount { get; set; }
            public int TotalNoOfCarts { get; set; }

            /// <summary>
            /// One cash drawer with its recon row, nonzero recon pay types and financial payments;
            /// drawers with no payments are removed before files are written.
            /// </summary>
            public class CashDrawerDetail
            {
                public MvCashDrDto CashDrDto { get; set; }
                public MvCdReconDto CdReconDto { get; set; }
                public List<MvCdReconPayTypeDto> CdReconPayTypeDtos { get; set; }
                public List<MvFinPayDto> FinPayDtos { get; set; }
            }
        }

        /// <summary>
        /// A distribution row joined with its GL code's account fields, produced by getGLDetails
        /// and written out by createLineForGlDocument.
        /// </summary>
        private class GLDetail
        {
            public string GlCd { get; set; }
            public decimal GlAmt { get; set; }
            public int FinancialTrans { get; set; }
            public string Account { get; set; }
            public string DeptID { get; set; }
            public string Fund { get; set; }
            public string Program { get; set; }
            public string Class { get; set; }
            public string JrnlLnRef { get; set; }
        }
        #endregion Common Classes for this class
    }
}
