/*
 * Posts the accounting entries for one closed audit and returns how many records were produced.
 * First it builds one or two entries for each jurisdiction of the audit with a nonzero amount,
 * then entries for each nonzero fee, refund, interest, penalty and small-balance amount on the
 * audit fee record, and finally one clearing entry per currency to offset what has been posted so
 * far. Each entry, alias and item is inserted through its DAO as soon as it is built and is also
 * collected in one of three lists. Those lists then drive a per-currency balance line appended to
 * the response, the running totals in triplet4CreditDebit, and the final call to
 * insertUpdateAccountingControlTable. The clearing and balance sums read the entry list, so they
 * must stay after every other entry is added.
 */
using RMSAgent.Standard.Dao;
using RMSAgent.Standard.Dto;
using RMSAgent.Standard.RMSOutBound.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Rms;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace RMSAgent.Standard.Service.Impl
{
    public partial class RMSServiceImpl : RMSService
    {
        /// <summary>
        /// Builds and inserts the entries for one audit under the given accounting transaction,
        /// writes a balance summary into rmsResponseDto, and returns the count of entries, aliases
        /// and items plus 7. It returns 0 when anything inside the try throws.
        /// </summary>
        private int insertAccountingEntryDetailsForClosedAuditRecord(AccountingTransactionDto accountingTransactionDto,
            AccountingTransactionAliasDto accountingTransactionAliasDto, McsIrAuditfeesDto auditfeeDto, McsIrAuditsDto auditDto,
            RMSResponseDto rmsResponseDto)
        {
            logger.debug("Entering RMSServiceImpl.insertAccountingEntryDetailsForClosedAuditRecord()");
            // Assigned only as the last step of the try, so any exception leaves it at 0 and that
            // is what is returned.
            int totalAcctgEntryCreated = 0;
            
            // These three lists mirror everything inserted below; the clearing sums, the balance
            // line and the control-table call all read them.
            var accountingEntryDtoList = new List<AccountingEntryDto>();
            var accountingEntryItemDtoList = new List<AccountingEntryItemDto>();
            var accountingEntryAliasDtoList = new List<AccountingEntryAliasDto>();
            // Fetched before the try block, so a failure while loading the jurisdictions is not
            // caught here and reaches the caller instead of being recorded on rmsResponseDto.
            List<McsIrAuditjurisdictionsDto> jurisdictionsList =
                _irpRMSActivityService.getMcsIrAuditJurisdictionDto(auditfeeDto.Auditid);
            try
            {
                // Reused for every entry and alias built below; each branch assigns a fresh object
                // before using it.
                AccountingEntryDto ede;
                AccountingEntryAliasDto edae;
                foreach (McsIrAuditjurisdictionsDto jd in jurisdictionsList)
                {
                    // Ontario is handled apart from every other jurisdiction: its fee and tax
                    // amounts become two separate entries, while any other jurisdiction gets one
                    // entry for its net total.
                    if (jd.Jurisdictioncode.Equals("ON"))
                    {
                        // A zero amount produces no entry. A positive amount gets DebitFlag "N"
                        // and a negative one "Y", and the stored amount is always made positive;
                        // for example, -12.40 is stored as 12.40 with flag "Y".
                        if (jd.Netfeedue != 0)
                        {
                            ede = new AccountingEntryDto();
                            ede.AccountIdentifier = "0103";
                            ede.AccountingTransactionId = accountingTransactionDto.Id;
                            ede.CurrencyUomIdentifier = "CAD";
                            ede.DebitFlag = jd.Netfeedue > 0 ? "N" : "Y";
                            ede.TransactionAmt = Math.Abs(jd.Netfeedue);
                            _accountingEntryDao.insertAccountingEntryDto(ede);
                            accountingEntryDtoList.Add(ede);
                            
                            edae = new AccountingEntryAliasDto();
                            // ede.Id is read after the insert call, so the alias links to whatever
                            // Id the insert leaves on the entry.
                            edae.AccountingEntryId = ede.Id;
                            // The Ontario fee alias is keyed by type "F" and the jurisdiction
                            // record's Rin.
                            edae.AliasTypeIdentifier = "F";
                            edae.AlternateIdentifier = jd.Rin;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(edae);
                            accountingEntryAliasDtoList.Add(edae);
                        }

                        // The tax entry follows the same sign-to-flag rule as the fee entry above
                        // but gets no alias row.
                        if (jd.Nettaxdue != 0)
                        {
                            ede = new AccountingEntryDto();
                            ede.AccountIdentifier = "0137";
                            ede.AccountingTransactionId = accountingTransactionDto.Id;
                            ede.CurrencyUomIdentifier = "CAD";
                            ede.DebitFlag = jd.Nettaxdue > 0 ? "N" : "Y";
                            ede.TransactionAmt = Math.Abs(jd.Nettaxdue);
                            _accountingEntryDao.insertAccountingEntryDto(ede);
                            accountingEntryDtoList.Add(ede);
                        }
                    }
                    else
                    {
                        // For jurisdictions other than Ontario, only the net total is posted, and
                        // the account and currency come from the jurisdiction's country code.
                        if (jd.Nettotaldue != 0)
                        {
                            ede = new AccountingEntryDto();
                            // "CA" maps to account 0114 in CAD and "US" to 0115 in USD. Any other
                            // country code gets account 0000 and an empty currency, so that entry
                            // is left out of the CAD and USD sums further down.
                            if (AppUtil.getCountryCode(jd.Jurisdictioncode) == "CA")
                            {
                                ede.AccountIdentifier = "0114";
                                ede.CurrencyUomIdentifier = "CAD";
                            }
                            else if (AppUtil.getCountryCode(jd.Jurisdictioncode) == "US")
                            {
                                ede.AccountIdentifier = "0115";
                                ede.CurrencyUomIdentifier = "USD";
                            }
                            else
                            {
                                ede.AccountIdentifier = "0000";
                                ede.CurrencyUomIdentifier = "";
                            }
                            ede.AccountingTransactionId = accountingTransactionDto.Id;
                            ede.DebitFlag = jd.Nettotaldue > 0 ? "N" : "Y";
                            ede.TransactionAmt = Math.Abs(jd.Nettotaldue);
                            _accountingEntryDao.insertAccountingEntryDto(ede);
                            accountingEntryDtoList.Add(ede);

                            edae = new AccountingEntryAliasDto();
                            edae.AccountingEntryId = ede.Id;
                            // Aliases for these entries use type "J" with the jurisdiction code
                            // itself as the alternate identifier.
                            edae.AliasTypeIdentifier = "J";
                            edae.AlternateIdentifier = jd.Jurisdictioncode;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(edae);
                            accountingEntryAliasDtoList.Add(edae);
                        }
                    }
                }

                // These locals are overwritten before each createAccountingEntryDto call below, so
                // no value carries over from one fee branch to the next.
                AccountingEntryItemDto eie;
                string accountType = "";
                decimal transactionAmt = 0;
                string currencyUsdIdentifier = "";
                bool debitFlag = false;

                // Every fee, refund, revenue and clearing entry is inside this block, so with no
                // fee record the only entries are those from the jurisdiction loop.
                if (auditfeeDto != null)
                {
                    decimal cdnFeeTax = 0;
                    decimal usFeeTax = 0;

                    // Fee and tax are combined per currency, so a single IRP revenue entry carries
                    // both; for example, Cdnfee 100 plus Cdntax 13 gives one CAD revenue amount of
                    // 113.
                    cdnFeeTax = auditfeeDto.Cdnfee + auditfeeDto.Cdntax;
                    usFeeTax = auditfeeDto.Usfee + auditfeeDto.Ustax;

                    // Unlike the jurisdiction loop, the fee branches pass the amount to
                    // createAccountingEntryDto with its sign unchanged, together with an explicit
                    // debit flag. This non-negotiable branch is the only one that passes true.
                    if (auditfeeDto.Cdnncc != 0)
                    {
                        accountType = "FEE_TYPE_NON_NEGOTIABLE";
                        transactionAmt = auditfeeDto.Cdnncc;
                        currencyUsdIdentifier = "CAD";
                        debitFlag = true;

                        // Every entry in this block is aliased with the audit's Rin
                        // (auditDto.Rin), not the jurisdiction's.
                        ede = createAccountingEntryDto(accountType, transactionAmt, currencyUsdIdentifier, debitFlag, auditDto.Rin,
                            accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(ede);
                        accountingEntryDtoList.Add(ede);

                        edae = createAccountingEntryAlias(auditDto.Rin, ede);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(edae);
                        accountingEntryAliasDtoList.Add(edae);
                    }

                    // The CAD branches below follow a fixed order: small balance, refund, IRP
                    // revenue, interest, penalty. The USD branches follow with the same kinds
                    // except penalty; only the CAD side has a penalty entry.
                    if (auditfeeDto.Cdnsmallbalance != 0)
                    {
                        accountType = "FEE_TYPE_SMALL_BWO";
                        transactionAmt = auditfeeDto.Cdnsmallbalance;
                        currencyUsdIdentifier = "CAD";
                        debitFlag = false;

                        ede = createAccountingEntryDto(accountType, transactionAmt, currencyUsdIdentifier, debitFlag, auditDto.Rin,
                            accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(ede);
                        accountingEntryDtoList.Add(ede);

                        edae = createAccountingEntryAlias(auditDto.Rin, ede);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(edae);
                        accountingEntryAliasDtoList.Add(edae);
                    }

                    if (auditfeeDto.Cdnrefund != 0)
                    {
                        accountType = "FEE_TYPE_REFUND_CLEARING";
                        transactionAmt = auditfeeDto.Cdnrefund;
                        currencyUsdIdentifier = "CAD";
                        debitFlag = false;

                        ede = createAccountingEntryDto(accountType, transactionAmt, currencyUsdIdentifier, debitFlag, auditDto.Rin,
                            accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(ede);
                        accountingEntryDtoList.Add(ede);

                        edae = createAccountingEntryAlias(auditDto.Rin, ede);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(edae);
                        accountingEntryAliasDtoList.Add(edae);

                        // A refund whose absolute value is at most 5.00 also gets an "ADM"/"MSC"
                        // item. For example, a refund of -3.50 gets the item, while 7.00 does not.
                        if (Math.Abs(transactionAmt) <= 5.00M)
                        {
                            eie = createAccountingEntryItem(ede, "ADM", "MSC");
                            _accountingEntryItemDao.insertAccountingEntryItemDto(eie);
                            accountingEntryItemDtoList.Add(eie);
                        }
                    }

                    // Revenue from fee plus tax is posted only when the fee record's action, once
                    // trimmed, is not exactly "CLOSED". The comparison is case-sensitive.
                    if (cdnFeeTax != 0 && !auditfeeDto.Auditaction.Trim().Equals("CLOSED"))
                    {
                        accountType = "FEE_TYPE_IRP_REVENUE";
                        transactionAmt = cdnFeeTax;
                        currencyUsdIdentifier = "CAD";
                        debitFlag = false;

                        ede = createAccountingEntryDto(accountType, transactionAmt, currencyUsdIdentifier, debitFlag, auditDto.Rin,
                            accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(ede);
                        accountingEntryDtoList.Add(ede);

                        edae = createAccountingEntryAlias(auditDto.Rin, ede);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(edae);
                        accountingEntryAliasDtoList.Add(edae);
                    }

                    if (auditfeeDto.Cdninterest != 0)
                    {
                        accountType = "FEE_TYPE_INTEREST_REVENUE";
                        transactionAmt = auditfeeDto.Cdninterest;
                        currencyUsdIdentifier = "CAD";
                        debitFlag = false;

                        ede = createAccountingEntryDto(accountType, transactionAmt, currencyUsdIdentifier, debitFlag, auditDto.Rin,
                            accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(ede);
                        accountingEntryDtoList.Add(ede);

                        edae = createAccountingEntryAlias(auditDto.Rin, ede);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(edae);
                        accountingEntryAliasDtoList.Add(edae);
                    }

                    if (auditfeeDto.Cdnpenalty != 0)
                    {
                        accountType = "FEE_TYPE_PENALTY_REVENUE";
                        transactionAmt = auditfeeDto.Cdnpenalty;
                        currencyUsdIdentifier = "CAD";
                        debitFlag = false;

                        ede = createAccountingEntryDto(accountType, transactionAmt, currencyUsdIdentifier, debitFlag, auditDto.Rin,
                            accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(ede);
                        accountingEntryDtoList.Add(ede);


                        edae = createAccountingEntryAlias(auditDto.Rin, ede);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(edae);
                        accountingEntryAliasDtoList.Add(edae);
                    }

                    if (auditfeeDto.Ussmallbalance != 0)
                    {
                        accountType = "FEE_TYPE_SMALL_BWO";
                        transactionAmt = auditfeeDto.Ussmallbalance;
                        currencyUsdIdentifier = "USD";
                        debitFlag = false;

                        ede = createAccountingEntryDto(accountType, transactionAmt, currencyUsdIdentifier, debitFlag, auditDto.Rin,
                            accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(ede);
                        accountingEntryDtoList.Add(ede);

                        edae = createAccountingEntryAlias(auditDto.Rin, ede);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(edae);
                        accountingEntryAliasDtoList.Add(edae);
                    }

                    if (auditfeeDto.Usrefund != 0)
                    {
                        accountType = "FEE_TYPE_REFUND_CLEARING";
                        transactionAmt = auditfeeDto.Usrefund;
                        currencyUsdIdentifier = "USD";
                        debitFlag = false;

                        ede = createAccountingEntryDto(accountType, transactionAmt, currencyUsdIdentifier, debitFlag, auditDto.Rin,
                            accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(ede);
                        accountingEntryDtoList.Add(ede);

                        edae = createAccountingEntryAlias(auditDto.Rin, ede);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(edae);
                        accountingEntryAliasDtoList.Add(edae);

                        // This is the same 5 threshold as the CAD refund above, written as an
                        // integer literal; the comparison on decimal gives the same result.
                        if (Math.Abs(transactionAmt) <= 5)
                        {
                            eie = createAccountingEntryItem(ede, "ADM", "MSC");
                            _accountingEntryItemDao.insertAccountingEntryItemDto(eie);
                            accountingEntryItemDtoList.Add(eie);
                        }
                    }

                    // This is the USD counterpart of the CAD revenue condition: it needs a nonzero
                    // combined USD fee and tax and an action other than "CLOSED".
                    if (usFeeTax != 0 && !auditfeeDto.Auditaction.Trim().Equals("CLOSED"))
                    {
                        accountType = "FEE_TYPE_IRP_REVENUE";
                        transactionAmt = usFeeTax;
                        currencyUsdIdentifier = "USD";
                        debitFlag = false;

                        ede = createAccountingEntryDto(accountType, transactionAmt, currencyUsdIdentifier, debitFlag, auditDto.Rin,
                            accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(ede);
                        accountingEntryDtoList.Add(ede);

                        edae = createAccountingEntryAlias(auditDto.Rin, ede);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(edae);
                        accountingEntryAliasDtoList.Add(edae);
                    }

                    if (auditfeeDto.Usinterest != 0)
                    {
                        accountType = "FEE_TYPE_INTEREST_REVENUE";
                        transactionAmt = auditfeeDto.Usinterest;
                        currencyUsdIdentifier = "USD";
                        debitFlag = false;

                        ede = createAccountingEntryDto(accountType, transactionAmt, currencyUsdIdentifier, debitFlag, auditDto.Rin,
                            accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(ede);
                        accountingEntryDtoList.Add(ede);

                        edae = createAccountingEntryAlias(auditDto.Rin, ede);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(edae);
                        accountingEntryAliasDtoList.Add(edae);
                    }
                    
                    //generate clearing transaction
                    decimal cAmtCad = accountingEntryDtoList.Where(a => a.CurrencyUomIdentifier == "CAD" && a.DebitFlag.Equals("N")).Sum(a => a.TransactionAmt);
                    // The net is taken over every CAD entry posted so far, including those from
                    // the jurisdiction loop. "N"-flagged amounts count positive and "Y"-flagged
                    // amounts negative.
                    decimal dAmtCad = accountingEntryDtoList.Where(a => a.CurrencyUomIdentifier == "CAD" && a.DebitFlag.Equals("Y")).Sum(a => a.TransactionAmt);
                    // Worked example: "N" entries of 150 and "Y" entries of 20 give netCad 130,
                    // and the clearing entry below is then created with amount -130 to offset it.
                    decimal netCad = cAmtCad - dAmtCad;

                    // When CAD already nets to zero, no clearing entry, alias or item is created.
                    if (netCad != 0)
                    {
                        ede = createAccountingEntryDto("FEE_TYPE_CLEARING", -netCad, "CAD", false,
                            auditDto.Rin, accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(ede);
                        accountingEntryDtoList.Add(ede);

                        edae = createAccountingEntryAlias(auditDto.Rin, ede);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(edae);
                        accountingEntryAliasDtoList.Add(edae);

                        // Each clearing entry, unlike the revenue entries, gets its own
                        // "AUD"/"IRP" item row.
                        eie = createAccountingEntryItem(ede, "AUD", "IRP");
                        _accountingEntryItemDao.insertAccountingEntryItemDto(eie);
                        accountingEntryItemDtoList.Add(eie);
                    }

                    // The USD sum runs after the CAD clearing entry has been added, but that entry
                    // is tagged CAD, so it does not affect this total.
                    decimal cAmtUsd = accountingEntryDtoList.Where(a => a.CurrencyUomIdentifier == "USD"
                                                                        && a.DebitFlag.Equals("N")).Sum(a => a.TransactionAmt);
                    decimal dAmtUsd = accountingEntryDtoList.Where(a => a.CurrencyUomIdentifier == "USD"
                                                                        && a.DebitFlag.Equals("Y")).Sum(a => a.TransactionAmt);
                    decimal netUsd = cAmtUsd - dAmtUsd;

                    // The USD clearing entry follows the same rule as the CAD one: it is created
                    // with amount -netUsd and only when the net is nonzero.
                    if (netUsd != 0)
                    {
                        ede = createAccountingEntryDto("FEE_TYPE_CLEARING", -netUsd, "USD", false,
                            auditDto.Rin, accountingTransactionDto);
                        _accountingEntryDao.insertAccountingEntryDto(ede);
                        accountingEntryDtoList.Add(ede);

                        edae = createAccountingEntryAlias(auditDto.Rin, ede);
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(edae);
                        accountingEntryAliasDtoList.Add(edae);

                        eie = createAccountingEntryItem(ede, "AUD", "IRP");
                        _accountingEntryItemDao.insertAccountingEntryItemDto(eie);
                        accountingEntryItemDtoList.Add(eie);
                    }
                }
                
                // These totals include the clearing entries just added. debitCad and debitUsd sum
                // the "N"-flagged entries and creditCad and creditUsd sum the "Y"-flagged ones,
                // the same grouping as cAmtCad and dAmtCad above.
                decimal debitCad = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("N") && a.CurrencyUomIdentifier.Equals("CAD"))
                    .Sum(a => a.TransactionAmt);
                decimal creditCad = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("Y") && a.CurrencyUomIdentifier.Equals("CAD"))
                    .Sum(a => a.TransactionAmt);
                decimal debitUsd = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("N") && a.CurrencyUomIdentifier.Equals("USD"))
                    .Sum(a => a.TransactionAmt);
                decimal creditUsd = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("Y") && a.CurrencyUomIdentifier.Equals("USD"))
                    .Sum(a => a.TransactionAmt);
                // Each currency is marked "Yes" only when its "N" and "Y" sums are exactly equal.
                string verificationCad = debitCad == creditCad ? "Yes" : "No";
                string verificationUsd = debitUsd == creditUsd ? "Yes" : "No";
                // One fixed-width row is built from StringUtil.leftPad and StringUtil.center. Each
                // row has a 14-wide "N" total, a 4-wide gap, a 14-wide "Y" total, another 4-wide
                // gap, a 9-wide centred Yes/No and a 3-wide gap, first for CAD and then for USD.
                string info = StringUtil.leftPad(debitCad.ToString(), 14) + StringUtil.leftPad("", 4) +
                              StringUtil.leftPad(creditCad.ToString(), 14) + StringUtil.leftPad("", 4) + 
                              StringUtil.center(verificationCad.ToString(), 9) + StringUtil.leftPad("", 3) +
                              StringUtil.leftPad(debitUsd.ToString(), 14) + StringUtil.leftPad("", 4) +
                              StringUtil.leftPad(creditUsd.ToString(), 14) + StringUtil.leftPad("", 4) + 
                              StringUtil.center(verificationUsd.ToString(), 9) + StringUtil.leftPad("", 3);
                // The row and a line break are appended to the shared batch Info, so each call of
                // this method adds one line to the report.
                rmsResponseDto.RmsBatchResponse.Info.Append(info);
                rmsResponseDto.RmsBatchResponse.Info.AppendLine();

                // The "Y"-flagged totals are added to the last element of triplet4CreditDebit.
                // That list must already hold at least one element, or the index is out of range
                // and the catch below records the error.
                triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitCad += creditCad;
                triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitUsd += creditUsd;

                // The single transaction and its alias are wrapped in one-item lists so they can
                // go to insertUpdateAccountingControlTable alongside the entry, alias and item
                // lists.
                List<AccountingTransactionDto> accountingTransactionDtoList =
                    new List<AccountingTransactionDto> { accountingTransactionDto };
                List<AccountingTransactionAliasDto> accountingTransactionAliasDtoList =
                    new List<AccountingTransactionAliasDto> { accountingTransactionAliasDto };
                insertUpdateAccountingControlTable(accountingTransactionDtoList, accountingTransactionAliasDtoList,
                    accountingEntryDtoList, accountingEntryAliasDtoList, accountingEntryItemDtoList);

                // The count is the size of all three lists plus a constant 7.
                totalAcctgEntryCreated = accountingEntryDtoList.Count + accountingEntryAliasDtoList.Count +
                                         accountingEntryItemDtoList.Count + 7;
            }
            catch (Exception e)
            {
                // The error code is set to 1 and the exception's message is stored, while the full
                // exception text goes to the fatal log.
                rmsResponseDto.ErrorCode = 1;
                rmsResponseDto.ErrorMsg = e.Message;
                logger.fatal("Exception in RMSServiceImpl.insertAccountingEntryDetailsForClosedAuditRecord():" + e);
            }

            logger.debug("Exiting RMSServiceImpl.insertAccountingEntryDetailsForClosedAuditRecord()");
            // Returns 0 whenever the catch ran, because the count is assigned only at the end of
            // the try.
            return totalAcctgEntryCreated;
        }
    }
}
