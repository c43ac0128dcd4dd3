/*
 * Builds and stores the accounting entries, entry aliases and entry items for a re-closed audit,
 * then records them through the accounting control table and appends a balance line to the batch
 * response. The main method first posts one net CAD and one net USD entry from the audit's
 * jurisdiction rows. It then posts one entry per nonzero fee amount on the audit fee record, then
 * a clearing entry per currency that offsets any remaining gap between credits and debits. Helper
 * methods turn a signed fee amount into an entry with a debit flag, an absolute amount and an
 * account code, and build the matching alias and item rows. Every entry is inserted before its
 * alias or item is built, because those read the entry's Id.
 */
using System;
using System.Collections.Generic;
using RMSAgent.Standard.Dao;
using RMSAgent.Standard.Dto;
using RMSAgent.Standard.RMSOutBound;
using RMSAgent.Standard.RMSOutBound.Service;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Rms;
using Utility.Standard.Util;
using System.Linq;
using static Utility.Standard.Util.Constants;

namespace RMSAgent.Standard.Service.Impl
{
    public partial class RMSServiceImpl : RMSService
    {
        /// <summary>
        /// Returns a count of rows produced (entries, aliases and items, plus a fixed 7), or 0 when
        /// any step inside the try block throws; failures are reported through rmsResponseDto
        /// rather than rethrown. The three lists gather every row inserted, so the CAD/USD sums,
        /// the response line and insertUpdateAccountingControlTable all work on the same set. The
        /// last element of triplet4CreditDebit is updated, so the caller must have added one before
        /// calling.
        /// </summary>
        private int insertAccountingEntryDetailsForReClosedAuditRecord(AccountingTransactionDto accountingTransactionDto, AccountingTransactionAliasDto accountingTransactionAliasDto, McsIrAuditfeesDto auditfeeDto, McsIrAuditsDto auditDto, RMSResponseDto rmsResponseDto)
        {
            int accountingTransactionListSize = 0;

            /* Start create balancing account and equalizing account */
            List<AccountingEntryDto> accountingEntryDtos = new List<AccountingEntryDto>();
            List<AccountingEntryItemDto> accountingEntryItemDtos = new List<AccountingEntryItemDto>();
            List<AccountingEntryAliasDto> accountingEntryAliasDtos = new List<AccountingEntryAliasDto>();

            // This lookup runs before the try block, so an exception thrown here is not handled by
            // this method's catch and reaches the caller.
            List<McsIrAuditjurisdictionsDto> auditjurisdictions = _irpRMSActivityService.getMcsIrAuditJurisdictionDto(auditfeeDto.Auditid);

            // Without jurisdiction rows no 0120 or 0121 entry is made, and only the fee entries
            // and clearing entries below are posted.
            try
            {
                // create balancing and equalizing accounts while non IRP fee case happened
                if (auditjurisdictions.Count > 0)
                {
                    // Elreria is left out of the CA sums and handled separately below using
                    // Netfeedue rather than Nettotaldue. Positive and negative rows are summed
                    // apart so that only the net moves to account 0120. For example, receivables
                    // of 300 and credits of 120 net to a credit of 180.
                    decimal totalCAAmount = auditjurisdictions.Where(a => !a.Jurisdictioncode.Equals("ON") && AppUtil.getCountryCode(a.Jurisdictioncode).Equals("CA") && a.Nettotaldue > 0).ToList().Sum(a => a.Nettotaldue);
                    // Credits are summed as negative values and turned positive with Math.Abs, so
                    // both totals are non-negative and can be compared directly. A row with
                    // Nettotaldue of exactly zero falls into neither sum.
                    decimal totalCRAmount = Math.Abs(auditjurisdictions.Where(a => !a.Jurisdictioncode.Equals("ON") && AppUtil.getCountryCode(a.Jurisdictioncode).Equals("CA") && a.Nettotaldue < 0).ToList().Sum(a => a.Nettotaldue));

                    decimal cadHSTRefund = auditjurisdictions.Where(a => a.Jurisdictioncode.Equals("ON")).Sum(a => a.Netfeedue);
                    // A zero Elreria amount takes the else branch, which adds 0, so the result
                    // does not change.
                    if (cadHSTRefund > 0)
                    {
                        totalCAAmount = totalCAAmount + cadHSTRefund;
                    }
                    else
                    {
                        // For example, an ON Netfeedue of -40 raises credits from 120 to 160; with
                        // receivables of 300 the CAD entry below is 140 with DebitFlag N.
                        totalCRAmount = totalCRAmount + Math.Abs(cadHSTRefund);
                    }

                    // This is the absolute difference of the two totals. When they are equal it is
                    // 0 and no CAD entry is written; DebitFlag then records the direction: N when
                    // receivables exceed credits, Y otherwise.
                    decimal netCAPayable = totalCAAmount > totalCRAmount ? totalCAAmount - totalCRAmount : totalCRAmount - totalCAAmount;

                    if (netCAPayable > 0)
                    {
                        AccountingEntryDto accountingEntryTmpDto = new AccountingEntryDto();
                        // Account and currency are fixed here rather than taken from
                        // getAccountCodeForAudit. The amount is always positive, and the sign is
                        // carried only by DebitFlag.
                        accountingEntryTmpDto.AccountIdentifier = "0120";
                        accountingEntryTmpDto.AccountingTransactionId = accountingTransactionDto.Id;
                        accountingEntryTmpDto.CurrencyUomIdentifier = "CAD";
                        accountingEntryTmpDto.DebitFlag = totalCAAmount > totalCRAmount ? "N" : "Y";
                        accountingEntryTmpDto.TransactionAmt = netCAPayable;

                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryTmpDto);

                        accountingEntryDtos.Add(accountingEntryTmpDto);

                        AccountingEntryAliasDto accountingEntryAliasDto = new AccountingEntryAliasDto();
                        // The alias links this entry to the IRP account with type CI, unlike fee
                        // entries, whose aliases carry the Rin with type F via
                        // createAccountingEntryAlias. It is built after the insert because it
                        // reads the entry's Id.
                        accountingEntryAliasDto.AccountingEntryId = accountingEntryTmpDto.Id;
                        accountingEntryAliasDto.AliasTypeIdentifier = "CI";
                        accountingEntryAliasDto.AlternateIdentifier = auditDto.Irpaccount.ToString();

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);

                        accountingEntryAliasDtos.Add(accountingEntryAliasDto);

                    }

                    // USD rows are chosen by country code alone, with no jurisdiction excluded.
                    // They are netted the same way as CAD to give at most one entry on account
                    // 0121.
                    decimal totalUSAmount = auditjurisdictions.Where(a => AppUtil.getCountryCode(a.Jurisdictioncode).Equals("US") && a.Nettotaldue > 0).ToList().Sum(a => a.Nettotaldue);
                    decimal totalUSCRAmount = Math.Abs(auditjurisdictions.Where(a => AppUtil.getCountryCode(a.Jurisdictioncode).Equals("US") && a.Nettotaldue < 0).ToList().Sum(a => a.Nettotaldue));

                    decimal netUSPayable = totalUSAmount > totalUSCRAmount ? totalUSAmount - totalUSCRAmount : totalUSCRAmount - totalUSAmount;

                    if (netUSPayable > 0)
                    {
                        AccountingEntryDto accountingEntryTmpDto = new AccountingEntryDto();
                        accountingEntryTmpDto.AccountIdentifier = "0121";
                        accountingEntryTmpDto.AccountingTransactionId = accountingTransactionDto.Id;
                        accountingEntryTmpDto.CurrencyUomIdentifier = "USD";
                        accountingEntryTmpDto.DebitFlag = totalUSAmount > totalUSCRAmount ? "N" : "Y";
                        accountingEntryTmpDto.TransactionAmt = netUSPayable;

                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryTmpDto);

                        accountingEntryDtos.Add(accountingEntryTmpDto);

                        AccountingEntryAliasDto accountingEntryAliasDto = new AccountingEntryAliasDto();
                        accountingEntryAliasDto.AccountingEntryId = accountingEntryTmpDto.Id;
                        accountingEntryAliasDto.AliasTypeIdentifier = "CI";
                        accountingEntryAliasDto.AlternateIdentifier = auditDto.Irpaccount.ToString();

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);

