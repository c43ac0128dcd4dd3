/*
 * Posts two kinds of escrow activity for one date into the accounting tables: cancelled payments
 * and stored credits refunded. A run fetches escrow rows by transaction date and reason code and
 * skips escrow numbers already in the batch table for the request mode. For every other row it
 * writes a batch row, an accounting transaction with its alias, and debit/credit entries, then
 * marks the batch row PROCESSED. Alongside the writes it builds a fixed-width match report in
 * RmsBatchResponse.Info and keeps per-date debit totals in the shared triplet4CreditDebit list.
 * The cancel run wraps all records in one TransactionScope, while the refund run opens one scope
 * per record, and both clear the shared seperatorLength and triplet4CreditDebit fields before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using RMSAgent.Standard.Dao;
using RMSAgent.Standard.Dto;
using RMSAgent.Standard.RMSOutBound.Service;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Rms;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace RMSAgent.Standard.Service.Impl
{
    public partial class RMSServiceImpl : RMSService
    {
        //method to pass cancel payment dtails to RMS
        public RMSResponseDto insertCancelPaymentDetailsIntoRMS(RMSRequestDto request)
        {
            // Exceptions raised inside the try block are caught below and reported through
            // ErrorCode 1 and ErrorMsg on the returned response instead of propagating to the
            // caller.
            logger.debug("Entering RMSServiceImpl.insertCancelPaymentDetailsIntoRMS()");
            logger.info("Entering RMSServiceImpl.insertCancelPaymentDetailsIntoRMS()");
            // SuccessFlag starts false and becomes true only when the run reaches the end of the
            // scope with ErrorCode still 0; the request itself is stored on the response under the
            // "request" parameter.
            RMSResponseDto responseDto = new RMSResponseDto();
            responseDto.RmsBatchResponse = new BatchResponse();
            responseDto.RmsBatchResponse.SuccessFlag = false;
            responseDto.RmsBatchResponse.AddPara("request", request);

            // The batch logger gathers messages for the whole run and is handed to
            // DisplayLogByDiffFileNameSingFolder in the finally block, on success and on failure
            // alike.
            BatchLogger batchLogger = new BatchLogger("RmsBatchProcessDetails");
            batchLogger.CommonProcess("Entering insertCancelPaymentDetailsIntoRMS().");

            try
            {
                // One scope covers every record of the run, so the writes enlisted in it commit
                // together at Complete or are all dropped when an exception leaves the block
                // first. The timeout is built as TimeSpan(0, minutes, 0), so a TransactionTimeout
                // setting of 10 gives ten minutes, and Required joins the caller's ambient
                // transaction if there is one.
                using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
                {
                    IsolationLevel = IsolationLevel.ReadCommitted,
                    Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0)
                }))
                {
                    responseDto.RmsBatchResponse.Info.AppendLine("Entered in RMSServiceImpl.insertCancelPaymentDetailsIntoRMS()");
                    // Process Date is printed with the default DateTime.ToString format, while the
                    // report rows and messages use StringUtil.DateToString.
                    responseDto.RmsBatchResponse.Info.AppendLine("Process Date : " + request.PaymentDate.ToString());

                    // Passed by ref into each record's helper; because the entry helper returns at
                    // least 7 for any record it handles, the flag turns true as soon as one record
                    // is processed.
                    bool isRecordExits = false;
                    // DateTime.MinValue, the value of an unset date, is treated as missing input:
                    // nothing is queried, ErrorCode becomes 1, and the empty scope is still
                    // completed.
                    if (request.PaymentDate != DateTime.MinValue)
                    {
                        // Rows come back for the requested transaction date with the
                        // PAYMENT_CANCEL reason code; already-batched escrow numbers are not
                        // filtered here but skipped later by the record helper.
                        List<MvCustCrEscrowDto> custCrEscrowDtos = _entRMSActivityService.getMvCustCrEscrowDtoByTransDtAndEscrowReason(request.PaymentDate, EscrowReasonCodes.PAYMENT_CANCEL);

                        // TotalRecords counts every fetched row, including rows the helper later
                        // skips as already batched, so it can be larger than SuccessRecords.
                        responseDto.RmsBatchResponse.TotalRecords = custCrEscrowDtos.Count;
                        responseDto.RmsBatchResponse.Info.AppendLine();
                        // Column headers for the rows the entry helper appends per record: escrow
                        // number, financial transaction id and date, then credit, debit and match
                        // columns for CAD and for USD.
                        responseDto.RmsBatchResponse.Info.AppendLine(StringUtil.center("ESCROW NO.", 14) + StringUtil.center("FIN.TRANS.ID", 14) + StringUtil.center("TRANS. DATE", 14) + StringUtil.center("CRED. AMT. CAD", 18) + StringUtil.center("DEBT. AMT. CAD", 18) + StringUtil.center("MATCH CAD", 12) + StringUtil.center("CRED. AMT. USD", 18) + StringUtil.center("DEBT. AMT. USD", 18) + StringUtil.center("MATCH USD", 10));
                        responseDto.RmsBatchResponse.Info.AppendLine(StringUtil.center("__________", 14) + StringUtil.center("____________", 14) + StringUtil.center("____________", 14) + StringUtil.center("______________", 18) + StringUtil.center("______________", 18) + StringUtil.center("_________", 12) + StringUtil.center("______________", 18) + StringUtil.center("______________", 18) + StringUtil.center("_________", 10));
                        // seperatorLength is shared instance state, set before any record is
                        // processed so that the helpers called in the loop see it for this run.
                        seperatorLength = 146;

                        if (custCrEscrowDtos.Count > 0)
                        {
                            // Records are handled in the order the query returns them, and the
                            // per-date totals depend on that order because each record adds to the
                            // last date entry in triplet4CreditDebit.
                            foreach (MvCustCrEscrowDto escrowDto in custCrEscrowDtos)
                            {
                                // The helper logs a failing record's exception and rethrows it, which
                                // ends the loop and leaves the scope uncompleted.
                                insertCanCelPaymentDetails(request, escrowDto, responseDto, ref isRecordExits);
                            }

                            // The entry helper makes this call each time a record starts a new
                            // date, before adding that date's entry; this call after the loop is
                            // the one that follows the last date's records.
                            printPaymentDateTotalInLogger(responseDto);
                        }
                        else
                        {
                            // An empty result is not an error: ErrorCode stays 0, so SuccessFlag
                            // is still set, and this message plus "No Data Found." describe the
                            // empty report.
                            responseDto.RmsBatchResponse.MessageToUser = "No record found for Cancel payment Date " + StringUtil.DateToString(request.PaymentDate) + ".";
                        }
                    }
                    else
                    {
                        responseDto.ErrorCode = 1;
                        responseDto.ErrorMsg = "Please enter proper inputs.";
                    }

                    // ErrorCode can be nonzero here only through the missing-date branch;
                    // exceptions jump straight to the catch and skip this check.
                    if (responseDto.ErrorCode == 0)
                    {
                        responseDto.RmsBatchResponse.SuccessFlag = true;
                        batchLogger.CommonProcess(responseDto.ErrorCode + "- No Error(s) found. Process executed successfully.");
                    }
                    else
                    {
                        batchLogger.CommonProcess(responseDto.ErrorCode.ToString());
                        batchLogger.CommonProcess(responseDto.ErrorMsg);
                    }

                    // isRecordExits is set only when a record's entry helper returns a positive
                    // count. A run where every record was skipped still reports "No
                    // Data Found."
                    if (!isRecordExits)
                    {
                        responseDto.RmsBatchResponse.Info.AppendLine();
                        responseDto.RmsBatchResponse.Info.AppendLine("No Data Found.");
                    }

                    responseDto.RmsBatchResponse.Info.AppendLine();
                    responseDto.RmsBatchResponse.Info.AppendLine("Exiting from RMSServiceImpl.insertCancelPaymentDetailsIntoRMS()");
                    // The whole BatchResponse, including the report text built up in Info, is
                    // copied into the batch log before the scope completes.
                    batchLogger.CommonProcess(responseDto.RmsBatchResponse.toString());

                    batchLogger.CommonProcess("End - RMSServiceImpl.insertCancelPaymentDetailsIntoRMS().");
                    // These shared fields hold per-run state. Clearing them keeps totals from
                    // carrying into the next call. The finally block repeats the reset when an
                    // exception skips this one.
                    seperatorLength = 0;
                    triplet4CreditDebit.Clear();
                    // Complete is the last step in the block; until it runs, disposing the scope
                    // leaves every record written in this run uncommitted.
                    transaction.Complete();
                }
            }
            catch (Exception exception)
            {
                // Reached when a record helper rethrows or any other step in the scope fails; the
                // scope has already been disposed without Complete, while Info keeps the report
                // rows appended before the failure.
                logger.fatal("Exception in RMSServiceImpl.insertCancelPaymentDetailsIntoRMS():" + exception);
                responseDto.ErrorMsg = exception.Message;
                responseDto.ErrorCode = 1;
                responseDto.RmsBatchResponse.SuccessFlag = false;
                batchLogger.CommonProcess("Exception in RMSServiceImpl.insertCancelPaymentDetailsIntoRMS()");
                batchLogger.CommonProcess(responseDto.ErrorCode.ToString());
                batchLogger.CommonProcess(responseDto.ErrorMsg);
                batchLogger.CommonProcess("Exception Message:" + exception.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + exception.StackTrace);
                // Append rather than AppendLine, so the exception text continues the report's
                // current line.
                responseDto.RmsBatchResponse.Info.Append("Exception while RMSServiceImpl.insertCancelPaymentDetailsIntoRMS()" + exception.Message);
                responseDto.RmsBatchResponse.InsertException(exception);
            }
            finally
            {
                batchLogger.CommonProcess("Exiting RMSServiceImpl.insertCancelPaymentDetailsIntoRMS().");
                seperatorLength = 0;
                triplet4CreditDebit.Clear();
                // Called last in the finally block, after the exit message, so the log handed over
                // includes every message of the run.
                batchLogger?.DisplayLogByDiffFileNameSingFolder("RMSBatchProcess_CancelPayment");
            }
            logger.debug("Exiting RMSServiceImpl.insertCancelPaymentDetailsIntoRMS()");
            logger.info("Exiting RMSServiceImpl.insertCancelPaymentDetailsIntoRMS()");
            return responseDto;
        }
        #region CancelPayment - private methods

        /// <summary>
        /// Writes the balanced debit/credit entries for one cancelled payment. It appends that
        /// record's row to the match report and adds its debits to the running date totals. It
        /// returns the number of rows counted for the batch record. An exception is logged and
        /// rethrown.
        /// </summary>
        private int insertAccountingEntryDetailsForCancelPayment(AccountingTransactionDto accTransactionDto, AccountingTransactionAliasDto accTransactionAliasDto, MvCustCrEscrowDto escrowDto, RMSResponseDto responseDto)
        {
            logger.debug("Entering RMSServiceImpl.insertAccountingEntryDetailsForCancelPayment()");
            // count stays 0 only on the exception path, which rethrows, so every value this method
            // actually returns is at least 7.
            int count = 0;
            try
            {
                // These lists hold only what this record writes; they feed the control-table call,
                // the report sums and the returned count.
                List<AccountingEntryDto> accountingEntryDtos = new List<AccountingEntryDto>();
                List<AccountingEntryAliasDto> accountingEntryAliasDtos = new List<AccountingEntryAliasDto>();
                // No entry items are created in this method, so this list stays empty and adds 0
                // to the count.
                List<AccountingEntryItemDto> accountingEntryItemDtos = new List<AccountingEntryItemDto>();

                // The posted amount is the rise from CrAmtPrev to CrAmtCur; for 150.00 and 100.00
                // it is 50.00. A zero or negative result, or a pay type other than CIISC or UIISC,
                // writes no entries, yet the transaction still goes to the control table and the
                // report row shows zeros with both matches "Yes".
                decimal amount = escrowDto.CrAmtCur - escrowDto.CrAmtPrev;
                // Equals is case-sensitive, and a null EscrowPayType throws here; the catch below
                // logs and rethrows it, so the cancel run's scope is not completed.
                if (escrowDto.EscrowPayType.Equals("CIISC") && amount > 0)
                {
                    // CIISC posts in CAD: a debit of the amount to account 0187 and an equal
                    // credit to the account getAccountCode returns for CIISC, so the pair balances
                    // by construction.
                    AccountingEntryDto accountingEntryDto = new AccountingEntryDto();
                    accountingEntryDto.DebitFlag = "Y";
                    accountingEntryDto.TransactionAmt = amount;
                    accountingEntryDto.CurrencyUomIdentifier = "CAD";
                    accountingEntryDto.AccountIdentifier = "0187";
                    accountingEntryDto.AccountingTransactionId = accTransactionDto.Id;
                    // The entry is inserted before its alias is built, because the alias reads the
                    // entry's Id after the insert.
                    _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);
                    accountingEntryDtos.Add(accountingEntryDto);

                    AccountingEntryAliasDto accountingEntryAliasDto = new AccountingEntryAliasDto();
                    accountingEntryAliasDto.AccountingEntryId = accountingEntryDto.Id;
                    accountingEntryAliasDto.AliasTypeIdentifier = "CI";
                    // Both aliases of the pair carry escrowDto.Can as text under alias type "CI",
                    // tying each entry back to the escrow row.
                    accountingEntryAliasDto.AlternateIdentifier = escrowDto.Can.ToString();
                    _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);
                    accountingEntryAliasDtos.Add(accountingEntryAliasDto);

                    // The variable is reused for the credit side; the debit object already added
                    // to the list is not affected.
                    accountingEntryDto = new AccountingEntryDto();
                    accountingEntryDto.DebitFlag = "N";
                    accountingEntryDto.TransactionAmt = amount;
                    accountingEntryDto.CurrencyUomIdentifier = "CAD";
                    accountingEntryDto.AccountIdentifier = getAccountCode("CIISC");
                    accountingEntryDto.AccountingTransactionId = accTransactionDto.Id;
                    _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);
                    accountingEntryDtos.Add(accountingEntryDto);

                    accountingEntryAliasDto = new AccountingEntryAliasDto();
                    accountingEntryAliasDto.AccountingEntryId = accountingEntryDto.Id;
                    accountingEntryAliasDto.AliasTypeIdentifier = "CI";
                    accountingEntryAliasDto.AlternateIdentifier = escrowDto.Can.ToString();
                    _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);
                    accountingEntryAliasDtos.Add(accountingEntryAliasDto);
                }
                else if (escrowDto.EscrowPayType.Equals("UIISC") && amount > 0)
                {
                    // UIISC mirrors the CIISC branch with USD as the currency and
                    // getAccountCode("UIISC") for the credit account.
                    AccountingEntryDto accountingEntryDto = new AccountingEntryDto();
                    accountingEntryDto.DebitFlag = "Y";
                    accountingEntryDto.TransactionAmt = amount;
                    accountingEntryDto.CurrencyUomIdentifier = "USD";
                    accountingEntryDto.AccountIdentifier = "0187";
                    accountingEntryDto.AccountingTransactionId = accTransactionDto.Id;
                    _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);
                    accountingEntryDtos.Add(accountingEntryDto);

                    AccountingEntryAliasDto accountingEntryAliasDto = new AccountingEntryAliasDto();
                    accountingEntryAliasDto.AccountingEntryId = accountingEntryDto.Id;
                    accountingEntryAliasDto.AliasTypeIdentifier = "CI";
                    accountingEntryAliasDto.AlternateIdentifier = escrowDto.Can.ToString();
                    _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);
                    accountingEntryAliasDtos.Add(accountingEntryAliasDto);

                    accountingEntryDto = new AccountingEntryDto();
                    accountingEntryDto.DebitFlag = "N";
                    accountingEntryDto.TransactionAmt = amount;
                    accountingEntryDto.CurrencyUomIdentifier = "USD";
                    accountingEntryDto.AccountIdentifier = getAccountCode("UIISC");
                    accountingEntryDto.AccountingTransactionId = accTransactionDto.Id;
                    _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);
                    accountingEntryDtos.Add(accountingEntryDto);

                    accountingEntryAliasDto = new AccountingEntryAliasDto();
                    accountingEntryAliasDto.AccountingEntryId = accountingEntryDto.Id;
                    accountingEntryAliasDto.AliasTypeIdentifier = "CI";
                    accountingEntryAliasDto.AlternateIdentifier = escrowDto.Can.ToString();
                    _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);
                    accountingEntryAliasDtos.Add(accountingEntryAliasDto);
                }
                // The control table gets one-element lists for this record's transaction and
                // alias, the entries just written (possibly none) and an empty item list, so each
                // call covers exactly one cancelled payment.
                List<AccountingTransactionDto> accountingTransactionDtos = new List<AccountingTransactionDto>();
                accountingTransactionDtos.Add(accTransactionDto);

                List<AccountingTransactionAliasDto> accountingTransactionAliasDtos = new List<AccountingTransactionAliasDto>();
                accountingTransactionAliasDtos.Add(accTransactionAliasDto);

                insertUpdateAccountingControlTable(accountingTransactionDtos, accountingTransactionAliasDtos, accountingEntryDtos, accountingEntryAliasDtos, accountingEntryItemDtos);


                // Entries are keyed by the text StringUtil.DateToString produces, not by the
                // DateTime value itself.
                if (!triplet4CreditDebit.Any(a => a.PaymentDate.Equals(StringUtil.DateToString(escrowDto.TransDt))))
                {
                    TripletVo tripletVo = new TripletVo();
                    tripletVo.PaymentDate = StringUtil.DateToString(escrowDto.TransDt);
                    tripletVo.DebitCad = 0;
                    tripletVo.DebitUsd = 0;
                    // The print runs before the new entry is added, while the previous date's
                    // entry is still last in the list; on the first record of a run the list is
                    // empty at this point.
                    printPaymentDateTotalInLogger(responseDto);
                    triplet4CreditDebit.Add(tripletVo);
                }

                // First half of the report row: escrow number, financial transaction id and
                // formatted TransDt, left-padded to widths 10, 12 and 11 with padded spacers of 4,
                // 4 and 2 between them.
                string displyAmount = StringUtil.leftPad(escrowDto.EscrowNbr.ToString(), 10) + StringUtil.leftPad("", 4) + StringUtil.leftPad(escrowDto.FinTransId.ToString(), 12) + StringUtil.leftPad("", 4) + StringUtil.leftPad(StringUtil.DateToString(escrowDto.TransDt), 11) + StringUtil.leftPad("", 2);
                responseDto.RmsBatchResponse.Info.Append(displyAmount);

                // The sums split this record's entries by side and currency; a 50.00 CIISC pair
                // gives CAD credit 50.00 and CAD debit 50.00, and 0 for both USD sums.
                decimal creditAmtCad = accountingEntryDtos.Where(a =>  a.DebitFlag.Equals("N") &&  (a.CurrencyUomIdentifier.Equals("CAD"))).Sum(a => a.TransactionAmt);
                decimal debitAmtCad = accountingEntryDtos.Where(a =>  a.DebitFlag.Equals("Y") && (a.CurrencyUomIdentifier.Equals("CAD"))).Sum(a => a.TransactionAmt);
                decimal creditAmtUsd = accountingEntryDtos.Where(a =>  a.DebitFlag.Equals("N") &&  (a.CurrencyUomIdentifier.Equals("USD"))).Sum(a => a.TransactionAmt);
                decimal debitAmtUsd = accountingEntryDtos.Where(a =>  a.DebitFlag.Equals("Y") && (a.CurrencyUomIdentifier.Equals("USD"))).Sum(a => a.TransactionAmt);
                // Each match compares the two sides of one currency, so a currency with no entries
                // still shows "Yes" because 0 equals 0.
                string cadMatch = creditAmtCad == debitAmtCad ? "Yes" : "No";
                string usdMatch = creditAmtUsd == debitAmtUsd ? "Yes" : "No";


                // Second half of the row: the four amounts padded to 14 with spacers of 4, and
                // each match word centered in 9 characters followed by a 3-wide spacer.
                displyAmount = StringUtil.leftPad(creditAmtCad.ToString(), 14) + StringUtil.leftPad("", 4) + StringUtil.leftPad(debitAmtCad.ToString(), 14) + StringUtil.leftPad("", 4) + StringUtil.center(cadMatch.ToString(), 9) + StringUtil.leftPad("", 3) + StringUtil.leftPad(creditAmtUsd.ToString(), 14) + StringUtil.leftPad("", 4) + StringUtil.leftPad(debitAmtUsd.ToString(), 14) + StringUtil.leftPad("", 4) + StringUtil.center(usdMatch.ToString(), 9) + StringUtil.leftPad("", 3);

                // Only debit sums are accumulated, and they go to the list's last entry, which is
                // this record's date when records arrive grouped by TransDt; with dates A, A, B
                // the first two add to A and the third to B.
                triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitCad += debitAmtCad;
                triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitUsd += debitAmtUsd;

                // The row is ended here with AppendLine, so both halves sit on one line of Info.
                responseDto.RmsBatchResponse.Info.Append(displyAmount);
                responseDto.RmsBatchResponse.Info.AppendLine();


                // The count adds a fixed 7 to the entries, aliases and items written; a CIISC or
                // UIISC record with a positive amount returns 2 + 2 + 0 + 7 = 11, and a record
                // with no entries returns 7.
                count = accountingEntryDtos.Count + accountingEntryAliasDtos.Count + accountingEntryItemDtos.Count + 7;

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in RMSServiceImpl.insertAccountingEntryDetailsForCancelPayment():" + exception);
                // throw; rethrows the same exception with its original stack trace, so the run's
                // catch reports the original failure.
                throw;
            }
            logger.debug("Exiting RMSServiceImpl.insertAccountingEntryDetailsForCancelPayment()");
            return count;

        }
        /// <summary>
        /// Writes the batch row, transaction, alias and entries for one cancelled payment, then
        /// marks the batch row PROCESSED. Exceptions are logged and rethrown, so SuccessRecords is
        /// not incremented for a failed record.
        /// </summary>
        private void insertCanCelPaymentDetails(RMSRequestDto request, MvCustCrEscrowDto escrowDto, RMSResponseDto responseDto, ref bool isRecordExits)
        {
            logger.debug("Entering RMSServiceImpl.insertCanCelPaymentDetails()");
            try
            {
                // Records whose escrow number is already in the batch table for this request mode
                // are skipped: nothing is written, no report row is added, and SuccessRecords is
                // unchanged.
                if (NotExistInMcsRMSBatch(escrowDto.EscrowNbr, request.Mode))
                {
                    // The batch row is inserted first because its ScanNbr is passed into the
                    // accounting transaction below; it is written again at the end with its status
                    // and record count.
                    McsRmsBatchDto batchDto = ConvertToMcsRmsBatchDto(escrowDto.EscrowNbr, request);
                    _mcsRmsBatchDao.insertMcsRmsBatchDto(batchDto);

                    MvUserDto mvUserDto = _iMvUserQueryService.getMvUserDto(escrowDto.CreateUserid);
                    // A blank MainframeUserId is copied into the shared
                    // userIdOfMainFrameUserIdBlank field before the unit type is taken.
                    if (mvUserDto.MainframeUserId.Trim() == string.Empty)
                    {
                        userIdOfMainFrameUserIdBlank = mvUserDto.MainframeUserId;
                    }
                    // unitType is the last character of the mainframe user id, so "AB12X" gives
                    // "X"; an empty id gives Substring a start of -1 and throws
                    // ArgumentOutOfRangeException, and a null id already throws at Trim.
                    string unitType = mvUserDto.MainframeUserId.Substring(mvUserDto.MainframeUserId.Length - 1);

                    AccountingTransactionDto accountingTransactionDto = convertToAccountingTransactionDtoForCanCelPayment(request, escrowDto.OfficeId, unitType, batchDto.ScanNbr,escrowDto);
                    _accountingTransactionDao.insertAccountingTransactionDto(accountingTransactionDto);

                    // The suffix depends on the Id assigned by the insert, so SourceIdentifier can
                    // only be completed afterwards, through a second write with
                    // updateAccountingTransactionDto.
                    string id = getLast3DigitsOfAccountingTransactionId(accountingTransactionDto.Id);
                    accountingTransactionDto.SourceIdentifier = accountingTransactionDto.SourceIdentifier + id;
                    _accountingTransactionDao.updateAccountingTransactionDto(accountingTransactionDto);

                    // The alias is built from the escrow row's Can and linked to the transaction
                    // only once the transaction's Id exists.
                    AccountingTransactionAliasDto accountingTransactionAliasDto = convertToAccountingTransactionAliasDto(escrowDto.Can);
                    accountingTransactionAliasDto.AccountingTransactionId = accountingTransactionDto.Id;
                    _accountingTransactionAliasDao.insertAccountingTransactionAliasDto(accountingTransactionAliasDto);

                    int count = insertAccountingEntryDetailsForCancelPayment(accountingTransactionDto, accountingTransactionAliasDto, escrowDto, responseDto);
                    // Because the entry helper returns at least 7, this sets the flag for every
                    // record that gets this far.
                    if (count > 0)
                    {
                        isRecordExits = true;
                    }
                    batchDto.Status = RMSBatchStatus.PROCESSED;
                    // RecordCount adds 2 to the helper's count, so a record with a balanced CIISC
                    // pair is stored with 11 + 2 = 13.
                    batchDto.RecordCount = count + 2;
                    _mcsRmsBatchDao.updateMcsRmsBatchDto(batchDto);
                    // ScanNbr is overwritten per record, so after the loop the response holds the
                    // scan number of the last record processed.
                    responseDto.ScanNbr = batchDto.ScanNbr;
                    responseDto.RmsBatchResponse.SuccessRecords++;
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in RMSServiceImpl.insertCanCelPaymentDetails():" + exception);
                throw;
            }
            logger.debug("Exiting RMSServiceImpl.insertCanCelPaymentDetails()");
        }
        #endregion

        #region StoredCreditToRefund - public methods

        /// <summary>
        /// Posts stored-credit refunds for the given date, following the same per-record steps as
        /// cancelled payments. Each record's writes share a TransactionScope of their own.
        /// </summary>
        public RMSResponseDto insertStoredCreditToRefundDetailsToRms(RMSRequestDto request)
        {
            logger.debug("Entering RMSServiceImpl.insertStoredCreditToRefundDetailsToRms()");
            logger.info("Entering RMSServiceImpl.insertStoredCreditToRefundDetailsToRms()");

            RMSResponseDto responseDto = new RMSResponseDto();
            responseDto.RmsBatchResponse = new BatchResponse();
            responseDto.RmsBatchResponse.SuccessFlag = false;
            responseDto.RmsBatchResponse.AddPara("request", request);

            BatchLogger batchLogger = new BatchLogger("RmsBatchProcessDetails");
            batchLogger.CommonProcess("Entering insertStoredCreditToRefundDetailsToRms().");

            // Unlike the cancel run, no scope surrounds the whole loop; the query and the report
            // header run outside any transaction this method creates.
            try
            {
                responseDto.RmsBatchResponse.Info.AppendLine("Entered in RMSServiceImpl.insertStoredCreditToRefundDetailsToRms()");
                responseDto.RmsBatchResponse.Info.AppendLine("Process Date : " + request.PaymentDate.ToString());

                bool isRecordExits = false;
                // A MinValue date skips the query, but this run sets no ErrorCode for it, so it
                // ends with SuccessFlag true and "No Data Found." in the report.
                if (request.PaymentDate != DateTime.MinValue)
                {
                    // Same query as the cancel run, with the REFUND reason code instead.
                    List<MvCustCrEscrowDto> custCrEscrowDtos = _entRMSActivityService.getMvCustCrEscrowDtoByTransDtAndEscrowReason(request.PaymentDate, EscrowReasonCodes.REFUND);

                    responseDto.RmsBatchResponse.TotalRecords = custCrEscrowDtos.Count;
                    responseDto.RmsBatchResponse.Info.AppendLine();
                    responseDto.RmsBatchResponse.Info.AppendLine(StringUtil.center("ESCROW NO.", 14) + StringUtil.center("FIN.TRANS.ID", 14) + StringUtil.center("TRANS. DATE", 14) + StringUtil.center("CRED. AMT. CAD", 18) + StringUtil.center("DEBT. AMT. CAD", 18) + StringUtil.center("MATCH CAD", 12) + StringUtil.center("CRED. AMT. USD", 18) + StringUtil.center("DEBT. AMT. USD", 18) + StringUtil.center("MATCH USD", 10));
                    responseDto.RmsBatchResponse.Info.AppendLine(StringUtil.center("__________", 14) + StringUtil.center("____________", 14) + StringUtil.center("____________", 14) + StringUtil.center("______________", 18) + StringUtil.center("______________", 18) + StringUtil.center("_________", 12) + StringUtil.center("______________", 18) + StringUtil.center("______________", 18) + StringUtil.center("_________", 10));
                    seperatorLength = 146;

                    if (custCrEscrowDtos.Count > 0)
                    {
                        foreach (MvCustCrEscrowDto escrowDto in custCrEscrowDtos)
                        {
                            // The already-batched check runs before the record's scope is opened,
                            // so a skipped record opens no transaction.
                            if (NotExistInMcsRMSBatch(escrowDto.EscrowNbr, request.Mode))
                            {
                                // Each record commits on its own at Complete; if a later record
                                // throws, the loop ends in the outer catch while records already
                                // completed stay committed, unless Required joined an ambient
                                // transaction from the caller.
                                using (TransactionScope recordScope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
                                {
                                    IsolationLevel = IsolationLevel.ReadCommitted,
                                    Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0)
                                }))
                                {
                                McsRmsBatchDto batchDto = ConvertToMcsRmsBatchDto(escrowDto.EscrowNbr, request);
                                _mcsRmsBatchDao.insertMcsRmsBatchDto(batchDto);

                                MvUserDto mvUserDto = _iMvUserQueryService.getMvUserDto(escrowDto.CreateUserid);
                                if (mvUserDto.MainframeUserId.Trim() == string.Empty)
                                {
                                    userIdOfMainFrameUserIdBlank = mvUserDto.MainframeUserId;
                                }
                                // As in the cancel helper, the unit type is the last character of
                                // MainframeUserId; an empty id throws here, leaving this record's
                                // scope uncompleted and ending the loop.
                                string unitType = mvUserDto.MainframeUserId.Substring(mvUserDto.MainframeUserId.Length - 1);

                                AccountingTransactionDto accountingTransactionDto = convertRefundToAccountingTransactionDto(request, escrowDto.OfficeId, unitType, batchDto.ScanNbr, escrowDto);
                                _accountingTransactionDao.insertAccountingTransactionDto(accountingTransactionDto);

                                // As in the cancel path, the Id-based suffix needs a second write
                                // after the insert.
                                string id = getLast3DigitsOfAccountingTransactionId(accountingTransactionDto.Id);
                                accountingTransactionDto.SourceIdentifier = accountingTransactionDto.SourceIdentifier + id;
                                _accountingTransactionDao.updateAccountingTransactionDto(accountingTransactionDto);

                                AccountingTransactionAliasDto accountingTransactionAliasDto = convertToAccountingTransactionAliasDto(escrowDto.Can);
                                accountingTransactionAliasDto.AccountingTransactionId = accountingTransactionDto.Id;
                                _accountingTransactionAliasDao.insertAccountingTransactionAliasDto(accountingTransactionAliasDto);

                                // The refund entry helper also receives the request; its return
                                // value drives isRecordExits and RecordCount the same way as in
                                // the cancel path.
                                int count = insertAccountingEntryDetailsForStoredCreditToRefund(request, accountingTransactionDto, accountingTransactionAliasDto, escrowDto, responseDto);
                                if (count > 0)
                                {
                                    isRecordExits = true;
                                }
                                batchDto.Status = RMSBatchStatus.PROCESSED;
                                batchDto.RecordCount = count + 2;
                                _mcsRmsBatchDao.updateMcsRmsBatchDto(batchDto);
                                responseDto.ScanNbr = batchDto.ScanNbr;
                                // Only records that reach this point are counted, so
                                // already-batched rows make up part of any gap between
                                // TotalRecords and SuccessRecords.
                                responseDto.RmsBatchResponse.SuccessRecords++;
                                // Complete follows the PROCESSED update, so a record's batch row
                                // and accounting rows commit together or not at all.
                                recordScope.Complete();
                                }
                            }
                        }

                        // As in the cancel run, this call follows the last date's records.
                        printPaymentDateTotalInLogger(responseDto);
                    }
                    else
                    {
                        // An empty result leaves ErrorCode untouched, so the run still ends with
                        // SuccessFlag true.
                        responseDto.RmsBatchResponse.MessageToUser = "No Records found for Refund Date " + StringUtil.DateToString(request.PaymentDate) + ".";
                    }
                    // The shared report state is reset here, and again in the finally block when
                    // an exception skips this reset.
                    seperatorLength = 0;
                    triplet4CreditDebit.Clear();
                }

                // Nothing in the try block assigns ErrorCode, so this branch depends only on the
                // value the new response starts with.
                if (responseDto.ErrorCode == 0)
                {
                    responseDto.RmsBatchResponse.SuccessFlag = true;
                    batchLogger.CommonProcess(responseDto.ErrorCode + "- No Error(s) found. Process executed successfully.");
                }
                else
                {
                    batchLogger.CommonProcess(responseDto.ErrorCode.ToString());
                    batchLogger.CommonProcess(responseDto.ErrorMsg);
                }

                if (!isRecordExits)
                {
                    responseDto.RmsBatchResponse.Info.AppendLine();
                    responseDto.RmsBatchResponse.Info.AppendLine("No Data Found.");
                }

                responseDto.RmsBatchResponse.Info.AppendLine();
                responseDto.RmsBatchResponse.Info.AppendLine("Exiting from RMSServiceImpl.insertStoredCreditToRefundDetailsToRms()");
                batchLogger.CommonProcess(responseDto.RmsBatchResponse.toString());

                batchLogger.CommonProcess("End - RMSServiceImpl.insertStoredCreditToRefundDetailsToRms().");
            }
            catch (Exception exception)
            {
                // As in the cancel-payment run, this catch sets ErrorCode and ErrorMsg, so
                // callers see the failure in the response fields.
                responseDto.ErrorMsg = exception.Message;
                // With per-record scopes, this failure does not undo records committed earlier in
                // the loop, although the run as a whole reports SuccessFlag false.
                responseDto.ErrorCode = 1;
                responseDto.RmsBatchResponse.SuccessFlag = false;
                batchLogger.CommonProcess("Exception in RMSServiceImpl.insertStoredCreditToRefundDetailsToRms()");
                batchLogger.CommonProcess(responseDto.ErrorCode.ToString());
                batchLogger.CommonProcess(responseDto.ErrorMsg);
                batchLogger.CommonProcess("Exception Message:" + exception.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + exception.StackTrace);
                responseDto.RmsBatchResponse.Info.Append("Exception while RMSServiceImpl.insertStoredCreditToRefundDetailsToRms()" + exception.Message);
                responseDto.RmsBatchResponse.InsertException(exception);
            }
            finally
            {
                batchLogger.CommonProcess("Exiting RMSServiceImpl.insertStoredCreditToRefundDetailsToRms().");
                seperatorLength = 0;
                triplet4CreditDebit.Clear();
                // Handed over last, under a log name of its own for the refund run.
                batchLogger?.DisplayLogByDiffFileNameSingFolder("RMSBatchProcess_StoredCreditToRefundDets");
            }
            logger.debug("Exiting RMSServiceImpl.insertStoredCreditToRefundDetailsToRms()");
            logger.info("Exiting RMSServiceImpl.insertStoredCreditToRefundDetailsToRms()");
            return responseDto;
        }

        #endregion
    }
}
