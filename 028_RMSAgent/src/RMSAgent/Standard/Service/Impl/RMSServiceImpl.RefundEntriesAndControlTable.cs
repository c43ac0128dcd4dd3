/*
 * Posts the accounting side of a stored-credit refund and keeps per-scan-number control totals in
 * step with it. insertAccountingEntryDetailsForStoredCreditToRefund writes an equal debit and
 * credit entry pair, each with an alias, when the escrow's credit has dropped. It then passes
 * everything it wrote, plus the given transaction and its alias, to
 * insertUpdateAccountingControlTable. After that it adds to a per-payment-date running debit total
 * in the shared triplet4CreditDebit list and appends one fixed-width report line to the response.
 * insertUpdateAccountingControlTable either adds this call's counts and sums onto the control rows
 * already stored for the scan number or inserts new ones, one per total code.
 * NotExistInMcsRMSBatch is a separate existence check on a batch lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RMSAgent.Standard.Dao;
using RMSAgent.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Rms;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace RMSAgent.Standard.Service.Impl
{
   public partial class RMSServiceImpl : RMSService
    {
        /// <summary>
        /// Returns the number of rows this record accounts for: entries plus entry aliases plus
        /// entry items plus a fixed 7 for the control totals. The transaction and its alias arrive
        /// already built; this method only adds entries under accTransactionDto.Id and reports on
        /// them. Example: CrAmtPrev 150.00 and CrAmtCur 100.00 with a pay type starting "CI" give
        /// two 50.00 CAD entries and two aliases, so the result is 2 + 2 + 0 + 7 = 11. With no drop
        /// in credit the result is 7.
        /// </summary>
        private int insertAccountingEntryDetailsForStoredCreditToRefund(RMSRequestDto request, AccountingTransactionDto accTransactionDto, AccountingTransactionAliasDto accTransactionAliasDto, MvCustCrEscrowDto EscrowDto, RMSResponseDto responseDto)
       {
           int accEntryCnt = 0;
           List<AccountingEntryDto> accEntryDtoList = new List<AccountingEntryDto>();
           List<AccountingEntryAliasDto> accEntryAliasDtoList = new List<AccountingEntryAliasDto>();
           // Nothing in this method adds entry items, so this list stays empty and contributes
           // zero to both the item control total and the returned count.
           List<AccountingEntryItemDto> accEntryItemDtoList = new List<AccountingEntryItemDto>();
           // Positive only when the stored credit went down, and that drop is the amount posted.
           // On zero or a negative value nothing is posted, but the control totals are still
           // updated and the report line is still written.
           var DifferenceAmount = EscrowDto.CrAmtPrev - EscrowDto.CrAmtCur;

           // Pay types starting with "CI" post in CAD. A string cannot start with both "CI" and
           // "UI", so at most one of the two blocks runs per call.
           if (EscrowDto.EscrowPayType.StartsWith("CI") && DifferenceAmount > 0)
           {
               AccountingEntryDto accEntryDto = new AccountingEntryDto();
               // The debit account depends on the pay type, while the matching credit below always
               // goes to account "0006"; both carry the same amount on opposite sides.
               accEntryDto.AccountIdentifier = getAccountCodeForStoredCreditToRefund(EscrowDto.EscrowPayType);
               accEntryDto.AccountingTransactionId = accTransactionDto.Id;
               accEntryDto.TransactionAmt = DifferenceAmount;
               accEntryDto.DebitFlag = "Y";
               accEntryDto.CurrencyUomIdentifier = "CAD";
               // The alias below reads accEntryDto.Id, so the entry has to be inserted before its
               // alias is built.
               _accountingEntryDao.insertAccountingEntryDto(accEntryDto);
               accEntryDtoList.Add(accEntryDto);

               // Each entry gets one alias of type "CI" holding the escrow's Can as text,
               // whichever currency block runs.
               AccountingEntryAliasDto accEntryAliasDto = new AccountingEntryAliasDto();
               accEntryAliasDto.AccountingEntryId = accEntryDto.Id;
               accEntryAliasDto.AliasTypeIdentifier = "CI";
               accEntryAliasDto.AlternateIdentifier = EscrowDto.Can.ToString();
               _accountingEntryAliasDao.insertAccountingEntryAliasDto(accEntryAliasDto);
               accEntryAliasDtoList.Add(accEntryAliasDto);
               // A new object is needed for the credit side because the debit object is already
               // held in accEntryDtoList; changing it instead would alter the debit row in the
               // list and the totals computed from it.
               accEntryDto = new AccountingEntryDto();
               accEntryDto.AccountIdentifier = "0006";
               accEntryDto.AccountingTransactionId = accTransactionDto.Id;
               accEntryDto.TransactionAmt = DifferenceAmount;
               accEntryDto.DebitFlag = "N";
               accEntryDto.CurrencyUomIdentifier = "CAD";
               _accountingEntryDao.insertAccountingEntryDto(accEntryDto);
               accEntryDtoList.Add(accEntryDto);
               accEntryAliasDto = new AccountingEntryAliasDto();
               accEntryAliasDto.AccountingEntryId = accEntryDto.Id;
               accEntryAliasDto.AliasTypeIdentifier = "CI";
               accEntryAliasDto.AlternateIdentifier = EscrowDto.Can.ToString();
               _accountingEntryAliasDao.insertAccountingEntryAliasDto(accEntryAliasDto);
               accEntryAliasDtoList.Add(accEntryAliasDto);
           }

           // Same pair as above for pay types starting with "UI", posted in USD; the alias type is
           // still "CI".
           if (EscrowDto.EscrowPayType.StartsWith("UI") && DifferenceAmount > 0)
           {
               AccountingEntryDto accEntryDto = new AccountingEntryDto();
               accEntryDto.AccountIdentifier = getAccountCodeForStoredCreditToRefund(EscrowDto.EscrowPayType);
               accEntryDto.AccountingTransactionId = accTransactionDto.Id;
               accEntryDto.TransactionAmt = DifferenceAmount;
               accEntryDto.DebitFlag = "Y";
               accEntryDto.CurrencyUomIdentifier = "USD";
               _accountingEntryDao.insertAccountingEntryDto(accEntryDto);
               accEntryDtoList.Add(accEntryDto);
               AccountingEntryAliasDto accEntryAliasDto = new AccountingEntryAliasDto();
               accEntryAliasDto.AccountingEntryId = accEntryDto.Id;
               accEntryAliasDto.AliasTypeIdentifier = "CI";
               accEntryAliasDto.AlternateIdentifier = EscrowDto.Can.ToString();
               _accountingEntryAliasDao.insertAccountingEntryAliasDto(accEntryAliasDto);
               accEntryAliasDtoList.Add(accEntryAliasDto);
               accEntryDto = new AccountingEntryDto();
               accEntryDto.AccountIdentifier = "0006";
               accEntryDto.AccountingTransactionId = accTransactionDto.Id;
               accEntryDto.TransactionAmt = DifferenceAmount;
               accEntryDto.DebitFlag = "N";
               accEntryDto.CurrencyUomIdentifier = "USD";
               _accountingEntryDao.insertAccountingEntryDto(accEntryDto);
               accEntryDtoList.Add(accEntryDto);
               accEntryAliasDto = new AccountingEntryAliasDto();
               accEntryAliasDto.AccountingEntryId = accEntryDto.Id;
               accEntryAliasDto.AliasTypeIdentifier = "CI";
               accEntryAliasDto.AlternateIdentifier = EscrowDto.Can.ToString();
               _accountingEntryAliasDao.insertAccountingEntryAliasDto(accEntryAliasDto);
               accEntryAliasDtoList.Add(accEntryAliasDto);
           }
          
           
          
           // The control-table update works on lists, so the single transaction and its single
           // alias are wrapped one each. This means the transaction and transaction-alias totals
           // grow by 1 on every call from here.
           List<AccountingTransactionDto> accountingTransactionDtoList = new List<AccountingTransactionDto>();
           accountingTransactionDtoList.Add(accTransactionDto);
           List<AccountingTransactionAliasDto> accTransactionAliasDtoList = new List<AccountingTransactionAliasDto>();
           accTransactionAliasDtoList.Add(accTransactionAliasDto);
           
           // Control totals are updated before the report lines are built, so a failure there
           // stops the record before its report output.
           insertUpdateAccountingControlTable(accountingTransactionDtoList, accTransactionAliasDtoList,
               accEntryDtoList, accEntryAliasDtoList, accEntryItemDtoList);

           // triplet4CreditDebit holds one running entry per payment date string. A new entry is
           // added only when this record's date is not yet in the list.
           // printPaymentDateTotalInLogger is called at that moment, before the new date is added,
           // so it runs only when an unseen date appears.
           if (!triplet4CreditDebit.Any(a => a.PaymentDate.Equals(EscrowDto.TransDt.DateToString())))
           {
               TripletVo tripletVo = new TripletVo();
               tripletVo.PaymentDate = EscrowDto.TransDt.DateToString();
               // Debit running totals start at zero and are raised by each record's debit sums
               // further down.
               tripletVo.DebitCad = 0;
               tripletVo.DebitUsd = 0;
               printPaymentDateTotalInLogger(responseDto);
               triplet4CreditDebit.Add(tripletVo);
           }

           // Left part of the report line: escrow number, financial transaction id and centred
           // transaction date, using the widths 10, 4, 10, 4, 10 and 4 passed to StringUtil.
           string accountingTransactionLine = StringUtil.leftPad(EscrowDto.EscrowNbr.ToString(), 10) + 
                                              StringUtil.leftPad("", 4) +
                                              StringUtil.leftPad(EscrowDto.FinTransId.ToString(), 10) +
                                              StringUtil.leftPad("", 4) +
                                              StringUtil.center(EscrowDto.TransDt.DateToString(), 10) +
                                              StringUtil.leftPad("", 4);
           // Appended without a line break; the totals built below continue the same line.
           responseDto.RmsBatchResponse.Info.Append(accountingTransactionLine);
         
           // Totals are split by side, with DebitFlag "N" as credit and "Y" as debit, and by
           // currency. In the 50.00 CAD example both CAD sums are 50.00 and both USD sums are 0.
           decimal creditEntryTotalInCAD = accEntryDtoList.Where(a => a.DebitFlag.Equals("N") && a.CurrencyUomIdentifier.Equals("CAD")).Sum(a => a.TransactionAmt);
           decimal debitEntryTotalInCAD = accEntryDtoList.Where(a => a.DebitFlag.Equals("Y") && a.CurrencyUomIdentifier.Equals("CAD")).Sum(a => a.TransactionAmt);
           decimal creditEntryTotalInUSD = accEntryDtoList.Where(a => a.DebitFlag.Equals("N") && a.CurrencyUomIdentifier.Equals("USD")).Sum(a => a.TransactionAmt);
           decimal debitEntryTotalInUSD = accEntryDtoList.Where(a => a.DebitFlag.Equals("Y") && a.CurrencyUomIdentifier.Equals("USD")).Sum(a => a.TransactionAmt);

           // Both posted entries carry the same amount, so each flag is "Yes" whenever a pair was
           // posted. With no entries both sides are 0 and the flag is also "Yes".
           string isCreditEqualToDebitInCAD = creditEntryTotalInCAD == debitEntryTotalInCAD ? "Yes" : "No";
           string isCreditEqualToDebitInUSD = creditEntryTotalInUSD == debitEntryTotalInUSD ? "Yes" : "No";

           // Right part of the line: for CAD and then for USD, the credit total, debit total and
           // balance flag, using widths 14, 4, 14, 4, 9 and 3 for each currency.
           string accountingEntryTotalLine = StringUtil.leftPad(creditEntryTotalInCAD.ToString(), 14) +
                                          StringUtil.leftPad("", 4) +
                                          StringUtil.leftPad(debitEntryTotalInCAD.ToString(), 14) +
                                          StringUtil.leftPad("", 4) +
                                          StringUtil.center(isCreditEqualToDebitInCAD.ToString(), 9) +
                                          StringUtil.leftPad("", 3) +
                                          StringUtil.leftPad(creditEntryTotalInUSD.ToString(), 14) +
                                          StringUtil.leftPad("", 4) +
                                          StringUtil.leftPad(debitEntryTotalInUSD.ToString(), 14) +
                                          StringUtil.leftPad("", 4) +
                                          StringUtil.center(isCreditEqualToDebitInUSD.ToString(), 9) +
                                          StringUtil.leftPad("", 3);
           
           // Only the debit sums feed the per-date totals, and they are added to the last list
           // element. The list cannot be empty here, because the check above either found the date
           // or added it. When the date was new, that last element is the entry just added.
           triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitCad += debitEntryTotalInCAD;
           triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitUsd += debitEntryTotalInUSD;
           
           // AppendLine ends this record's report line after both parts.
           responseDto.RmsBatchResponse.Info.Append(accountingEntryTotalLine);
           responseDto.RmsBatchResponse.Info.AppendLine();


           // The 7 matches the seven total codes handled by insertUpdateAccountingControlTable,
           // counted whether those rows were inserted or updated.
           accEntryCnt = accEntryDtoList.Count + accEntryAliasDtoList.Count +
                         accEntryItemDtoList.Count + 7 /*Number of Control totals (7)*/;
           return accEntryCnt;
       }


        /// <summary>
        /// Returns true only when _mcsRmsBatchDao returns null for this cmcsId and requestType; any
        /// returned row, whatever its content, gives false.
        /// </summary>
        private bool NotExistInMcsRMSBatch(int cmcsId, string requestType)
       {
           McsRmsBatchDto mcsRmsBatchDto = _mcsRmsBatchDao.getMcsRmsBatchDto(cmcsId, requestType);
           return (mcsRmsBatchDto == null) ? true : false;

       }

       /// <summary>
       /// Adds one batch of posted rows to the control totals of a scan number. For each of seven
       /// total codes it takes the first stored row with that code and adds to its TotalQty, or
       /// inserts a row when none exists, so the totals build up across calls for the same scan
       /// number. The debit and credit codes accumulate money sums in TotalQty, and the other five
       /// accumulate row counts. Any exception is logged as fatal and rethrown.
       /// </summary>
       private void insertUpdateAccountingControlTable(List<AccountingTransactionDto> accountingTransactionDtoList,
           List<AccountingTransactionAliasDto> accTransactionAliasDtoList, List<AccountingEntryDto> totalAccountingEntryDtoList, List<AccountingEntryAliasDto> totalAccountingEntryAliasDtoList, List<AccountingEntryItemDto> totalAccountingEntryItemDtoList)
       {
           logger.debug("Entering RMSServiceImpl.insertUpdateAccountingControlTable()");
           try
           {
               // The scan number of the first transaction keys every control row written here. An
               // empty list throws at this index, and that exception is logged and rethrown below.
               List<AccountingControlDto> accountingControlDtoList = _accountingControlDao.getAccountingControlDtoList(accountingTransactionDtoList[0].ScanNumber);
               // When some control rows already exist, each code is handled on its own. A scan
               // number with only some codes stored gets the missing ones inserted and the others
               // updated.
               if (accountingControlDtoList.Count > 0)
               {
                   // FirstOrDefault takes the first row with the code. If the DAO returned more
                   // than one row for a code, only that first one is increased.
                   AccountingControlDto accountingControlDto = accountingControlDtoList.Where(a => a.TotalCode.Equals(RMSAccountingControlTotalCode.ACCOUNTING_TRANSACTION_TOTAL)).FirstOrDefault();
                   if (accountingControlDto != null)
                   {
                       // Example: a stored transaction total of 3 plus the one transaction in this
                       // call gives 4.
                       accountingControlDto.TotalQty = accountingControlDto.TotalQty + accountingTransactionDtoList.Count;
                       // DateTime.Today holds the date only, with the time at midnight, so several
                       // updates on one day carry the same value.
                       accountingControlDto.UpdateDatetime = DateTime.Today;
                       accountingControlDto.UpdateUser = "RMS";
                       _accountingControlDao.updateAccountingControlDto(accountingControlDto);
                   }
                   else
                   {
                       AccountingControlDto newAccountingControlDto = new AccountingControlDto();
                       newAccountingControlDto.ScanNumber = accountingTransactionDtoList[0].ScanNumber;
                       newAccountingControlDto.TotalCode = RMSAccountingControlTotalCode.ACCOUNTING_TRANSACTION_TOTAL;
                       newAccountingControlDto.TotalQty = accountingTransactionDtoList.Count;
                       newAccountingControlDto.UpdateDatetime = DateTime.Today;
                       newAccountingControlDto.UpdateUser = "RMS";
                       _accountingControlDao.insertAccountingControlDto(newAccountingControlDto);
                   }
                   // The transaction alias total grows by the alias list count, which is 1 per
                   // call from the refund method.
                   accountingControlDto = accountingControlDtoList.Where(a => a.TotalCode.Equals(RMSAccountingControlTotalCode.ACCOUNTING_TRANSACTION_ALIAS_TOTAL)).FirstOrDefault();
                   if (accountingControlDto != null)
                   {
                       accountingControlDto.TotalQty = accountingControlDto.TotalQty + accTransactionAliasDtoList.Count;
                       accountingControlDto.UpdateDatetime = DateTime.Today;
                       accountingControlDto.UpdateUser = "RMS";
                       _accountingControlDao.updateAccountingControlDto(accountingControlDto);
                   }
                   else
                   {
                       AccountingControlDto newAccountingControlDto = new AccountingControlDto();
                       newAccountingControlDto.ScanNumber = accountingTransactionDtoList[0].ScanNumber;
                       newAccountingControlDto.TotalCode =
                           RMSAccountingControlTotalCode.ACCOUNTING_TRANSACTION_ALIAS_TOTAL;
                       newAccountingControlDto.TotalQty = accTransactionAliasDtoList.Count;
                       newAccountingControlDto.UpdateDatetime = DateTime.Today;
                       newAccountingControlDto.UpdateUser = "RMS";
                       _accountingControlDao.insertAccountingControlDto(newAccountingControlDto);
                   }
                  
                   accountingControlDto =
                       accountingControlDtoList.Where(a => a.TotalCode.Equals(RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_TOTAL_DEBIT)).FirstOrDefault();
                   // Sum over an empty selection is 0, so a record with no entries adds nothing
                   // here but still has its debit row updated or inserted.
                   var debitTotalAmount = totalAccountingEntryDtoList.Where(a => a.DebitFlag.Equals("Y"))
                       .Sum(a => a.TransactionAmt);
                   if (accountingControlDto != null)
                   {
                       // Adds an amount, not a count, to TotalQty: a stored 200.00 plus this
                       // call's 50.00 gives 250.00.
                       accountingControlDto.TotalQty = accountingControlDto.TotalQty + debitTotalAmount;
                       accountingControlDto.UpdateDatetime = DateTime.Today;
                       accountingControlDto.UpdateUser = "RMS";
                       _accountingControlDao.updateAccountingControlDto(accountingControlDto);
                   }
                   else
                   {
                       AccountingControlDto newAccountingControlDto = new AccountingControlDto();
                       newAccountingControlDto.ScanNumber = accountingTransactionDtoList[0].ScanNumber;
                       newAccountingControlDto.TotalCode =
                           RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_TOTAL_DEBIT;
                       newAccountingControlDto.TotalQty = debitTotalAmount;
                       newAccountingControlDto.UpdateDatetime = DateTime.Today;
                       newAccountingControlDto.UpdateUser = "RMS";
                       _accountingControlDao.insertAccountingControlDto(newAccountingControlDto);
                   }

                   accountingControlDto =
                       accountingControlDtoList.Where(a => a.TotalCode.Equals(RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_TOTAL_CREDIT)).FirstOrDefault();
                   // Example: two 50.00 entries, one on each side, add 50.00 here and 50.00 to the
                   // debit total above.
                   var creditTotalAmount = totalAccountingEntryDtoList.Where(a => a.DebitFlag.Equals("N"))
                       .Sum(a => a.TransactionAmt);
                   if (accountingControlDto != null)
                   {
                       accountingControlDto.TotalQty = accountingControlDto.TotalQty + creditTotalAmount;
                       accountingControlDto.UpdateDatetime = DateTime.Today;
                       accountingControlDto.UpdateUser = "RMS";
                       _accountingControlDao.updateAccountingControlDto(accountingControlDto);
                   }
                   else
                   {
                       AccountingControlDto newAccountingControlDto = new AccountingControlDto();
                       newAccountingControlDto.ScanNumber = accountingTransactionDtoList[0].ScanNumber;
                       newAccountingControlDto.TotalCode =
                           RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_TOTAL_CREDIT;
                       newAccountingControlDto.TotalQty = creditTotalAmount;
                       newAccountingControlDto.UpdateDatetime = DateTime.Today;
                       newAccountingControlDto.UpdateUser = "RMS";
                       _accountingControlDao.insertAccountingControlDto(newAccountingControlDto);
                   }

                   accountingControlDto =
                       accountingControlDtoList.Where(a => a.TotalCode.Equals(RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_TOTAL)).FirstOrDefault();
                   if (accountingControlDto != null)
                   {
                       // Counts entry rows, not amounts; the two-entry example adds 2.
                       accountingControlDto.TotalQty = accountingControlDto.TotalQty + totalAccountingEntryDtoList.Count;
                       accountingControlDto.UpdateDatetime = DateTime.Today;
                       accountingControlDto.UpdateUser = "RMS";
                       _accountingControlDao.updateAccountingControlDto(accountingControlDto);
                   }
                   else
                   {
                       AccountingControlDto newAccountingControlDto = new AccountingControlDto();
                       newAccountingControlDto.ScanNumber = accountingTransactionDtoList[0].ScanNumber;
                       newAccountingControlDto.TotalCode = RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_TOTAL;
                       newAccountingControlDto.TotalQty = totalAccountingEntryDtoList.Count;
                       newAccountingControlDto.UpdateDatetime = DateTime.Today;
                       newAccountingControlDto.UpdateUser = "RMS";
                       _accountingControlDao.insertAccountingControlDto(newAccountingControlDto);
                   }
                   accountingControlDto =
                       accountingControlDtoList.Where(a => a.TotalCode.Equals(RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_ALIAS_TOTAL)).FirstOrDefault();
                   if (accountingControlDto != null)
                   {
                       // Each entry has one alias in the refund method, so this total rises by the
                       // same count as the entry total.
                       accountingControlDto.TotalQty = accountingControlDto.TotalQty + totalAccountingEntryAliasDtoList.Count;
                       accountingControlDto.UpdateDatetime = DateTime.Today;
                       accountingControlDto.UpdateUser = "RMS";
                       _accountingControlDao.updateAccountingControlDto(accountingControlDto);
                   }
                   else
                   {
                       AccountingControlDto newAccountingControlDto = new AccountingControlDto();
                       newAccountingControlDto.ScanNumber = accountingTransactionDtoList[0].ScanNumber;
                       newAccountingControlDto.TotalCode =
                           RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_ALIAS_TOTAL;
                       newAccountingControlDto.TotalQty = totalAccountingEntryAliasDtoList.Count;
                       newAccountingControlDto.UpdateDatetime = DateTime.Today;
                       newAccountingControlDto.UpdateUser = "RMS";
                       _accountingControlDao.insertAccountingControlDto(newAccountingControlDto);
                   }

                   accountingControlDto =
                            accountingControlDtoList.Where(a => a.TotalCode.Equals(RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_ITEM_TOTAL)).FirstOrDefault();
                   if (accountingControlDto != null)
                   {
                       // The item list from the refund method is empty, so from that caller this
                       // total only has 0 added, or a row with 0 inserted.
                       accountingControlDto.TotalQty = accountingControlDto.TotalQty + totalAccountingEntryItemDtoList.Count;
                       accountingControlDto.UpdateDatetime = DateTime.Today;
                       accountingControlDto.UpdateUser = "RMS";
                       _accountingControlDao.updateAccountingControlDto(accountingControlDto);
                   }
                   else
                   {
                       AccountingControlDto newAccountingControlDto = new AccountingControlDto();
                       newAccountingControlDto.ScanNumber = accountingTransactionDtoList[0].ScanNumber;
                       newAccountingControlDto.TotalCode =
                           RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_ITEM_TOTAL;
                       newAccountingControlDto.TotalQty = totalAccountingEntryItemDtoList.Count;
                       newAccountingControlDto.UpdateDatetime = DateTime.Today;
                       newAccountingControlDto.UpdateUser = "RMS";
                       _accountingControlDao.insertAccountingControlDto(newAccountingControlDto);
                   }
               }
               else
               {
                   // No control rows exist yet for this scan number. Insert is called once per
                   // total code, seven times in all, in the same code order as the branch above,
                   // each time with this call's count or sum.
                   AccountingControlDto accountingControlDto = new AccountingControlDto();
                   accountingControlDto.ScanNumber = accountingTransactionDtoList[0].ScanNumber;
                   accountingControlDto.TotalCode =
                       RMSAccountingControlTotalCode.ACCOUNTING_TRANSACTION_TOTAL;
                   accountingControlDto.TotalQty = accountingTransactionDtoList.Count;
                   accountingControlDto.UpdateDatetime = DateTime.Today;
                   accountingControlDto.UpdateUser = "RMS";
                   _accountingControlDao.insertAccountingControlDto(accountingControlDto);

                   AccountingControlDto newAccountingControlDto = new AccountingControlDto();
                   accountingControlDto.ScanNumber = accountingTransactionDtoList[0].ScanNumber;
                   accountingControlDto.TotalCode =
                       RMSAccountingControlTotalCode.ACCOUNTING_TRANSACTION_ALIAS_TOTAL;
                   accountingControlDto.TotalQty = accTransactionAliasDtoList.Count;
                   accountingControlDto.UpdateDatetime = DateTime.Today;
                   accountingControlDto.UpdateUser = "RMS";
                   _accountingControlDao.insertAccountingControlDto(accountingControlDto);

                   AccountingControlDto newAccountingControlDto1 = new AccountingControlDto();
                   accountingControlDto.ScanNumber = accountingTransactionDtoList[0].ScanNumber;
                   accountingControlDto.TotalCode =
                       RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_TOTAL_DEBIT;
                   // The same debit and credit sums as in the branch above, computed again because
                   // those locals are scoped to the other branch.
                   var debitTotalAmount = totalAccountingEntryDtoList.Where(a => a.DebitFlag.Equals("Y"))
                       .Sum(a => a.TransactionAmt);
                   accountingControlDto.TotalQty = debitTotalAmount;
                   accountingControlDto.UpdateDatetime = DateTime.Today;
                   accountingControlDto.UpdateUser = "RMS";
                   _accountingControlDao.insertAccountingControlDto(accountingControlDto);

                   AccountingControlDto newAccountingControlDto2 = new AccountingControlDto();
                   accountingControlDto.ScanNumber = accountingTransactionDtoList[0].ScanNumber;
                   accountingControlDto.TotalCode =
                       RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_TOTAL_CREDIT;
                   var creditTotalAmount = totalAccountingEntryDtoList.Where(a => a.DebitFlag.Equals("N"))
                       .Sum(a => a.TransactionAmt);
                   accountingControlDto.TotalQty = creditTotalAmount;
                   accountingControlDto.UpdateDatetime = DateTime.Today;
                   accountingControlDto.UpdateUser = "RMS";
                   _accountingControlDao.insertAccountingControlDto(accountingControlDto);

                   AccountingControlDto newAccountingControlDto3 = new AccountingControlDto();
                   accountingControlDto.ScanNumber = accountingTransactionDtoList[0].ScanNumber;
                   accountingControlDto.TotalCode =
                       RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_TOTAL;
                   accountingControlDto.TotalQty = totalAccountingEntryDtoList.Count;
                   accountingControlDto.UpdateDatetime = DateTime.Today;
                   accountingControlDto.UpdateUser = "RMS";
                   _accountingControlDao.insertAccountingControlDto(accountingControlDto);

                   AccountingControlDto newAccountingControlDto4 = new AccountingControlDto();
                   accountingControlDto.ScanNumber = accountingTransactionDtoList[0].ScanNumber;
                   accountingControlDto.TotalCode =
                       RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_ALIAS_TOTAL;
                   accountingControlDto.TotalQty = totalAccountingEntryAliasDtoList.Count;
                   accountingControlDto.UpdateDatetime = DateTime.Today;
                   accountingControlDto.UpdateUser = "RMS";
                   _accountingControlDao.insertAccountingControlDto(accountingControlDto);

                   AccountingControlDto newAccountingControlDto5 = new AccountingControlDto();
                   accountingControlDto.ScanNumber = accountingTransactionDtoList[0].ScanNumber;
                   accountingControlDto.TotalCode =
                       RMSAccountingControlTotalCode.ACCOUNTING_ENTRY_ITEM_TOTAL;
                   accountingControlDto.TotalQty = totalAccountingEntryItemDtoList.Count;
                   accountingControlDto.UpdateDatetime = DateTime.Today;
                   accountingControlDto.UpdateUser = "RMS";
                   _accountingControlDao.insertAccountingControlDto(accountingControlDto);
               }
           }
           catch (Exception ex)
           {
               logger.fatal("Exception in RMSServiceImpl.insertUpdateAccountingControlTable():" + ex);
               // throw; rethrows the original exception with its stack trace, so the caller sees
               // the failure and the exit debug line below is skipped.
               throw;
           }
           // Logged only when every control-row insert and update finished without an exception.
           logger.debug("Exiting RMSServiceImpl.insertUpdateAccountingControlTable()");
       }



    }
}
