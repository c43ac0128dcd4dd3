/*
 * Builds and stores the accounting entries for a reopened audit, as one part of the partial
 * RMSServiceImpl class. It nets the audit's jurisdiction amounts into at most one Canadian-dollar
 * and one US-dollar entry. It then adds one entry for each nonzero fee field it checks on the
 * audit fee record, and finally one clearing entry per currency that offsets the net of every
 * entry before it. Each entry is inserted through the entry DAO and gets an alias row, and some
 * also get an item row; all three kinds are collected in lists and handed, with the single
 * transaction and its alias, to insertUpdateAccountingControlTable. Per-currency credit and debit
 * totals are written as one fixed-width line to the batch response's Info text, and the debit
 * totals are added to the last element of triplet4CreditDebit.
 */
using RMSAgent.Standard.Dto;
using RMSAgent.Standard.RMSOutBound.Service;
using RMSAgent.Standard.RMSOutBound.Service.Impl;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Rms;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;

namespace RMSAgent.Standard.Service.Impl
{
    /// <summary>
    /// Description: Method(s) in this RMS class is used to call RMS host related activities.
    /// </summary>
    public partial class RMSServiceImpl : RMSService
    {
        /// <summary>
        /// Desc: inserts credit/debit entries to the accounting tables.
        /// </summary>
        /// <param name="accountingTransactionDto"></param>
        /// <param name="accountingTransactionAliasDto"></param>
        /// <param name="auditfeeDto"></param>
        /// <param name="auditDto"></param>
        /// <param name="rmsResponseDto"></param>
        /// <returns> count of records inserted. </returns>
        private int insertAccountingEntryDetailsForReopenedAuditRecord(AccountingTransactionDto accountingTransactionDto, AccountingTransactionAliasDto
           accountingTransactionAliasDto, McsIrAuditfeesDto
           auditfeeDto, McsIrAuditsDto
           auditDto, RMSResponseDto rmsResponseDto)
        {
            logger.debug("Entering RMSServiceImpl.insertAccountingEntryDetailsForReopenedAuditRecord()");

            // Stays 0 unless the whole try block finishes, so the caller gets 0 both on failure
            // and when nothing reached the end.
            int ret = 0;

            //Declare accounting lists that will be inserted to accounting tables.
            List<AccountingEntryDto> accountingEntryDtoList = new List<AccountingEntryDto>();
            // These lists mirror every row inserted below and serve two purposes: the clearing
            // sums and the final totals are computed from them, and they are passed to
            // insertUpdateAccountingControlTable.
            List<AccountingEntryItemDto> accountingEntryItemDtoList = new List<AccountingEntryItemDto>();
            List<AccountingEntryAliasDto> accountingEntryAliasDtoList = new List<AccountingEntryAliasDto>();

            //Get Jurisdictions for the Audit.
            List<McsIrAuditjurisdictionsDto> jurDtoList = _irpRMSActivityService.getMcsIrAuditJurisdictionDto(auditfeeDto.Auditid);

            try
            {
                // With no jurisdiction rows the netted CAD and USD entries are skipped, but the
                // fee entries and the clearing entries below are still produced.
                if (jurDtoList.Count > 0)
                {
                    //Summarize Canada Jurisdictions.
                    decimal cdnTotal = jurDtoList.Where(a => !a.Jurisdictioncode.Equals("ON") && AppUtil.getCountryCode(a.Jurisdictioncode).Equals("CA") && a.Nettotaldue > 0).ToList().Sum(a => a.Nettotaldue);

                    // Ontario is kept out of both Canadian sums and handled on its own below. Rows
                    // with a zero Nettotaldue fall into neither sum, and refunds are summed as
                    // negatives and then made positive by Math.Abs.
                    decimal cdnRefund = Math.Abs(jurDtoList.Where(a => !a.Jurisdictioncode.Equals("ON") && AppUtil.getCountryCode(a.Jurisdictioncode).Equals("CA") && a.Nettotaldue < 0).ToList().Sum(a => a.Nettotaldue));

                    // Ontario uses Netfeedue instead of Nettotaldue, and its rows are summed
                    // whatever their sign. The sign of the result decides whether it is added to
                    // the Canadian total or to the Canadian refund. For example, with a total of
                    // 100, a refund of 30 and an Ontario balance of -20, the refund becomes 50.
                    decimal onBalance = jurDtoList.Where(a => a.Jurisdictioncode.Equals("ON")).Sum(a => a.Netfeedue);

                    //Add or minus onBalance to determine cadTotal for US and Cadn.
                    if (onBalance > 0)
                        cdnTotal += onBalance;
                    else
                        cdnRefund += Math.Abs(onBalance);

                    //Summarize Canada Debit or Credit
                    decimal cdn = cdnTotal > cdnRefund ? cdnTotal - cdnRefund : cdnRefund - cdnTotal;
                    //Insert CD
                    if (cdn > 0)
                    {
                        // Only reached when the netted Canadian amount is positive. Continuing the
                        // example, the entry amount is 100 - 50 = 50, while equal totals and
                        // refunds produce no CAD entry at all.
                        AccountingEntryDto aeCdn = new AccountingEntryDto();

                        aeCdn.AccountIdentifier = "0120";
                        aeCdn.AccountingTransactionId = accountingTransactionDto.Id;
                        aeCdn.CurrencyUomIdentifier = "CAD";
                        // The amount is always stored as a positive value, and the direction is
                        // carried only by this flag: "Y" when totals exceed refunds, otherwise
                        // "N".
                        aeCdn.DebitFlag = cdnTotal > cdnRefund ? "Y" : "N";
                        aeCdn.TransactionAmt = cdn;

                        _accountingEntryDao.insertAccountingEntryDto(aeCdn);
                        accountingEntryDtoList.Add(aeCdn);

                        AccountingEntryAliasDto aeCdnAlias = new AccountingEntryAliasDto();

                        // The alias is built after the insert and copies aeCdn.Id, so it takes
                        // whatever id the entry holds once the insert call has returned.
                        aeCdnAlias.AccountingEntryId = aeCdn.Id;
                        aeCdnAlias.AliasTypeIdentifier = "CI";
                        // The netted entries are aliased by the audit's Irpaccount, while the fee
                        // and clearing entries below get their alias from
                        // createAccountingEntryAlias using auditDto.Rin.
                        aeCdnAlias.AlternateIdentifier = auditDto.Irpaccount.ToString();

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(aeCdnAlias);
                        accountingEntryAliasDtoList.Add(aeCdnAlias);
                    }

                    //Now summarize US.
                    decimal usTotal = jurDtoList.Where(a => AppUtil.getCountryCode(a.Jurisdictioncode).Equals("US") && a.Nettotaldue > 0).ToList().Sum(a => a.Nettotaldue);
                    // Unlike the Canadian sums, no US jurisdiction is treated separately. Each
                    // jurisdiction code is classified by AppUtil.getCountryCode, so a code that
                    // maps to neither "CA" nor "US" is left out of both netted entries.
                    decimal usRefund = Math.Abs(jurDtoList.Where(a => AppUtil.getCountryCode(a.Jurisdictioncode).Equals("US") && a.Nettotaldue < 0).ToList().Sum(a => a.Nettotaldue));

                    //Summarize US Debit or Credit
                    decimal us = usTotal > usRefund ? usTotal - usRefund : usRefund - usTotal;
                    //Insert US
                    if (us > 0)
                    {
                        // Same pattern as the Canadian entry. For example, a US total of 40 and a
                        // US refund of 70 give an amount of 30 with DebitFlag "N".
                        AccountingEntryDto aeUs = new AccountingEntryDto();

                        aeUs.AccountIdentifier = "0121";
                        aeUs.AccountingTransactionId = accountingTransactionDto.Id;
                        aeUs.CurrencyUomIdentifier = "USD";
                        // As with CAD, the amount stays positive and the comparison of total
                        // against refund alone sets the debit or credit direction.
                        aeUs.DebitFlag = usTotal > usRefund ? "Y" : "N";
                        aeUs.TransactionAmt = us;

                        _accountingEntryDao.insertAccountingEntryDto(aeUs);
                        accountingEntryDtoList.Add(aeUs);

                        AccountingEntryAliasDto aeUsAlias = new AccountingEntryAliasDto();

                        aeUsAlias.AccountingEntryId = aeUs.Id;
                        aeUsAlias.AliasTypeIdentifier = "CI";
                        aeUsAlias.AlternateIdentifier = auditDto.Irpaccount.ToString();

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(aeUsAlias);
                        accountingEntryAliasDtoList.Add(aeUsAlias);
                    }
                }

                //Adding all fee codes

                string feecode = "";
                // These are reused by each fee block below and overwritten before every use.
                // irpCharges is set to true in the non-negotiable block only; the other blocks
                // pass false directly.
                decimal amt = 0;
                string currency = "";
                bool irpCharges = false;

                // When the fee record is null, no fee entries and no clearing entries are written,
                // but the totals line and the control-table update still run on whatever netted
                // entries exist.
                if (auditfeeDto != null)
                {
                    decimal taxAmountCa = 0;
                    decimal taxAmountUs = 0;

                    taxAmountCa = auditfeeDto.Cdnfee + auditfeeDto.Cdntax;
                    taxAmountUs = auditfeeDto.Usfee + auditfeeDto.Ustax;

                    //Non-Negotiable - Bill Perpetual CDN.
                    if (auditfeeDto.Cdnncc != 0)
                    {
                        // The fee amounts are passed with their sign as stored. How each amount
                        // becomes an entry amount and a debit flag is left to
                        // createAccountingEntryDto, which also receives the Rin and the
                        // transaction.
                        feecode = "FEE_TYPE_NON_NEGOTIABLE";
                        amt = auditfeeDto.Cdnncc;
                        currency = "CAD";
                        irpCharges = true;
                        AccountingEntryDto aeCdnPerpetual = createAccountingEntryDto(feecode, amt, currency, irpCharges, auditDto.Rin, accountingTransactionDto);

                        _accountingEntryDao.insertAccountingEntryDto(aeCdnPerpetual);
                        accountingEntryDtoList.Add(aeCdnPerpetual);

                        AccountingEntryAliasDto aeCdnPerpetualAlias = createAccountingEntryAlias(auditDto.Rin, aeCdnPerpetual);

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(aeCdnPerpetualAlias);
                        accountingEntryAliasDtoList.Add(aeCdnPerpetualAlias);
                    }


                    //Write Off (Breakage).
                    if (auditfeeDto.Cdnsmallbalance != 0)
                    {
                        // Canadian small balance; this block and the ones after it follow the same
                        // insert-entry, then insert-alias order as the non-negotiable block.
                        feecode = "FEE_TYPE_SMALL_BWO";
                        amt = auditfeeDto.Cdnsmallbalance;
                        currency = "CAD";
                        AccountingEntryDto aeCdnSmall = createAccountingEntryDto(feecode, amt, currency, false, auditDto.Rin, accountingTransactionDto);

                        _accountingEntryDao.insertAccountingEntryDto(aeCdnSmall);
                        accountingEntryDtoList.Add(aeCdnSmall);

                        AccountingEntryAliasDto aeCdnSmallAlias = createAccountingEntryAlias(auditDto.Rin, aeCdnSmall);

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(aeCdnSmallAlias);
                        accountingEntryAliasDtoList.Add(aeCdnSmallAlias);
                    }


                    //Refund for Offset or Refund Waiting (FEE ACC 8420).
                    if (auditfeeDto.Cdnrefund != 0)
                    {
                        // The refund block is the only fee block that can also write an item row.
                        // The amount is kept in amt so that the threshold test below sees the same
                        // value.
                        feecode = "FEE_TYPE_REFUND_CLEARING";
                        amt = auditfeeDto.Cdnrefund;
                        currency = "CAD";
                        AccountingEntryDto aeCdnRefund = createAccountingEntryDto(feecode, amt, currency, false, auditDto.Rin, accountingTransactionDto);

                        _accountingEntryDao.insertAccountingEntryDto(aeCdnRefund);
                        accountingEntryDtoList.Add(aeCdnRefund);

                        AccountingEntryAliasDto aeCdnRefundAlias = createAccountingEntryAlias(auditDto.Rin, aeCdnRefund);

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(aeCdnRefundAlias);
                        accountingEntryAliasDtoList.Add(aeCdnRefundAlias);

                        //Push to <5 RMS ITEMs
                        if (Math.Abs(amt) <= 5)
                        {
                            // Written only when the absolute refund is 5 or less, so an amount of
                            // -5 gets an item and -5.01 does not.
                            AccountingEntryItemDto aeiCdnRefund = createAccountingEntryItem(aeCdnRefund, "ADM", "MSC");

                            _accountingEntryItemDao.insertAccountingEntryItemDto(aeiCdnRefund);
                            accountingEntryItemDtoList.Add(aeiCdnRefund);
                        }
                    }

                    //Write Interest.
                    if (auditfeeDto.Cdninterest != 0)
                    {
                        // Canadian interest; this block and the penalty block add entries only,
                        // without items.
                        feecode = "FEE_TYPE_INTEREST_REVENUE";
                        amt = auditfeeDto.Cdninterest;
                        currency = "CAD";
                        AccountingEntryDto aeCdnInterest = createAccountingEntryDto(feecode, amt, currency, false, auditDto.Rin, accountingTransactionDto);

                        _accountingEntryDao.insertAccountingEntryDto(aeCdnInterest);
                        accountingEntryDtoList.Add(aeCdnInterest);

                        AccountingEntryAliasDto aeCdnInterestAlias = createAccountingEntryAlias(auditDto.Rin, aeCdnInterest);

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(aeCdnInterestAlias);
                        accountingEntryAliasDtoList.Add(aeCdnInterestAlias);
                    }

                    //Write Penalty.
                    if (auditfeeDto.Cdnpenalty != 0)
                    {
                        // Penalty is checked for CAD only; no US penalty block follows.
                        feecode = "FEE_TYPE_PENALTY_REVENUE";
                        amt = auditfeeDto.Cdnpenalty;
                        currency = "CAD";
                        AccountingEntryDto aeCdnPenalty = createAccountingEntryDto(feecode, amt, currency, false, auditDto.Rin, accountingTransactionDto);

                        _accountingEntryDao.insertAccountingEntryDto(aeCdnPenalty);
                        accountingEntryDtoList.Add(aeCdnPenalty);

                        AccountingEntryAliasDto aeCdnPenaltyAlias = createAccountingEntryAlias(auditDto.Rin, aeCdnPenalty);

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(aeCdnPenaltyAlias);
                        accountingEntryAliasDtoList.Add(aeCdnPenaltyAlias);
                    }

                    //US Section
                    //Write Off (Breakage).
                    if (auditfeeDto.Ussmallbalance != 0)
                    {
                        // The US section mirrors the Canadian small-balance, refund and interest
                        // blocks with "USD" as the currency. It has no non-negotiable block and no
                        // penalty block.
                        feecode = "FEE_TYPE_SMALL_BWO";
                        amt = auditfeeDto.Ussmallbalance;
                        currency = "USD";
                        AccountingEntryDto aeUsSmall = createAccountingEntryDto(feecode, amt, currency, false, auditDto.Rin, accountingTransactionDto);

                        _accountingEntryDao.insertAccountingEntryDto(aeUsSmall);
                        accountingEntryDtoList.Add(aeUsSmall);

                        AccountingEntryAliasDto aeUsSmallAlias = createAccountingEntryAlias(auditDto.Rin, aeUsSmall);

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(aeUsSmallAlias);
                        accountingEntryAliasDtoList.Add(aeUsSmallAlias);
                    }


                    //Refund for Offset or Refund Waiting (FEE ACC 8420).
                    if (auditfeeDto.Usrefund != 0)
                    {
                        // US refund; the same item threshold of an absolute 5 applies as for the
                        // Canadian refund.
                        feecode = "FEE_TYPE_REFUND_CLEARING";
                        amt = auditfeeDto.Usrefund;
                        currency = "USD";
                        AccountingEntryDto aeUsRefund = createAccountingEntryDto(feecode, amt, currency, false, auditDto.Rin, accountingTransactionDto);

                        _accountingEntryDao.insertAccountingEntryDto(aeUsRefund);
                        accountingEntryDtoList.Add(aeUsRefund);

                        AccountingEntryAliasDto aeUsRefundAlias = createAccountingEntryAlias(auditDto.Rin, aeUsRefund);

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(aeUsRefundAlias);
                        accountingEntryAliasDtoList.Add(aeUsRefundAlias);

                        //Push to <5 RMS ITEMs
                        if (Math.Abs(amt) <= 5)
                        {
                            // Uses the same "ADM", "MSC" item arguments as the Canadian refund
                            // item.
                            AccountingEntryItemDto aeiUsRefund = createAccountingEntryItem(aeUsRefund, "ADM", "MSC");

                            _accountingEntryItemDao.insertAccountingEntryItemDto(aeiUsRefund);
                            accountingEntryItemDtoList.Add(aeiUsRefund);
                        }
                    }

                    //Write Interest.
                    if (auditfeeDto.Usinterest != 0)
                    {
                        // US interest; this is the last fee entry added before the clearing
                        // entries are computed.
                        feecode = "FEE_TYPE_INTEREST_REVENUE";
                        amt = auditfeeDto.Usinterest;
                        currency = "USD";
                        AccountingEntryDto aeUsInterest = createAccountingEntryDto(feecode, amt, currency, false, auditDto.Rin, accountingTransactionDto);

                        _accountingEntryDao.insertAccountingEntryDto(aeUsInterest);
                        accountingEntryDtoList.Add(aeUsInterest);

                        AccountingEntryAliasDto aeUsInterestAlias = createAccountingEntryAlias(auditDto.Rin, aeUsInterest);

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(aeUsInterestAlias);
                        accountingEntryAliasDtoList.Add(aeUsInterestAlias);
                    }

                    //Write out Cad and Us clearing
                    decimal cadTotal = accountingEntryDtoList.Where(a => a.CurrencyUomIdentifier == "CAD" && a.DebitFlag.Equals("N")).Sum(a => a.TransactionAmt) - accountingEntryDtoList.Where(a => a.CurrencyUomIdentifier == "CAD" && a.DebitFlag.Equals("Y")).Sum(a => a.TransactionAmt);
                    // cadTotal is CAD credits minus CAD debits over every entry so far, including
                    // the netted Canadian entry. For example, credits of 30 and debits of 50 give
                    // -20, so the clearing entry below is created with an amount of 20.
                    if (cadTotal != 0)
                    {
                        // The clearing amount is the negated net, and irpCharges is false. When
                        // the CAD entries already balance, no clearing entry, alias or item is
                        // written.
                        AccountingEntryDto aeCdnClearing = createAccountingEntryDto("FEE_TYPE_CLEARING", -cadTotal, "CAD", false, auditDto.Rin, accountingTransactionDto);

                        _accountingEntryDao.insertAccountingEntryDto(aeCdnClearing);
                        accountingEntryDtoList.Add(aeCdnClearing);

                        AccountingEntryAliasDto aeCdnClearingAlias = createAccountingEntryAlias(auditDto.Rin, aeCdnClearing);

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(aeCdnClearingAlias);
                        accountingEntryAliasDtoList.Add(aeCdnClearingAlias);

                        // Every clearing entry that is written also gets an item row with "AUD",
                        // "IRP", unlike the fee entries, which get items only for small refunds.
                        AccountingEntryItemDto aeiCdnClearing = createAccountingEntryItem(aeCdnClearing, "AUD", "IRP");

                        _accountingEntryItemDao.insertAccountingEntryItemDto(aeiCdnClearing);
                        accountingEntryItemDtoList.Add(aeiCdnClearing);

                    }

                    // Computed the same way as cadTotal but over USD entries. The Canadian
                    // clearing entry is already in the list here, but the currency filter keeps it
                    // out of this sum.
                    decimal usTotal = accountingEntryDtoList.Where(a => a.CurrencyUomIdentifier == "USD" && a.DebitFlag.Equals("N")).Sum(a => a.TransactionAmt) - accountingEntryDtoList.Where(a => a.CurrencyUomIdentifier == "USD" && a.DebitFlag.Equals("Y")).Sum(a => a.TransactionAmt);

                    if (usTotal != 0)
                    {
                        // Mirrors the CAD clearing step, including its alias and its "AUD", "IRP"
                        // item.
                        AccountingEntryDto aeUsClearing = createAccountingEntryDto("FEE_TYPE_CLEARING", -usTotal, "USD", false, auditDto.Rin, accountingTransactionDto);

                        _accountingEntryDao.insertAccountingEntryDto(aeUsClearing);
                        accountingEntryDtoList.Add(aeUsClearing);

                        AccountingEntryAliasDto aeUsClearingAlias = createAccountingEntryAlias(auditDto.Rin, aeUsClearing);

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(aeUsClearingAlias);
                        accountingEntryAliasDtoList.Add(aeUsClearingAlias);

                        AccountingEntryItemDto aeiUsClearing = createAccountingEntryItem(aeUsClearing, "AUD", "IRP");

                        _accountingEntryItemDao.insertAccountingEntryItemDto(aeiUsClearing);
                        accountingEntryItemDtoList.Add(aeiUsClearing);
                    }

                }

                // These totals include the clearing entries, so they show whether the clearing
                // step left each currency balanced.
                decimal totCredCdn = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("N") && a.CurrencyUomIdentifier.Equals("CAD")).Sum(a => a.TransactionAmt);
                decimal totDebCad = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("Y") && a.CurrencyUomIdentifier.Equals("CAD")).Sum(a => a.TransactionAmt);
                decimal totCredUsd = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("N") && a.CurrencyUomIdentifier.Equals("USD")).Sum(a => a.TransactionAmt);
                decimal totDebUsd = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("Y") && a.CurrencyUomIdentifier.Equals("USD")).Sum(a => a.TransactionAmt);

                //Print out statements for debit and credit.
                string cadDebCheck = totCredCdn == totDebCad ? "Yes" : "No";
                // The check is "Yes" only when credits equal debits exactly for that currency.
                string usdDebCheck = totCredUsd == totDebUsd ? "Yes" : "No";

                // The line holds CAD credits, CAD debits and the CAD check, then the same three
                // values for USD. The field arguments are 14, 4, 14, 4, 9 and 3 per currency; the
                // empty leftPad calls act as separators and the check text is centred.
                string recordLine = StringUtil.leftPad(totCredCdn.ToString(), 14) + StringUtil.leftPad("", 4) +
                        StringUtil.leftPad(totDebCad.ToString(), 14) + StringUtil.leftPad("", 4) +
                        StringUtil.center(cadDebCheck.ToString(), 9) + StringUtil.leftPad("", 3) +
                        StringUtil.leftPad(totCredUsd.ToString(), 14) + StringUtil.leftPad("", 4) +
                        StringUtil.leftPad(totDebUsd.ToString(), 14) + StringUtil.leftPad("", 4) +
                        StringUtil.center(usdDebCheck.ToString(), 9) + StringUtil.leftPad("", 3);

                // Each call appends one line to the shared Info text of the batch response, and
                // the newline keeps the record from one audit separate from the next.
                rmsResponseDto.RmsBatchResponse.Info.Append(recordLine);
                rmsResponseDto.RmsBatchResponse.Info.AppendLine();

                // Add to triplet for Debit CAD and Debit USD
                triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitCad += totDebCad;
                // Both the CAD and the USD debit totals are added to the last element of
                // triplet4CreditDebit, and credit totals are not added. An empty list makes the
                // index -1, and the resulting exception is handled by the catch below.
                triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitUsd += totDebUsd;

                //Update Accounting Transactions Control and Detail Tables
                List<AccountingTransactionDto> accountingTransactionDtoList = new List<AccountingTransactionDto>();
                // The single transaction and its alias are wrapped in one-element lists because
                // insertUpdateAccountingControlTable takes lists for every argument.
                accountingTransactionDtoList.Add(accountingTransactionDto);

                List<AccountingTransactionAliasDto> accountingTransactionAliasDtoList = new List<AccountingTransactionAliasDto>();
                accountingTransactionAliasDtoList.Add(accountingTransactionAliasDto);

                // Runs after all entry, alias and item inserts above, and receives the full lists,
                // including the clearing rows.
                insertUpdateAccountingControlTable(accountingTransactionDtoList, accountingTransactionAliasDtoList, accountingEntryDtoList, accountingEntryAliasDtoList, accountingEntryItemDtoList);

                // The returned count is the number of entry, alias and item rows collected in this
                // call, plus a fixed 7.
                ret = accountingEntryDtoList.Count + accountingEntryAliasDtoList.Count + accountingEntryItemDtoList.Count + 7;
            }
            catch (Exception e)
            {
                // Any exception inside the try block, from the DAOs, the helpers or the triplet
                // index, ends up here. It sets error code 1 and the message on the response, logs
                // the exception, and leaves ret at 0.
                rmsResponseDto.ErrorCode = 1;
                rmsResponseDto.ErrorMsg = e.Message;
                logger.fatal("Exception in RMSServiceImpl.insertAccountingEntryDetailsForReopenedAuditRecord():" + e);
            }

            logger.debug("Exiting RMSServiceImpl.insertAccountingEntryDetailsForReopenedAuditRecord()");

            // Callers should check rmsResponseDto.ErrorCode rather than rely on a zero return,
            // since ret is 0 on any caught failure.
            return ret;
        }

    }
}