                        accountingEntryAliasDtos.Add(accountingEntryAliasDto);
                    }
                }
                /* End create balancing account and equalizing account */

                /* Start create other non IRP account transaction */
                string feeType = "";
                decimal amount = 0;
                string currencyType = "";
                // isNsf is set to true only in the non-negotiable block. The later blocks pass
                // false directly, so the value left over from that block does not carry into them.
                bool isNsf = false;
                // The clearing entries are also inside this block. With a null auditfeeDto, any
                // gap left by the 0120/0121 entries is not offset, and the report line shows No
                // for that currency.
                if (auditfeeDto != null)
                {
                    if (auditfeeDto.Cdnncc != 0)
                    {
                        feeType = "FEE_TYPE_NON_NEGOTIABLE";
                        amount = auditfeeDto.Cdnncc;
                        currencyType = "CAD";
                        isNsf = true;
                        // With isNsf true and CAD, getAccountCodeForAudit gives 0052.
                        // createAccountingEntryDto treats this fee type as revenue, so a positive
                        // Cdnncc becomes a credit and a negative one a debit.
                        AccountingEntryDto accountingEntryDto = createAccountingEntryDto(feeType, amount, currencyType, isNsf, auditDto.Rin, accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);

                        accountingEntryDtos.Add(accountingEntryDto);

                        AccountingEntryAliasDto accountingEntryAliasDto = createAccountingEntryAlias(auditDto.Rin, accountingEntryDto);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);

                        accountingEntryAliasDtos.Add(accountingEntryAliasDto);
                    }
                    if (auditfeeDto.Cdnsmallbalance != 0)
                    {
                        feeType = "FEE_TYPE_SMALL_BWO";
                        amount = auditfeeDto.Cdnsmallbalance;
                        currencyType = "CAD";

                        // Small balance write-offs are non-revenue in createAccountingEntryDto. A
                        // positive balance becomes a debit on account 0118 and a negative one a
                        // credit.
                        AccountingEntryDto accountingEntryDto = createAccountingEntryDto(feeType, amount, currencyType, false, auditDto.Rin, accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);

                        accountingEntryDtos.Add(accountingEntryDto);

                        AccountingEntryAliasDto accountingEntryAliasDto = createAccountingEntryAlias(auditDto.Rin, accountingEntryDto);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);

                        accountingEntryAliasDtos.Add(accountingEntryAliasDto);
                    }
                    if (auditfeeDto.Cdnrefund != 0)
                    {
                        feeType = "FEE_TYPE_REFUND_CLEARING";
                        amount = auditfeeDto.Cdnrefund;
                        currencyType = "CAD";
                        // The account is chosen by magnitude: above 5.99 it is 0006, otherwise
                        // 0187. For example, a Cdnrefund of -12 is non-revenue and negative, so it
                        // becomes a credit of 12 on 0006.
                        AccountingEntryDto accountingEntryDto = createAccountingEntryDto(feeType, amount, currencyType, false, auditDto.Rin, accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);

                        accountingEntryDtos.Add(accountingEntryDto);

                        AccountingEntryAliasDto accountingEntryAliasDto = createAccountingEntryAlias(auditDto.Rin, accountingEntryDto);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);

                        accountingEntryAliasDtos.Add(accountingEntryAliasDto);

                        // An ADM/MSC item is added only for magnitudes up to 5. An amount of 5.50
                        // therefore lands on account 0187 but gets no item, while 4.00 gets both.
                        if (Math.Abs(amount) <= 5)
                        {
                            AccountingEntryItemDto accountingEntryItemDto = createAccountingEntryItem(accountingEntryDto, "ADM", "MSC");
                            _accountingEntryItemDao.insertAccountingEntryItemDto(accountingEntryItemDto);

                            accountingEntryItemDtos.Add(accountingEntryItemDto);
                        }
                    }
                    if (auditfeeDto.Cdninterest != 0)
                    {
                        feeType = "FEE_TYPE_INTEREST_REVENUE";
                        amount = auditfeeDto.Cdninterest;
                        currencyType = "CAD";
                        // Interest is revenue, so a positive amount credits 0116 and a negative
                        // one debits it; penalty below works the same way on 0117.
                        AccountingEntryDto accountingEntryDto = createAccountingEntryDto(feeType, amount, currencyType, false, auditDto.Rin, accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);

                        accountingEntryDtos.Add(accountingEntryDto);

                        AccountingEntryAliasDto accountingEntryAliasDto = createAccountingEntryAlias(auditDto.Rin, accountingEntryDto);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);

                        accountingEntryAliasDtos.Add(accountingEntryAliasDto);
                    }
                    if (auditfeeDto.Cdnpenalty != 0)
                    {
                        feeType = "FEE_TYPE_PENALTY_REVENUE"; ;
                        amount = auditfeeDto.Cdnpenalty;
                        currencyType = "CAD";
                        AccountingEntryDto accountingEntryDto = createAccountingEntryDto(feeType, amount, currencyType, false, auditDto.Rin, accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);

                        accountingEntryDtos.Add(accountingEntryDto);

                        AccountingEntryAliasDto accountingEntryAliasDto = createAccountingEntryAlias(auditDto.Rin, accountingEntryDto);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);

                        accountingEntryAliasDtos.Add(accountingEntryAliasDto);
                    }

                    if (auditfeeDto.Ussmallbalance != 0)
                    {
                        // The US fields follow the same rules as the CAD ones, with USD as the
                        // currency. No US non-negotiable or penalty amount is posted here.
                        feeType = "FEE_TYPE_SMALL_BWO";
                        amount = auditfeeDto.Ussmallbalance;
                        currencyType = "USD";

                        AccountingEntryDto accountingEntryDto = createAccountingEntryDto(feeType, amount, currencyType, false, auditDto.Rin, accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);

                        accountingEntryDtos.Add(accountingEntryDto);

                        AccountingEntryAliasDto accountingEntryAliasDto = createAccountingEntryAlias(auditDto.Rin, accountingEntryDto);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);

                        accountingEntryAliasDtos.Add(accountingEntryAliasDto);
                    }
                    if (auditfeeDto.Usrefund != 0)
                    {
                        feeType = "FEE_TYPE_REFUND_CLEARING";
                        amount = auditfeeDto.Usrefund;
                        currencyType = "USD";
                        AccountingEntryDto accountingEntryDto = createAccountingEntryDto(feeType, amount, currencyType, false, auditDto.Rin, accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);

                        accountingEntryDtos.Add(accountingEntryDto);

                        AccountingEntryAliasDto accountingEntryAliasDto = createAccountingEntryAlias(auditDto.Rin, accountingEntryDto);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);

                        accountingEntryAliasDtos.Add(accountingEntryAliasDto);

                        if (Math.Abs(amount) <= 5)
                        {
                            AccountingEntryItemDto accountingEntryItemDto = createAccountingEntryItem(accountingEntryDto, "ADM", "MSC");
                            _accountingEntryItemDao.insertAccountingEntryItemDto(accountingEntryItemDto);

                            accountingEntryItemDtos.Add(accountingEntryItemDto);
                        }
                    }
                    if (auditfeeDto.Usinterest != 0)
                    {
                        feeType = "FEE_TYPE_INTEREST_REVENUE";
                        amount = auditfeeDto.Usinterest;
                        currencyType = "USD";
                        AccountingEntryDto accountingEntryDto = createAccountingEntryDto(feeType, amount, currencyType, false, auditDto.Rin, accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);

                        accountingEntryDtos.Add(accountingEntryDto);

                        AccountingEntryAliasDto accountingEntryAliasDto = createAccountingEntryAlias(auditDto.Rin, accountingEntryDto);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);

                        accountingEntryAliasDtos.Add(accountingEntryAliasDto);
                    }

                    // These CAD totals cover the 0120 entry and the CAD fee entries made so far.
                    // The USD clearing entry is added later, and being USD it would not enter this
                    // sum anyway.
                    decimal caCrRunningBalance2 = accountingEntryDtos.Where(a => a.CurrencyUomIdentifier == "CAD" && a.DebitFlag.Equals("N")).Sum(a => a.TransactionAmt);
                    decimal caDrRunningBalance2 = accountingEntryDtos.Where(a => a.CurrencyUomIdentifier == "CAD" && a.DebitFlag.Equals("Y")).Sum(a => a.TransactionAmt);

                    decimal cadDiffAmount2 = caCrRunningBalance2 - caDrRunningBalance2;

                    if (cadDiffAmount2 != 0)
                    {
                        // The clearing amount is the negated gap, and FEE_TYPE_CLEARING counts as
                        // revenue in createAccountingEntryDto, so the entry lands on the short
                        // side. For example, credits of 500 and debits of 450 give a gap of 50 and
                        // an amount of -50. That becomes a debit of 50 on 0187 and brings both
                        // sides to 500.
                        AccountingEntryDto accountingEntryDto = createAccountingEntryDto("FEE_TYPE_CLEARING", -cadDiffAmount2, currency: "CAD", false, rin: auditDto.Rin, accountingTransactionDto);

                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);

                        accountingEntryDtos.Add(accountingEntryDto);

                        AccountingEntryAliasDto accountingEntryAliasDto = createAccountingEntryAlias(auditDto.Rin, accountingEntryDto);

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);

                        accountingEntryAliasDtos.Add(accountingEntryAliasDto);

                        // Each clearing entry also gets one AUD/IRP item, whatever its size.
                        AccountingEntryItemDto accountingEntryItemDto = createAccountingEntryItem(accountingEntryDto, "AUD", "IRP");
                        _accountingEntryItemDao.insertAccountingEntryItemDto(accountingEntryItemDto);

                        accountingEntryItemDtos.Add(accountingEntryItemDto);
                    }
                    decimal usCrRunningBalance = accountingEntryDtos.Where(a => a.CurrencyUomIdentifier == "USD" && a.DebitFlag.Equals("N")).Sum(a => a.TransactionAmt);
                    decimal usDrRunningBalance = accountingEntryDtos.Where(a => a.CurrencyUomIdentifier == "USD" && a.DebitFlag.Equals("Y")).Sum(a => a.TransactionAmt);

                    decimal usdDiffAmount = usCrRunningBalance - usDrRunningBalance;

                    if (usdDiffAmount != 0)
                    {
                        // This works the same as the CAD clearing step, over USD entries only,
                        // with the same sign rule.
                        AccountingEntryDto accountingEntryDto = createAccountingEntryDto("FEE_TYPE_CLEARING", -usdDiffAmount, currency: "USD", false, rin: auditDto.Rin, accountingTransactionDto);

                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);

                        accountingEntryDtos.Add(accountingEntryDto);

                        AccountingEntryAliasDto accountingEntryAliasDto = createAccountingEntryAlias(auditDto.Rin, accountingEntryDto);

                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasDto);

                        accountingEntryAliasDtos.Add(accountingEntryAliasDto);

                        AccountingEntryItemDto accountingEntryItemDto = createAccountingEntryItem(accountingEntryDto, "AUD", "IRP");
                        _accountingEntryItemDao.insertAccountingEntryItemDto(accountingEntryItemDto);

                        accountingEntryItemDtos.Add(accountingEntryItemDto);
                    }
                }
                /* End create other non IRP account transaction */

                decimal caCrRunningBalance = accountingEntryDtos.Where(a => a.DebitFlag.Equals("N") && a.CurrencyUomIdentifier.Equals("CAD")).Sum(a => a.TransactionAmt);
                decimal caDrRunningBalance = accountingEntryDtos.Where(a => a.DebitFlag.Equals("Y") && a.CurrencyUomIdentifier.Equals("CAD")).Sum(a => a.TransactionAmt);

                decimal usCrRunningBalance2 = accountingEntryDtos.Where(a => a.DebitFlag.Equals("N") && a.CurrencyUomIdentifier.Equals("USD")).Sum(a => a.TransactionAmt);
                decimal usDrRunningBalance2 = accountingEntryDtos.Where(a => a.DebitFlag.Equals("Y") && a.CurrencyUomIdentifier.Equals("USD")).Sum(a => a.TransactionAmt);

                string isEqualCADBalance = caCrRunningBalance == caDrRunningBalance ? "Yes" : "No";
                string isEqualUSDBalance = usCrRunningBalance2 == usDrRunningBalance2 ? "Yes" : "No";

                // The line is built from fixed-width columns: CAD credit, then CAD debit, each
                // passed to leftPad with width 14 and followed by a 4-space gap. Next comes the
                // CAD Yes/No centred in 9 plus 3 spaces, then the same three columns for USD.
                // Amounts are formatted with decimal.ToString, which follows the current culture.
                string sqlMessage = StringUtil.leftPad(caCrRunningBalance.ToString(), 14) + StringUtil.leftPad("", 4)
                    + StringUtil.leftPad(caDrRunningBalance.ToString(), 14) + StringUtil.leftPad("", 4)
                    + StringUtil.center(isEqualCADBalance.ToString(), 9) + StringUtil.leftPad("", 3)
                    + StringUtil.leftPad(usCrRunningBalance2.ToString(), 14) + StringUtil.leftPad("", 4)
                    + StringUtil.leftPad(usDrRunningBalance2.ToString(), 14) + StringUtil.leftPad("", 4)
                    + StringUtil.center(isEqualUSDBalance.ToString(), 9) + StringUtil.leftPad("", 3);

                rmsResponseDto.RmsBatchResponse.Info.Append(sqlMessage);
                rmsResponseDto.RmsBatchResponse.Info.AppendLine();
                // Only the debit totals are added to the shared running totals; credits are not
                // accumulated here.
                triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitCad += caDrRunningBalance;
                triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitUsd += usDrRunningBalance2;

                List<AccountingTransactionDto> tmpAccountingTransactions = new List<AccountingTransactionDto>();
                tmpAccountingTransactions.Add(accountingTransactionDto);

                List<AccountingTransactionAliasDto> tmpAccountingTransactionAliasDtos = new List<AccountingTransactionAliasDto>();
                tmpAccountingTransactionAliasDtos.Add(accountingTransactionAliasDto);

                // The single transaction and its alias are wrapped in one-element lists to match
                // the list parameters of insertUpdateAccountingControlTable.
                insertUpdateAccountingControlTable(tmpAccountingTransactions, tmpAccountingTransactionAliasDtos, accountingEntryDtos, accountingEntryAliasDtos, accountingEntryItemDtos);

                // This counts every row gathered in the three lists and adds 7. It is reached only
                // if nothing above threw, so an exception leaves the result at 0.
                accountingTransactionListSize = accountingEntryDtos.Count + accountingEntryAliasDtos.Count + accountingEntryItemDtos.Count + 7;
            }
            catch (Exception ex)
            {
                // ErrorCode 1 and the exception message go back to the caller, and the method
                // returns 0. Rows inserted earlier in this method are not removed here.
                rmsResponseDto.ErrorCode = 1;
                rmsResponseDto.ErrorMsg = ex.Message;
                logger.fatal("Exception in RMSServiceImpl.insertAccountingEntryDetailsForReClosedAuditRecord():" + ex);
            }

            return accountingTransactionListSize;
        }


        /// <summary>
        /// Returns null for a zero amount; every caller in this method tests for a nonzero amount
        /// first. Otherwise the debit flag comes from the sign and from whether the fee type counts
        /// as revenue. The amount is stored as its absolute value, and the account code is chosen
        /// from the signed amount. For example, FEE_TYPE_SMALL_BWO with -3 gives DebitFlag N and
        /// TransactionAmt 3 on account 0118.
        /// </summary>
        private AccountingEntryDto createAccountingEntryDto(string feeType, decimal amount, string currency, bool isNsf, string rin, AccountingTransactionDto accountingTransaction)
        {
            AccountingEntryDto accountingEntryDto = new AccountingEntryDto();

            bool isRevenue = true;

            // Debit flag is set to false for all types except the ones marked non-revenue
            if (isNsf || feeType == "FEE_TYPE_SMALL_BWO" || feeType == "FEE_TYPE_REFUND_CLEARING")
            {
                isRevenue = false;
            }

            // This override runs after the non-revenue test, so a non-negotiable fee stays revenue
            // even though isNsf is true for it.
            if (feeType == "FEE_TYPE_NON_NEGOTIABLE")
            {
                isRevenue = true;
            }

            if (amount == 0)
            {
                return null;
            }


            // Positive revenue is a credit (N) and positive non-revenue a debit (Y); a negative
            // amount swaps the two. For example, interest of -8 gives Y, and a refund of -8 gives
            // N.
            if (amount > 0)
            {
                if (isRevenue)
                {
                    accountingEntryDto.DebitFlag = "N";
                }
                else
                {
                    accountingEntryDto.DebitFlag = "Y";
                }
            }
            else
            {
                if (isRevenue)
                {
                    accountingEntryDto.DebitFlag = "Y";
                }
                else
                {
                    accountingEntryDto.DebitFlag = "N";
                }
            }
            accountingEntryDto.TransactionAmt = Math.Abs(amount);
            accountingEntryDto.AccountingTransactionId = accountingTransaction.Id;

            // Currencies other than CAD and USD are not assigned to CurrencyUomIdentifier here.
            if (currency == "CAD")
            {
                accountingEntryDto.CurrencyUomIdentifier = "CAD";
            }
            else if (currency == "USD")
            {
                accountingEntryDto.CurrencyUomIdentifier = "USD";
            }

            // The signed amount is passed so that refund clearing can choose by magnitude and RST
            // payable by sign.
            accountingEntryDto.AccountIdentifier = getAccountCodeForAudit(feeType, amount, currency, isNsf);

            return accountingEntryDto;
        }

        /// <summary>
        /// Maps a fee type to an account code. Unmatched types fall back to 0000, as does a
        /// non-negotiable fee that is not both NSF and CAD. For IRP revenue and positive RST
        /// payable, any currency other than CAD gets 0121. For refund clearing, 5.99 gives 0187 and
        /// 6.00 gives 0006.
        /// </summary>
        private string getAccountCodeForAudit(string feeType, decimal amount, string currencyType, bool isNsf)
        {
            string accountIdentifier = "";
            switch (feeType)
            {
                case "FEE_TYPE_SMALL_BWO":
                    accountIdentifier = "0118";
                    break;
                case "FEE_TYPE_REFUND_CLEARING":
                    if (Math.Abs(amount) > 5.99M)
                    {
                        accountIdentifier = "0006";
                    }
                    else
                    {
                        accountIdentifier = "0187";
                    }
                    break;
                case "FEE_TYPE_IRP_REVENUE":
                    if (currencyType == "CAD")
                    {
                        accountIdentifier = "0120";
                    }
                    else
                    {
                        accountIdentifier = "0121";
                    }
                    break;
                case "FEE_TYPE_INTEREST_REVENUE":
                    accountIdentifier = "0116";
                    break;
                case "FEE_TYPE_PENALTY_REVENUE":
                    accountIdentifier = "0117";
                    break;
                case "FEE_TYPE_RST_PAYABLE":
                    if (amount < 0)
                    {
                        accountIdentifier = "0138";
                    }
                    else
                    {
                        if (currencyType == "CAD")
                        {
                            accountIdentifier = "0120";
                        }
                        else
                        {
                            accountIdentifier = "0121";
                        }
                    }
                    break;
                case "FEE_TYPE_CLEARING":
                    accountIdentifier = "0187";
                    break;
                case "FEE_TYPE_NON_NEGOTIABLE":
                    if (isNsf && currencyType == "CAD")
                    accountIdentifier = "0052";
                    else
                    {
                        accountIdentifier = "0000";
                    }
                    break;
                default:
                    accountIdentifier = "0000";
                    break;
            }

            return accountIdentifier;
        }

        /// <summary>
        /// Returns null when given a null entry. Otherwise it builds a type F alias carrying the
        /// Rin, reading the entry's Id, so the entry should already be inserted.
        /// </summary>
        private AccountingEntryAliasDto createAccountingEntryAlias(string rin, AccountingEntryDto accountingEntry)
        {
            if (accountingEntry == null)
            {
                return null;
            }
            AccountingEntryAliasDto accountingEntryAlias = new AccountingEntryAliasDto();
            accountingEntryAlias.AccountingEntryId = accountingEntry.Id;
            accountingEntryAlias.AliasTypeIdentifier = "F";
            accountingEntryAlias.AlternateIdentifier = rin;

            return accountingEntryAlias;
        }

        /// <summary>
        /// Maps six stored-credit codes to accounts, with any other value, including a different
        /// letter case, giving 0000, since string switch cases compare exactly.
        /// </summary>
        private string getAccountCodeForStoredCreditToRefund(string feeType)
        {
            string accountIdentifier = "";
            switch (feeType)
            {
                case "CIIPR":
                    accountIdentifier = "0181";
                    break;
                case "CIISC":
                    accountIdentifier = "0185";
                    break;
                case "UIIPR":
                    accountIdentifier = "0182";
                    break;
                case "UIISC":
                    accountIdentifier = "0186";
                    break;
                case "CIOPR":
                    accountIdentifier = "0184";
                    break;
                case "CIOSC":
                    accountIdentifier = "0183";
                    break;
                default:
                    accountIdentifier = "0000";
                    break;
            }
            return accountIdentifier;
        }


        /// <summary>
        /// Builds an item with a quantity of 1 that reads the entry's Id, so it is called only
        /// after the entry is inserted. A null entry would throw a NullReferenceException.
        /// </summary>
        private AccountingEntryItemDto createAccountingEntryItem(AccountingEntryDto accEntryDto, string majorCategoryIdentifier, string typeIdentifier)
        {
            AccountingEntryItemDto accEntryItemDto = new AccountingEntryItemDto();

            accEntryItemDto.AccountingEntryId = accEntryDto.Id;
            accEntryItemDto.MajorCategoryIdentifier = majorCategoryIdentifier;
            accEntryItemDto.StatisticsQty = 1;
            accEntryItemDto.TypeIdentifier = typeIdentifier;

            return accEntryItemDto;
        }
    }
}
