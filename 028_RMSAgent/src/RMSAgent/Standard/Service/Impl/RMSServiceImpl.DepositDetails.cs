/*
 * Posts the deposits of one business date into the RMS accounting tables and builds a text report
 * of the run. insertDepositDetailsIntoRMS reads the deposits for request.DepositDt and skips those
 * that NotExistInMcsRMSBatch rejects. For each remaining deposit it writes a batch row, up to two
 * accounting transactions (CAD from pay types starting "CI", USD from "UI") with their aliases,
 * and balanced credit and debit entries with their aliases. It then marks the batch row PROCESSED
 * with a row count. All of this runs inside one ReadCommitted TransactionScope that is completed
 * only after the whole loop, and the instance fields triplet4CreditDebit and seperatorLength,
 * shared with the helpers, are reset on both exit paths.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using RMSAgent.Standard.Dao;
using RMSAgent.Standard.Dto;
using RMSAgent.Standard.RMSOutBound.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Rms;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace RMSAgent.Standard.Service.Impl
{
    public partial class RMSServiceImpl : RMSService
    {
        /// <summary>
        /// Exceptions raised inside the try block are caught, logged and recorded in
        /// RmsBatchResponse rather than rethrown, and the DTO is returned with SuccessFlag false.
        /// SuccessFlag becomes true only when the run reaches the end with ErrorCode 0.
        /// TotalRecords counts every deposit found for the date, while SuccessRecords counts only
        /// those actually posted.
        /// </summary>
        public RMSResponseDto insertDepositDetailsIntoRMS(RMSRequestDto request)
        {
            logger.debug("Entering RMSServiceImpl.insertDepositDetailsIntoRMS()");
            logger.info("Entering RMSServiceImpl.insertDepositDetailsIntoRMS()");

            RMSResponseDto responseDto = new RMSResponseDto();
            responseDto.RmsBatchResponse = new BatchResponse();
            // Starts as false so an exception anywhere leaves the run marked as failed.
            responseDto.RmsBatchResponse.SuccessFlag = false;

            responseDto.RmsBatchResponse.AddPara("request", request);

            // newLogger collects lines for the batch log; they are written out only in the finally
            // block.
            BatchLogger newLogger = new BatchLogger("RmsBatchProcessDetails");
            newLogger.CommonProcess("Entering insertDepositDetailsIntoRMS().");

            TransactionOptions txnOptions = new TransactionOptions();
            txnOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            // TimeSpan(0, m, 0) treats UtilSettings.TransactionTimeout as minutes: a setting of 5
            // gives a five minute scope timeout, after which the transaction aborts.
            txnOptions.Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0);

            logger.info("Entering RMSServiceImpl.insertDepositDetailsIntoRMS() request.DepositDt RMS.BP " + request.DepositDt.ToString());

            // The using block sits inside the try, so the scope is disposed before the catch runs,
            // and disposal without Complete rolls the ambient transaction back.
            try
            {
                //Initialize the Transaction Scope: it is used to Begin, Commit and Rollback the Transaction
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txnOptions))
                {
                    responseDto.RmsBatchResponse.Info.AppendLine("Entered in RMSServiceImpl.insertDepositDetailsIntoRMS()");
                    responseDto.RmsBatchResponse.Info.AppendLine("Process Date : " + request.DepositDt.ToString());

                    // Set when at least one deposit produced accounting rows; it decides whether
                    // "No Data Found." is written, which can happen even when deposits exist but
                    // all were skipped or had no positive totals.
                    bool recordFound = false;

                    /******************** Start - Get List of MtcRmsBatch Records. *********************/

                    List<MvDepositDto> mvDepositDtoList = _entRMSActivityService.getMvDepositDtoListByBusDt(request.DepositDt);

                    // Counts all deposits for the date, including ones later skipped by
                    // NotExistInMcsRMSBatch, so TotalRecords can exceed SuccessRecords.
                    responseDto.RmsBatchResponse.TotalRecords = mvDepositDtoList.Count;

                    /******************** End - Get List of MtcRmsBatch Records. ***********************/
                    responseDto.RmsBatchResponse.Info.AppendLine();
                    // The column widths add up to 144 characters; the amount rows written by
                    // insertAccountingEntryDetailsListForDeposit fill the credit, debit and match
                    // parts of this layout.
                    responseDto.RmsBatchResponse.Info.AppendLine(StringUtil.center("DEPOSIT ID.", 14) +
                        StringUtil.center("PAYMENT TYPE DESC", 22) + StringUtil.center("BUS. DATE", 14) + StringUtil.center("CRED. AMT. CAD", 18) +
                        StringUtil.center("DEBT. AMT. CAD", 18) + StringUtil.center("MATCH CAD", 12) + StringUtil.center("CRED. AMT. USD", 18) +
                        StringUtil.center("DEBT. AMT. USD", 18) + StringUtil.center("MATCH USD", 10));
                    // The underline row uses the same widths as the header so the two stay
                    // aligned; a width changed in one must be changed in the other.
                    responseDto.RmsBatchResponse.Info.AppendLine(StringUtil.center("___________", 14) +
                        StringUtil.center("_________________", 22) + StringUtil.center("_________", 14) + StringUtil.center("______________", 18) +
                        StringUtil.center("______________", 18) + StringUtil.center("_________", 12) + StringUtil.center("______________", 18) +
                        StringUtil.center("______________", 18) + StringUtil.center("_________", 10));

                    // Held for the length of this run and set back to 0 on both the normal and the
                    // exception path.
                    seperatorLength = 146;
                    if (mvDepositDtoList.Count > 0)
                    {
                        foreach (MvDepositDto depositDto in mvDepositDtoList)
                        {
                            // Deposits for which NotExistInMcsRMSBatch returns false, checked with
                            // request.Mode, are passed over with no writes and no change to
                            // SuccessRecords.
                            if (NotExistInMcsRMSBatch(depositDto.DepId, request.Mode))
                            {
                                /***** Start - Insert records into MCS_RMS_BAT & update them back later based on record Count and Status *********/

                                McsRmsBatchDto mcsRmsBatchDto = ConvertToMcsRmsBatchDto(depositDto.DepId, request);
                                // The batch row is inserted before the transactions, which carry
                                // mcsRmsBatchDto.ScanNbr, and is updated with status and count at
                                // the end of this iteration.
                                _mcsRmsBatchDao.insertMcsRmsBatchDto(mcsRmsBatchDto);

                                /***** End - Insert records into MCS_RMS_BAT & update them back later based on record Count and Status *********/

                                /***** Start - Get MvDepositPayType records for Deposit Id *********/
                                List<MvDepositPayTypeDto> mvDepositPayTypeDtoList = _entRMSActivityService.getMvDepositPayTypeDtoList(depositDto.DepId);
                                /***** End - Get MvDepositPayType records for Deposit Id *********/


                                List<MvDepositPayTypeDto> cadMvDepositPayTypeDtoList = mvDepositPayTypeDtoList.Where(a => !StringUtil.equalsIgnoreCaseOr(a.PayType, new String[] { "CICRD", "UICRD" })).ToList();
                                // The list above drops pay types matched against CICRD and UICRD
                                // by StringUtil.equalsIgnoreCaseOr but still holds both CI and UI
                                // types; these two filters split it by case-sensitive prefix, and
                                // types with neither prefix take no part in any total.
                                List<MvDepositPayTypeDto> cMvDepositPayTypeDtoList = cadMvDepositPayTypeDtoList.Where(a => a.PayType.StartsWith("CI")).ToList();
                                List<MvDepositPayTypeDto> uMvDepositPayTypeDtoList = cadMvDepositPayTypeDtoList.Where(a => a.PayType.StartsWith("UI")).ToList();

                                /***** Start - Implementation of Sub Booking LOGIC. *********/

                                List<AccountingTransactionDto> accountingTransDtoList = new List<AccountingTransactionDto>();
                                // A CAD transaction is created only when the CI rows'
                                // TotalDepositAmtCad sum is positive. For example, rows of 100.00
                                // and -100.00 sum to 0, so nothing is posted for CAD.
                                // insertAccountingEntryDetailsListForDeposit repeats this test,
                                // which keeps its transaction index in step with this list.
                                if (cMvDepositPayTypeDtoList.Sum(a => a.TotalDepositAmtCad) > 0)
                                {
                                    AccountingTransactionDto cadAccTransDto = convertToAccountingTransactionDtoForDeposit(cMvDepositPayTypeDtoList, request, mcsRmsBatchDto.ScanNbr, "CAD", depositDto);
                                    accountingTransDtoList.Add(cadAccTransDto);
                                }
                                // USD mirrors CAD but sums TotalDepositAmtUsd of the UI rows; when
                                // both currencies qualify the list order is CAD then USD, and the
                                // entry method relies on that order.
                                if (uMvDepositPayTypeDtoList.Sum(a => a.TotalDepositAmtUsd) > 0)
                                {
                                    AccountingTransactionDto usdAccTransDto = convertToAccountingTransactionDtoForDeposit(uMvDepositPayTypeDtoList, request, mcsRmsBatchDto.ScanNbr, "USD", depositDto);
                                    accountingTransDtoList.Add(usdAccTransDto);
                                }


                                // Insert then update: the transaction Id is read only after the
                                // insert, and the SourceIdentifier suffix built from it is saved
                                // by the second write.
                                foreach (AccountingTransactionDto accountingTransDto in accountingTransDtoList)
                                {
                                    _accountingTransactionDao.insertAccountingTransactionDto(accountingTransDto);

                                    string last3DigitsOfAccTID = getLast3DigitsOfAccountingTransactionId(accountingTransDto.Id); //for output file name

                                    // Example: an 18-character source id made of a 3-digit office,
                                    // a 1-character operator and a 14-digit business date is
                                    // extended by whatever getLast3DigitsOfAccountingTransactionId
                                    // returned for the new Id.
                                    accountingTransDto.SourceIdentifier += last3DigitsOfAccTID;

                                    _accountingTransactionDao.updateAccountingTransactionDto(accountingTransDto);
                                }

                                /***** End - Implementation of Sub Booking LOGIC. *********/

                                /***** Start - Creation and insertion of AccountingTransactionAliasDto. *********/
                                List<AccountingTransactionAliasDto> accTransactionAliasDtoList = accountingTransactionAliasDtoListForDeposit(accountingTransDtoList);
                                // The aliases take the Ids read from the transactions after their
                                // inserts, so this loop must stay after the loop above.
                                foreach (AccountingTransactionAliasDto accountingTransactionAliasDto in accTransactionAliasDtoList)
                                {
                                    _accountingTransactionAliasDao.insertAccountingTransactionAliasDto(accountingTransactionAliasDto);
                                }
                                /***** End - Creation and insertion of AccountingTransactionAliasDto. *********/

                                /***** Start - Insertion of AccountingEntryDto, AccountingEntryAliasDto and AccountingEntryItemDto *********/
                                int recordCount = insertAccountingEntryDetailsListForDeposit(cadMvDepositPayTypeDtoList, accountingTransDtoList, accTransactionAliasDtoList, depositDto, responseDto);
                                // recordCount is the row total returned by
                                // insertAccountingEntryDetailsListForDeposit, and it is 0 when no
                                // transaction was created.
                                if (recordCount > 0)
                                {
                                    recordFound = true;
                                }

                                /***** End - Insertion of AccountingEntryDto, AccountingEntryAliasDto and AccountingEntryItemDto *********/

                                /***** Start - Update MCS_RMS_BAT based on recordCount *********/
                                mcsRmsBatchDto.Status = RMSBatchStatus.PROCESSED;
                                // A deposit with no positive totals still gets its batch row
                                // marked PROCESSED with count 0.
                                mcsRmsBatchDto.RecordCount = recordCount;
                                _mcsRmsBatchDao.updateMcsRmsBatchDto(mcsRmsBatchDto);

                                /***** End - Update MCS_RMS_BAT based on recordCount *********/
                                responseDto.ScanNbr = mcsRmsBatchDto.ScanNbr;
                                // Every processed deposit counts here, including zero-row ones;
                                // responseDto.ScanNbr is overwritten each time, so the response
                                // keeps the last deposit's value.
                                responseDto.RmsBatchResponse.SuccessRecords++;
                            }
                        }
                        // Called once more after the loop, in addition to the calls made inside
                        // insertAccountingEntryDetailsListForDeposit when a new business date is
                        // first met.
                        printPaymentDateTotalInLogger(responseDto);
                    }
                    else
                    {
                        // Runs only when the date has no deposits at all; the run still goes on to
                        // commit and can report success.
                        responseDto.RmsBatchResponse.MessageToUser = String.Format("No Records found for Deposit Date {0}", StringUtil.DateToString(request.DepositDt));
                    }

                    // ErrorCode is not assigned directly in this method; it is read here as it was
                    // left by the DTO and by any callee that was given responseDto.
                    if (responseDto.ErrorCode == 0)
                    {
                        responseDto.RmsBatchResponse.SuccessFlag = true;
                        newLogger.CommonProcess(responseDto.ErrorCode.ToString() + "- No Error(s) found. Process executed successfully.");
                    }
                    else
                    {
                        newLogger.CommonProcess(responseDto.ErrorCode.ToString());
                        newLogger.CommonProcess(responseDto.ErrorMsg);
                    }
                    if (!recordFound)
                    {
                        responseDto.RmsBatchResponse.Info.AppendLine();
                        responseDto.RmsBatchResponse.Info.AppendLine("No Data Found.");
                    }
                    responseDto.RmsBatchResponse.Info.AppendLine();
                    responseDto.RmsBatchResponse.Info.AppendLine("Exiting from RMSServiceImpl.insertDepositDetailsIntoRMS()");
                    newLogger.CommonProcess(responseDto.RmsBatchResponse.toString());
                    newLogger.CommonProcess("End - RMSServiceImpl.insertDepositDetailsIntoRMS().");
                    seperatorLength = 0;
                    // triplet4CreditDebit and seperatorLength are instance state. They are reset
                    // here and again after an exception, so the next run starts empty.
                    triplet4CreditDebit.Clear();

                    // Reached only when every deposit was processed without an exception;
                    // completing here is what lets all inserts and updates of the run commit.
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                // Control arrives here after the scope was disposed without Complete, so the run's
                // writes are rolled back; nothing is rethrown, and the response goes back with
                // SuccessFlag false.
                logger.fatal("Exception in RMSServiceImpl.insertDepositDetailsIntoRMS():" + e);
                responseDto.RmsBatchResponse.SuccessFlag = false;
                seperatorLength = 0;
                // Mirrors the reset on the normal path so that the date totals of a failed run do
                // not carry into the next call on this instance.
                triplet4CreditDebit.Clear();
                newLogger.CommonProcess("Exception in RMSServiceImpl.insertDepositDetailsIntoRMS()");
                newLogger.CommonProcess(responseDto.ErrorCode.ToString());
                newLogger.CommonProcess(responseDto.ErrorMsg);
                newLogger.CommonProcess("Exception Message:" + e.Message);
                newLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                responseDto.RmsBatchResponse.Info.Append("Exception while RMSServiceImpl.insertDepositDetailsIntoRMS()" + e.Message);
                responseDto.RmsBatchResponse.InsertException(e);
            }
            finally
            {
                // Runs on both paths; the collected lines are handed to
                // DisplayLogByDiffFileNameSingFolder under the name "RMSBatchProcess_DepositDets".
                newLogger.CommonProcess("Exiting RMSServiceImpl.insertDetailsintoRMS().");
                if (newLogger != null)
                    newLogger.DisplayLogByDiffFileNameSingFolder("RMSBatchProcess_DepositDets");
            }
            logger.debug("Exiting RMSServiceImpl.insertDepositDetailsIntoRMS()");
            logger.info("Exiting RMSServiceImpl.insertDepositDetailsIntoRMS()");

            return responseDto;

        }

        /// <summary>
        /// Builds one unsaved accounting transaction for a currency from the first pay-type row's
        /// office and creating user, stamped with the given ScanNbr and the deposit's dates. An
        /// empty list returns a DTO with no fields set, but the caller passes a list only when its
        /// total is positive, so the list is never empty there.
        /// </summary>
        private AccountingTransactionDto convertToAccountingTransactionDtoForDeposit(List<MvDepositPayTypeDto> mvDepositDtoList, RMSRequestDto request, int ScanNbr, String currencyType, MvDepositDto depositDto)
        {

            AccountingTransactionDto accountingTransactionDto = new AccountingTransactionDto();
            if (mvDepositDtoList.Count > 0)
            {
                // Only the first row is consulted for office and user, so all rows of a deposit
                // are treated as sharing them. The location is used only for MtoRegionIdentifier,
                // which falls back to "C" when none is found.
                CdLocationDto locationDto = _cdLocationDao.getCdLocationDto(mvDepositDtoList[0].OfficeId);

                // PadLeft(3, '0') turns office "7" into "007" and leaves "123" unchanged; longer
                // ids are not cut.
                accountingTransactionDto.OfficeIdentifier = mvDepositDtoList[0].OfficeId.PadLeft(3, '0');
                MvUserDto userDto = _iMvUserQueryService.getMvUserDto(mvDepositDtoList[0].CreateUserid);
                if (userDto.MainframeUserId.Trim() == string.Empty)
                {
                    userIdOfMainFrameUserIdBlank = userDto.MainframeUserId;
                }
                // Keeps only the last character: a MainframeUserId of "AB12" gives operator "2".
                string operatorId = userDto.MainframeUserId.Substring(userDto.MainframeUserId.Length - 1); //since MainFrameId is 4 digit long and only the last digit is significant.
                accountingTransactionDto.OperatorIdentifier = operatorId;
                // The effective and business dates both come from BusDt, while the system datetime
                // takes DepositDt.
                accountingTransactionDto.SourceEffectiveDate = depositDto.BusDt;
                accountingTransactionDto.SourceBusinessDate = depositDto.BusDt;
                accountingTransactionDto.SourceSystemDatetime = depositDto.DepositDt;
                //SourceID = Office/Loc_id + Operator_id + Bus_Dt
                accountingTransactionDto.SourceIdentifier = mvDepositDtoList[0].OfficeId.PadLeft(3, '0') + operatorId + depositDto.BusDt.ToString("yyyyMMddHHmmss");
                accountingTransactionDto.TransactionDesc = (currencyType == "CAD") ? "F07" : "F27"; //if CAD "F07" else "F27"
                //Region
                accountingTransactionDto.MtoRegionIdentifier = (locationDto != null) ? locationDto.Region : "C";
                //ServiceProvID as MT
                accountingTransactionDto.ServiceProvideerIdentifier = "MT";
                //Source Sys ID as IRP
                accountingTransactionDto.SourceSystemIdentifier = "IRP";
                //Business Process Id as 04
                accountingTransactionDto.BusinessProgramIdentifier = "04";
                //Update DateTime as system datetime
                accountingTransactionDto.UpdateDatetime = DateTime.Today;
                //Update User as RMS
                accountingTransactionDto.UpdateUser = "RMS";
                // UpdateDatetime above is DateTime.Today, so its time part is always midnight.
                // ScanNumber links the transaction to the batch row the caller inserted for this
                // deposit.
                accountingTransactionDto.ScanNumber = ScanNbr;
                accountingTransactionDto.CompanyIdentifier = "01";
                accountingTransactionDto.ChannelTypeIdentifier = "OTC";
                accountingTransactionDto.RmsOfficeIdentifier = "4";
                accountingTransactionDto.StatusCode = "NEW";
            }
            return accountingTransactionDto;
        }

        /// <summary>
        /// Builds two aliases per transaction, type "N" with "UNKNOWN" and type "J" with "Deposit",
        /// in that order, so one transaction gives 2 aliases and two give 4. It writes nothing
        /// itself; the caller inserts them. The transaction Ids must already be set, so it has to
        /// run after the transaction inserts.
        /// </summary>
        private List<AccountingTransactionAliasDto> accountingTransactionAliasDtoListForDeposit(List<AccountingTransactionDto> accountingTransactionDtoList)
        {
            List<AccountingTransactionAliasDto> accountingTransactionAliasDtoList = new List<AccountingTransactionAliasDto>();
            foreach (AccountingTransactionDto accountingTransactionDto in accountingTransactionDtoList)
            {
                AccountingTransactionAliasDto accTransAliasDto1 = new AccountingTransactionAliasDto();
                accTransAliasDto1.AliasTypeIdentifier = "N";
                accTransAliasDto1.AlternateIdentifier = "UNKNOWN";
                accTransAliasDto1.AccountingTransactionId = accountingTransactionDto.Id;
                accountingTransactionAliasDtoList.Add(accTransAliasDto1);

                AccountingTransactionAliasDto accTransAliasDto2 = new AccountingTransactionAliasDto();
                accTransAliasDto2.AliasTypeIdentifier = "J";
                accTransAliasDto2.AlternateIdentifier = "Deposit";
                accTransAliasDto2.AccountingTransactionId = accountingTransactionDto.Id;
                accountingTransactionAliasDtoList.Add(accTransAliasDto2);
            }
            return accountingTransactionAliasDtoList;
        }

        /// <summary>
        /// Writes a credit and debit pair of entries for each qualifying currency, each entry with
        /// two aliases, passes everything to insertUpdateAccountingControlTable, and returns the
        /// row total that the caller uses as the batch record count. CI and UI rows are picked
        /// again here with the same positive-total test the caller used, so the i-th qualifying
        /// currency maps to accountingTransDtoList[i]. Exceptions are logged and rethrown so the
        /// caller's scope is never completed.
        /// </summary>
        private int insertAccountingEntryDetailsListForDeposit(List<MvDepositPayTypeDto> mvDepositPayTypeDtoList, List<AccountingTransactionDto> accountingTransDtoList, List<AccountingTransactionAliasDto> accTransactionAliasDtoList, MvDepositDto depositDto, RMSResponseDto responseDto)
        {
            logger.debug("Entering RMSServiceImpl.insertAccountingEntryDetailsListForDeposit()");

            int errorCode = 0;

            try
            {
                List<AccountingEntryDto> accountingEntryDtoList = new List<AccountingEntryDto>();
                List<AccountingEntryAliasDto> accEntryAliasDtoList = new List<AccountingEntryAliasDto>();

                // Index into accountingTransDtoList. The CAD pair uses element 0 and advances it
                // with the postfix ++ on its debit entry, so USD uses element 1 when CAD exists
                // and element 0 when it does not.
                int accTransListIndex = 0;
                // With no transactions nothing is written and 0 is returned, which the caller
                // stores as the batch row's count.
                if (accountingTransDtoList.Count > 0)
                {
                    //displaying logger on console starts
                    if (!(triplet4CreditDebit.Any(a => a.PaymentDate.Equals(StringUtil.DateToString(depositDto.BusDt)))))
                    {
                        // One TripletVo is kept per business date string;
                        // printPaymentDateTotalInLogger runs before the new date's triplet is
                        // added.
                        TripletVo tripletVo = new TripletVo();
                        tripletVo.PaymentDate = StringUtil.DateToString(depositDto.BusDt);
                        tripletVo.DebitCad = 0.0M;
                        tripletVo.DebitUsd = 0.0M;
                        printPaymentDateTotalInLogger(responseDto);
                        triplet4CreditDebit.Add(tripletVo);
                    }
                    //displaying logger on console ends
                    List<MvDepositPayTypeDto> newMvPayment = mvDepositPayTypeDtoList.Where(a => a.PayType.StartsWith("CI")).ToList();
                    List<MvDepositPayTypeDto> newMvPayment1 = mvDepositPayTypeDtoList.Where(a => a.PayType.StartsWith("UI")).ToList();

                    // Example: CI rows with TotalDepositAmtCad of 100.00 and 50.00 give 150.00,
                    // which is posted as one credit and one debit of 150.00.
                    decimal TotalDepositAmtCad = newMvPayment.Sum(a => a.TotalDepositAmtCad);
                    decimal TotalDepositAmtUsd = newMvPayment1.Sum(a => a.TotalDepositAmtUsd);

                    #region IF CAD

                    if (newMvPayment.Count > 0 && TotalDepositAmtCad > 0)
                    {

                        AccountingEntryDto accountingEntryDto = new AccountingEntryDto();
                        accountingEntryDto.AccountingTransactionId = accountingTransDtoList[accTransListIndex].Id;
                        accountingEntryDto.CurrencyUomIdentifier = "CAD";
                        accountingEntryDto.DebitFlag = "N";
                        accountingEntryDto.TransactionAmt = TotalDepositAmtCad;
                        // The CAD credit goes to account "0011" and the matching debit to "0071";
                        // both point at the same transaction.
                        accountingEntryDto.AccountIdentifier = "0011";
                        // Each entry is inserted before its aliases are built because the aliases
                        // take the entry's Id.
                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);
                        accountingEntryDtoList.Add(accountingEntryDto);
                        List<AccountingEntryAliasDto> accEntryAliasDtoList1 = ConvertToAccountingEntryAliasDtoListForDeposit(accountingEntryDto);
                        accEntryAliasDtoList.AddRange(accEntryAliasDtoList1);

                        accountingEntryDto = new AccountingEntryDto();
                        // The postfix ++ reads the current index for this debit entry and then
                        // advances it for the USD pair.
                        accountingEntryDto.AccountingTransactionId = accountingTransDtoList[accTransListIndex++].Id;
                        accountingEntryDto.CurrencyUomIdentifier = "CAD";
                        accountingEntryDto.DebitFlag = "Y";
                        accountingEntryDto.TransactionAmt = TotalDepositAmtCad;
                        accountingEntryDto.AccountIdentifier = "0071";
                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);
                        accountingEntryDtoList.Add(accountingEntryDto);
                        List<AccountingEntryAliasDto> accEntryAliasDtoList2 = ConvertToAccountingEntryAliasDtoListForDeposit(accountingEntryDto);
                        accEntryAliasDtoList.AddRange(accEntryAliasDtoList2);

                    }

                    #endregion

                    #region IF USD

                    if (newMvPayment1.Count > 0 && TotalDepositAmtUsd > 0)
                    {

                        AccountingEntryDto accountingEntryDto = new AccountingEntryDto();
                        accountingEntryDto.AccountingTransactionId = accountingTransDtoList[accTransListIndex].Id;
                        accountingEntryDto.CurrencyUomIdentifier = "USD";
                        accountingEntryDto.DebitFlag = "N";
                        accountingEntryDto.TransactionAmt = TotalDepositAmtUsd;
                        // The USD credit goes to account "0017" and its debit to "0077", both on
                        // the transaction chosen by the same index.
                        accountingEntryDto.AccountIdentifier = "0017";
                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);
                        accountingEntryDtoList.Add(accountingEntryDto);
                        List<AccountingEntryAliasDto> accEntryAliasDtoList1 = ConvertToAccountingEntryAliasDtoListForDeposit(accountingEntryDto);
                        accEntryAliasDtoList.AddRange(accEntryAliasDtoList1);

                        accountingEntryDto = new AccountingEntryDto();
                        accountingEntryDto.AccountingTransactionId = accountingTransDtoList[accTransListIndex++].Id;
                        accountingEntryDto.CurrencyUomIdentifier = "USD"; //When dealing With USD Trans, use USD, Above was some BUg.
                        accountingEntryDto.DebitFlag = "Y";
                        accountingEntryDto.TransactionAmt = TotalDepositAmtUsd;
                        accountingEntryDto.AccountIdentifier = "0077";
                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);
                        accountingEntryDtoList.Add(accountingEntryDto);
                        List<AccountingEntryAliasDto> accEntryAliasDtoList2 = ConvertToAccountingEntryAliasDtoListForDeposit(accountingEntryDto);
                        accEntryAliasDtoList.AddRange(accEntryAliasDtoList2);

                    }

                    #endregion

                    #region To compare between CreditCAD and DebitAmt values for my understanding.
                    //displaying logger on console starts

                    accTransListIndex = 0;
                    // Each currency's credit and debit are given the same amount, so these sums
                    // match and the flags read "Yes" for every deposit posted here; a currency
                    // that was not posted shows 0 and 0, which also gives "Yes".
                    decimal CreditCad = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("N") && a.CurrencyUomIdentifier.Equals("CAD")).Sum(a => a.TransactionAmt);
                    decimal DebitCad = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("Y") && a.CurrencyUomIdentifier.Equals("CAD")).Sum(a => a.TransactionAmt);
                    decimal CreditUsd = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("N") && a.CurrencyUomIdentifier.Equals("USD")).Sum(a => a.TransactionAmt);
                    decimal DebitUsd = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("Y") && a.CurrencyUomIdentifier.Equals("USD")).Sum(a => a.TransactionAmt);

                    //Debit == Credit
                    String isCADEqual = (CreditCad == DebitCad) ? "Yes" : "No";
                    String isUSDEqual = (CreditUsd == DebitUsd) ? "Yes" : "No";

                    var strToPrint = StringUtil.leftPad(CreditCad.ToString(), 14) + StringUtil.leftPad("", 4) + StringUtil.leftPad(DebitCad.ToString(), 14) + StringUtil.leftPad("", 4)
                        + StringUtil.center(isCADEqual.ToString(), 9) + StringUtil.leftPad("", 3) + StringUtil.leftPad(CreditUsd.ToString(), 14) + StringUtil.leftPad("", 4) + StringUtil.leftPad(DebitUsd.ToString(), 14)
                        + StringUtil.leftPad("", 4) + StringUtil.center(isUSDEqual.ToString(), 9) + StringUtil.leftPad("", 3);

                    // The amount columns are appended with no newline before them, so they follow
                    // whatever is already on the current line of Info.
                    responseDto.RmsBatchResponse.Info.Append(strToPrint);
                    responseDto.RmsBatchResponse.Info.AppendLine();

                    // Adds to the last triplet, which is the one just created when this business
                    // date was first met.
                    triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitCad += DebitCad;
                    triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitUsd += DebitUsd;
                    //displaying logger on console ends
                    #endregion


                    insertUpdateAccountingControlTable(accountingTransDtoList, accTransactionAliasDtoList, accountingEntryDtoList, accEntryAliasDtoList, new List<AccountingEntryItemDto>());
                    // This is a row total, not an error code. Example: CAD only gives 1
                    // transaction + 2 transaction aliases + 2 entries + 4 entry aliases + 6 = 15.
                    // CAD and USD together give 2 + 4 + 4 + 8 + 6 = 24. It stays 0 when there is
                    // no transaction.
                    errorCode = accountingTransDtoList.Count + accTransactionAliasDtoList.Count + accountingEntryDtoList.Count + accEntryAliasDtoList.Count + 6;

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in RMSServiceImpl.insertAccountingEntryDetailsListForDeposit():" + e);
                throw;
            }

            logger.debug("Exiting RMSServiceImpl.insertAccountingEntryDetailsListForDeposit()");

            return errorCode;
        }

        /// <summary>
        /// Creates and inserts two aliases for one entry: type "T" with "CA", and type "BD" with
        /// today's date as yyyyMMdd rather than the deposit's business date. Unlike the transaction
        /// aliases, these are written here; the returned list is passed on for the row count and to
        /// insertUpdateAccountingControlTable.
        /// </summary>
        private List<AccountingEntryAliasDto> ConvertToAccountingEntryAliasDtoListForDeposit(AccountingEntryDto accEntryDto)
        {
            List<AccountingEntryAliasDto> accountingEntryAliasDtoList = new List<AccountingEntryAliasDto>();

            AccountingEntryAliasDto accountingEntryAliasDto1 = new AccountingEntryAliasDto();
            accountingEntryAliasDto1.AccountingEntryId = accEntryDto.Id;
            accountingEntryAliasDto1.AliasTypeIdentifier = "T";
            accountingEntryAliasDto1.AlternateIdentifier = "CA";
            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto1);
            accountingEntryAliasDtoList.Add(accountingEntryAliasDto1);

            AccountingEntryAliasDto accountingEntryAliasDto = new AccountingEntryAliasDto();
            accountingEntryAliasDto.AccountingEntryId = accEntryDto.Id;
            accountingEntryAliasDto.AliasTypeIdentifier = "BD"; //for Outgemty Download, filter is based on this to look for payment and deposit aliases.
            accountingEntryAliasDto.AlternateIdentifier = DateTime.Today.ToString("yyyyMMdd");
            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);
            accountingEntryAliasDtoList.Add(accountingEntryAliasDto);

            return accountingEntryAliasDtoList;
        }

        /// <summary>
        /// Returns an AppErrors holding one message when no CdLocationDto exists for locId, and an
        /// empty one otherwise.
        /// </summary>
        private AppErrors ValidateLocation(string locId)
        {
            AppErrors appErrors = new AppErrors();
            CdLocationDto cdLocationDto = _cdLocationDao.getCdLocationDto(locId);
            if (cdLocationDto == null)
            {
                appErrors.addAppError("Entered locationId is not valid.Please enter a valid locationId.");
            }
            return appErrors;
        }
    }
}
