/*
 * Turns one paid cart into ledger rows in a fixed order of stages: merged payment methods, card
 * and EFT settlement pairs, escrow credit increases, refunds, invoice adjustments, fees gathered
 * per invoice, jurisdiction nets, denial fees, and finally the merged CAD, USD and O/O supplement
 * fees. Most stages follow the same pattern: build an AccountingEntryDto, insert it, then attach
 * aliases and items through the Id that the insert leaves on that object, and record each row in
 * one of three local lists. Two passes over the cart's invoices feed this work. The first sums
 * adjustments and posts O/O credits, and the second merges fees by type or jurisdiction and writes
 * one fixed-width report line per invoice. The collected lists then go to the control table, and
 * the N and Y sums per currency are appended to the last report line. The Y sums are also added to
 * the last element of the shared triplet4CreditDebit list, which this method extends with a zeroed
 * triplet when the cart has a new payment date.
 */
using RMSAgent.Standard.Dto;
using RMSAgent.Standard.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.Rms;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace RMSAgent.Standard.Service.Impl
{
   public partial class RMSServiceImpl : RMSService
    {
        /// <summary>
        /// Posts every accounting entry, alias and item for one paid cart under the given
        /// accounting transaction, appends one report line per invoice plus a balance line to the
        /// batch response, and returns how many records were written. Each entry is inserted before
        /// its alias so the alias can take the entry's Id. If anything throws, the method logs the
        /// error and returns 0, and whatever was already inserted stays in place.
        /// </summary>
        private int insertAccountingEntryDetails(AccountingTransactionDto accountingTransactionDto, List<AccountingTransactionAliasDto> accTransactionAliasDto, MvCartDto cartDto, RMSResponseDto responseDto)
        {
            logger.debug("Entering RMSServiceImpl.insertAccountingEntryDetails()");
            // Assigned only at the very end of the try block, so any exception leaves it at 0.
            var totalAccountingEntryDetailsCount = 0;
            // These three lists mirror every row this method inserts. They are handed to
            // insertUpdateAccountingControlTable near the end and feed the balance sums, and their
            // sizes make up the returned count. Any new insert added below must also be added to
            // the matching list, or it will be missing from all three.
            var accountingEntryDtoList = new List<AccountingEntryDto>();
            var accountingEntryItemList = new List<AccountingEntryItemDto>();
            var accountingEntryAliasDtoList = new List<AccountingEntryAliasDto>();

            // The control table write, the balance line and the triplet update all sit at the end
            // of this block. An exception in any stage skips all three, while rows inserted by
            // earlier stages remain.
            try
            {
                #region payment method

                // Every pay method row for the cart's financial transaction. The later card and
                // EFT passes read this list again, not the combined one built below.
                var finPayDtoList = _entRMSActivityService.getPaymentListByFinTransId(cartDto.FinTransId);
                // Holds one representative row per distinct PayType, in first-seen order. Its
                // PayAmt is not used for posting, because the merged amount is read from
                // payAmtByType. The Q alias and the web payment lookup below work from this first
                // row.
                var finPayDtoList1 = new List<MvFinPayMethodDto>();
                // Keyed by PayType with the default ordinal string comparer, which matches the
                // case-sensitive Equals used in the Any test, so the list and the dictionary agree
                // on which rows belong together.
                var payAmtByType = new Dictionary<string, decimal>();

                //Combine data
                foreach (var finPayDto in finPayDtoList) {
                    // Combines rows by exact PayType, so there is one cash entry per pay type. For
                    // example, two CICHQ rows of 40 and 60 give a single 100 entry. The first row
                    // of each type is kept and the combined amount is held per pay type.
                    if (finPayDtoList1.Any(a => a.PayType.Equals(finPayDto.PayType))) {
                        // The key already exists here, because the first row of this pay type
                        // created it in the else branch, so the compound add cannot miss.
                        payAmtByType[finPayDto.PayType] += finPayDto.PayAmt;
                    } else {
                        // Only the first row of a type is stored, so later rows of that type
                        // contribute just their amounts. Their PayRefNbr and other fields are not
                        // kept.
                        finPayDtoList1.Add(finPayDto);
                        payAmtByType[finPayDto.PayType] = finPayDto.PayAmt;
                    }
                }
                // Each distinct pay type with a positive merged amount posts one Y cash entry with
                // its CAN alias. This loop does not exclude EFT, card or debit types, so those
                // rows get their cash entry here and their extra pairs in the later passes.
                foreach (var finPayDto in finPayDtoList1) {
                // Zero and negative amounts post nothing here, including no alias and no Q alias.
                var payAmt = payAmtByType[finPayDto.PayType];
                if (payAmt > 0)
                {
                    // The CI prefix marks the CAD side; any other prefix is booked as USD.
                    var accountingEntryCashDto = new AccountingEntryDto
                    {
                        DebitFlag = "Y",
                        TransactionAmt = payAmt,
                        CurrencyUomIdentifier = finPayDto.PayType.StartsWith("CI") ? "CAD" : "USD",
                    };
                    // Default account for the pay type. The card and debit branches below may
                    // override it with a card-specific account.
                    accountingEntryCashDto.AccountIdentifier = getAccountCode(finPayDto.PayType);

                    // Card and debit account codes come from the web payment record, not from the
                    // pay method row. If that record or its PayType is missing, the getAccountCode
                    // value stays in place.
                    if (StringUtil.equalsIgnoreCaseOr(finPayDto.PayType, "CICRD", "CIDEC")) {
                        // The web payment is looked up by the cart's FinTransId and this pay type.
                        // The combined cash entry therefore takes its account from the single
                        // record this call returns, even when several rows of the type were merged
                        // above.
                        var webPayDto = _mvWebPayDao.getWebPaymentByFinancialTransIdPayType(cartDto.FinTransId, finPayDto.PayType);
                        // From here on, the web record's own PayType, compared case-insensitively,
                        // picks the branch. If it is neither CICRD nor CIDEC, the getAccountCode
                        // value is kept.
                        if (webPayDto != null && webPayDto.PayType != null) {
                            if (StringUtil.equalsIgnoreCaseOr(webPayDto.PayType, "CICRD")) {
                                // A stored mask longer than 4 characters selects the lookup by
                                // masked card number. Otherwise the card is resolved through the
                                // web user's transaction id.
                                if ( webPayDto.CcMaskNbr.Length > 4) {
                                    // The mask-length split seen here is repeated for the N leg,
                                    // the Y deposit leg and the PP card type below: a mask longer
                                    // than 4 means a lookup by masked number, and anything shorter
                                    // means a lookup by web user transaction. A change to this
                                    // rule must be made in all four places.
                                    accountingEntryCashDto.AccountIdentifier = getCreditCardAccountCodeforPayTypes(webPayDto.CcMaskNbr, webPayDto.CardType);
                                } else {
                                    accountingEntryCashDto.AccountIdentifier = getCreditCardAccountCodeForWebUser(webPayDto.TransactionId, webPayDto.CardType);
                                }
                            } else if(StringUtil.equalsIgnoreCaseOr(webPayDto.PayType, "CIDEC")){
                                // CAD debit payments get the fixed account 0196 with no lookup.
                                // The N leg of the settlement pair uses the same code.
                                accountingEntryCashDto.AccountIdentifier = "0196";
                            }
                        }
                    }
                    // This is the USD counterpart of the CAD block above. It uses the Usd variants
                    // of the lookups and the fixed debit account.
                    if (StringUtil.equalsIgnoreCaseOr(finPayDto.PayType, "UICRD", "UIDEC")) {
                        // This is the same lookup call as in the CAD branch. The CI and UI
                        // prefixes cannot both match one pay type, so at most one of the two
                        // blocks changes the account.
                        var wlMvWebpayDto = _mvWebPayDao.getWebPaymentByFinancialTransIdPayType(cartDto.FinTransId, finPayDto.PayType);
                        if (wlMvWebpayDto != null && wlMvWebpayDto.PayType != null) {
                            if (StringUtil.equalsIgnoreCaseOr(wlMvWebpayDto.PayType, "UICRD")) {
                                if (wlMvWebpayDto.CcMaskNbr.Length > 4) {
                                    accountingEntryCashDto.AccountIdentifier = getCreditCardAccountCodeforPayTypesUsd(wlMvWebpayDto.CcMaskNbr, wlMvWebpayDto.CardType);
                                } else {
                                    accountingEntryCashDto.AccountIdentifier = getCreditCardAccountCodeForWebUserUsd(wlMvWebpayDto.TransactionId, wlMvWebpayDto.CardType);
                                }
                            } else if (StringUtil.equalsIgnoreCaseOr(wlMvWebpayDto.PayType, "UIDEC")) {
                                // USD debit uses the fixed account 0301 here and on the N leg,
                                // while the Y deposit leg later uses 0296.
                                accountingEntryCashDto.AccountIdentifier = "0301";
                            }
                        }
                    }

                    // The transaction Id must already be set by the caller. Every entry in this
                    // method is tied to it.
                    accountingEntryCashDto.AccountingTransactionId = accountingTransactionDto.Id;
                    // The alias built next reads accountingEntryCashDto.Id after this call, so the
                    // insert is relied on to set Id on this same object. Every entry in the method
                    // follows this insert-then-read order, and an alias built before the insert
                    // would be linked to an unset Id.
                    _accountingEntryDao.insertAccountingEntryDto(accountingEntryCashDto);
                    // The entry is added only after a successful insert, so a row that failed to
                    // insert never reaches the control table or the balance sums.
                    accountingEntryDtoList.Add(accountingEntryCashDto);

                    // The alias is derived from the merged pay type and the cart's CAN. Its entry
                    // link is filled in afterward because the Id exists only once the entry is
                    // stored.
                    var accountingEntryAliasCashDto = converFinPayMethodtToAccountingEntryAliasDto(finPayDto.PayType, cartDto.Can);
                    accountingEntryAliasCashDto.AccountingEntryId = accountingEntryCashDto.Id;
                    _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasCashDto);
                    accountingEntryAliasDtoList.Add(accountingEntryAliasCashDto);

                    // Cheque and CEF payments also get a Q alias that carries the payment
                    // reference number.
                    if (StringUtil.equalsIgnoreCaseOr(finPayDto.PayType, "CICHQ", "UICHQ", "CICEF", "UICEF"))
                    {
                        // Because finPayDto is the first row of its type, two merged cheques of 40
                        // and 60 post one entry of 100. Its Q alias carries only the first
                        // cheque's PayRefNbr.
                        var accountingEntryAliasQDto = new AccountingEntryAliasDto
                        {
                            AliasTypeIdentifier = "Q",
                            AlternateIdentifier = finPayDto.PayRefNbr,
                            AccountingEntryId = accountingEntryCashDto.Id
                        };
                        // The Q alias points at the same cash entry as the pay-type alias, so a
                        // cheque or CEF entry carries two aliases.
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasQDto);
                        accountingEntryAliasDtoList.Add(accountingEntryAliasQDto);
                    }
                  }
              }

                // Card and debit settlement is handled once per cart, driven by the first matching
                // row's FinTransId. Every web payment of that transaction then gets an N/Y pair
                // plus PP and TS aliases.
                var finPayDtoList2 = finPayDtoList.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, "CICRD", "CIDEC", "UICRD", "UIDEC")).ToList();
                // When there are no card or debit rows, no web payment list is fetched and this
                // whole settlement block is skipped.
                if (finPayDtoList2.Count > 0)
                {
                    // The web payment list is walked one record at a time, unlike the cash step,
                    // which merged by pay type. Two card payments of 30 and 70 therefore give two
                    // N/Y pairs of 30 and 70 alongside the single merged cash entry of 100.
                    var wlMvWebpayDtoList = _entRMSActivityService.getMvWebPayDtoListByFinTransId(finPayDtoList2[0].FinTransId);
                    foreach (var webPayDto in wlMvWebpayDtoList)
                    {
                        // A web payment of zero or less gets none of the four entries and aliases
                        // that follow.
                        if (webPayDto.PayAmt > 0)
                        {
                            // The N leg uses the same card or debit account that the cash entry
                            // above used, so the pair reverses it.
                            var accountingEntryCreditDebitDto = new AccountingEntryDto
                            {
                                DebitFlag = "N",
                                TransactionAmt = webPayDto.PayAmt,
                                CurrencyUomIdentifier = webPayDto.PayType.StartsWith("CI") ? "CAD" : "USD",
                            };

                            if (StringUtil.equalsIgnoreCaseOr(webPayDto.PayType, "CICRD"))
                            {
                                // CcMaskNbr is read directly, so a web payment with a null mask
                                // throws here and the method returns 0 through the catch. The same
                                // holds for the PP step, which reads the mask for debit payments
                                // as well.
                                if (webPayDto.CcMaskNbr.Length > 4)
                                {
                                    accountingEntryCreditDebitDto.AccountIdentifier = getCreditCardAccountCodeforPayTypes(webPayDto.CcMaskNbr, webPayDto.CardType);
                                }
                                else
                                {
                                    accountingEntryCreditDebitDto.AccountIdentifier = getCreditCardAccountCodeForWebUser(webPayDto.TransactionId, webPayDto.CardType);
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(webPayDto.PayType, "CIDEC"))
                            {
                                accountingEntryCreditDebitDto.AccountIdentifier = "0196";
                            }
                            // This check is separate from the CAD if/else above rather than
                            // chained to it. A pay type matches at most one of the two blocks.
                            if (StringUtil.equalsIgnoreCaseOr(webPayDto.PayType, "UICRD"))
                            {
                                if(webPayDto.CcMaskNbr.Length > 4)
                                {
                                    accountingEntryCreditDebitDto.AccountIdentifier = getCreditCardAccountCodeforPayTypesUsd(webPayDto.CcMaskNbr, webPayDto.CardType);
                                }
                                else
                                {
                                    accountingEntryCreditDebitDto.AccountIdentifier = getCreditCardAccountCodeForWebUserUsd(webPayDto.TransactionId, webPayDto.CardType);
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(webPayDto.PayType, "UIDEC"))
                            {
                                accountingEntryCreditDebitDto.AccountIdentifier = "0301";
                            }

                            accountingEntryCreditDebitDto.AccountingTransactionId = accountingTransactionDto.Id;
                            _accountingEntryDao.insertAccountingEntryDto(accountingEntryCreditDebitDto);
                            accountingEntryDtoList.Add(accountingEntryCreditDebitDto);
                            // The N leg's alias is built from the web record's PayType and the
                            // cart's CAN, in the same shape as the cash alias.
                            var accountingEntryAliasCreditDebitDto = converFinPayMethodtToAccountingEntryAliasDto(webPayDto.PayType, cartDto.Can);
                            // The Y leg reassigns accountingEntryCreditDebitDto right after this
                            // alias. This alias must therefore take the N leg's Id here, before
                            // that reassignment.
                            accountingEntryAliasCreditDebitDto.AccountingEntryId = accountingEntryCreditDebitDto.Id;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasCreditDebitDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAliasCreditDebitDto);

                            //*entering debif part of the entries (commission)
                            accountingEntryCreditDebitDto = new AccountingEntryDto
                            {
                                DebitFlag = "Y",
                                TransactionAmt = webPayDto.PayAmt,
                                CurrencyUomIdentifier = webPayDto.PayType.StartsWith("CI") ? "CAD" : "USD",
                            };
                            // The Y leg books the same amount as the N leg, but to a deposit
                            // account: the deposit lookups for cards, 0201 for CAD debit and 0296
                            // for USD debit. Each web payment gives one N and one Y of equal size,
                            // so this block adds the same amount to both sides of the balance
                            // check.
                            if (StringUtil.equalsIgnoreCaseOr(webPayDto.PayType, "CICRD"))
                            {
                                if (webPayDto.CcMaskNbr.Length > 4)
                                {
                                    accountingEntryCreditDebitDto.AccountIdentifier = getCreditCardAccountCodeforDeposit(webPayDto.CcMaskNbr, webPayDto.CardType);
                                }
                                else
                                {
                                    accountingEntryCreditDebitDto.AccountIdentifier = getCreditCardAccountCodeforDepositForWebUser(webPayDto.TransactionId, webPayDto.CardType);
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(webPayDto.PayType, "CIDEC"))
                            {
                                accountingEntryCreditDebitDto.AccountIdentifier = "0201";
                            }
                            if (StringUtil.equalsIgnoreCaseOr(webPayDto.PayType, "UICRD"))
                            {
                                if (webPayDto.CcMaskNbr.Length > 4)
                                {
                                    accountingEntryCreditDebitDto.AccountIdentifier = getCreditCardAccountCodeforDepositUsd(webPayDto.CcMaskNbr, webPayDto.CardType);
                                }
                                else
                                {
                                    accountingEntryCreditDebitDto.AccountIdentifier = getCreditCardAccountCodeforDepositForWebUserUsd(webPayDto.TransactionId, webPayDto.CardType);
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(webPayDto.PayType, "UIDEC"))
                            {
                                accountingEntryCreditDebitDto.AccountIdentifier = "0296";
                            }

                            accountingEntryCreditDebitDto.AccountingTransactionId = accountingTransactionDto.Id;
                            _accountingEntryDao.insertAccountingEntryDto(accountingEntryCreditDebitDto);
                            accountingEntryDtoList.Add(accountingEntryCreditDebitDto);
                            // The Y leg gets an alias of the same shape. The PP and TS aliases
                            // that follow also use the Y leg's Id, so the N leg ends up with one
                            // alias and the Y leg with three.
                            accountingEntryAliasCreditDebitDto = converFinPayMethodtToAccountingEntryAliasDto(webPayDto.PayType, cartDto.Can);
                            accountingEntryAliasCreditDebitDto.AccountingEntryId = accountingEntryCreditDebitDto.Id;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasCreditDebitDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAliasCreditDebitDto);

                            //*adding the PP alias
                            var cardType = "";
                            // Debit payments get their card type only through the web user
                            // transaction. Credit payments use the mask-length split again: masked
                            // number first, web user otherwise.
                            if (StringUtil.equalsIgnoreCaseOr(webPayDto.PayType, "CIDEC", "UIDEC")) {
                                cardType = getDebitCardTypeForWebUser(webPayDto.TransactionId);
                            } else {
                                if ( webPayDto.CcMaskNbr.Length > 4) {
                                    cardType = getCreditCardType(webPayDto.CcMaskNbr);
                                } else {
                                    cardType = getCreditCardTypeForWebUser(webPayDto.TransactionId);
                                }
                            }
                            // Default prefix for the PP alias when no usable workstation id is
                            // found.
                            var paymentMethod = "00000000";
                            #region
                            // The PP prefix depends on the mask length alone. A mask longer than 4
                            // uses the workstation id, and anything else uses the configured
                            // merchant id. A null WorkstationId keeps the default.
                            if (webPayDto.CcMaskNbr.Length > 4) {
                                if (webPayDto.WorkstationId != null) {
                                    // Example: a trimmed id of length 10 gives its last 4
                                    // characters, and length 20 gives characters 8 to 15. A length
                                    // of 15, or of 6 or less, keeps the default "00000000".
                                    if (webPayDto.WorkstationId.Trim().Length > 6 && webPayDto.WorkstationId.Trim().Length <= 14) {
                                        // Substring(6) keeps everything after the sixth character,
                                        // so trimmed ids of 7 to 14 characters give a prefix of 1
                                        // to 8 characters.
                                        paymentMethod = webPayDto.WorkstationId.Trim().Substring(6);
                                    } else if(webPayDto.WorkstationId.Trim().Length >= 16){
                                        paymentMethod = webPayDto.WorkstationId.Trim().Substring(8, 8);   
                                    }
                                }
                            } else {
                                // Payments without a masked card number use the configured web
                                // merchant id as the prefix.
                                paymentMethod = UtilSettings.WEBPAYMerchantId;
                            }
                            var accountingEntryAliasPPDto = new AccountingEntryAliasDto();
                            accountingEntryAliasPPDto.AccountingEntryId = accountingEntryCreditDebitDto.Id;
                            // The prefix and the card type are joined with no separator. For
                            // example, the default prefix and a card type of "XX" give
                            // "00000000XX".
                            accountingEntryAliasPPDto.AlternateIdentifier = paymentMethod + cardType;
                            accountingEntryAliasPPDto.AliasTypeIdentifier = "PP";
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasPPDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAliasPPDto);
                            #endregion
                            //*adding the TS alias
                            var accountingEntryAlliasTSDto = new AccountingEntryAliasDto();
                            accountingEntryAlliasTSDto.AccountingEntryId = accountingEntryCreditDebitDto.Id;
                            // An unset settle date (DateTime.MinValue) is written as an empty TS
                            // alias rather than a formatted year 1.
                            accountingEntryAlliasTSDto.AlternateIdentifier = webPayDto.SettleDt != DateTime.MinValue ? webPayDto.SettleDt.ToString("yyyyMMddHHmmss") : "";
                            accountingEntryAlliasTSDto.AliasTypeIdentifier = "TS";
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAlliasTSDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAlliasTSDto);
                        }
                    }
                }
                
                // EFT payments post their own N/Y pair, 0011/0071 for CAD and 0017/0077 for USD.
                // Only the Y leg gets an N1 alias, and that alias carries the payment reference.
                var finPayDtoList3 = finPayDtoList.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, "CIEFT", "UIEFT")).ToList();
                // EFT rows are not merged by pay type, so two CIEFT rows post two N/Y pairs, each
                // for its own PayAmt. The merged Y cash entry for the same rows was already posted
                // in the first loop.
                foreach (var finPayDto in finPayDtoList3)
                {
                    if(finPayDto.PayAmt > 0)
                    {
                        // Both legs of the EFT pair take currency and account from the CI prefix
                        // alone. Any other prefix, here UIEFT, gives USD and the 0017 and 0077
                        // codes.
                        var accountingEntryCashDto = new AccountingEntryDto
                        {
                            DebitFlag = "N",
                            TransactionAmt = finPayDto.PayAmt,
                            CurrencyUomIdentifier = finPayDto.PayType.StartsWith("CI") ? "CAD" : "USD",
                            AccountIdentifier = finPayDto.PayType.StartsWith("CI") ? "0011" : "0017",
                            AccountingTransactionId = accountingTransactionDto.Id
                        };

                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryCashDto);
                        accountingEntryDtoList.Add(accountingEntryCashDto);

                        // The N leg carries the usual pay-type alias, built from the PayType and
                        // the cart's CAN.
                        var accountingEntryAliasCashDto = converFinPayMethodtToAccountingEntryAliasDto(finPayDto.PayType, cartDto.Can);
                        accountingEntryAliasCashDto.AccountingEntryId = accountingEntryCashDto.Id;
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasCashDto);
                        accountingEntryAliasDtoList.Add(accountingEntryAliasCashDto);


                        // The variable is reassigned for the Y leg only after the N leg's alias
                        // has taken the N leg's Id.
                        accountingEntryCashDto = new AccountingEntryDto
                        {
                            DebitFlag = "Y",
                            TransactionAmt = finPayDto.PayAmt,
                            CurrencyUomIdentifier = finPayDto.PayType.StartsWith("CI") ? "CAD" : "USD",
                            AccountIdentifier = finPayDto.PayType.StartsWith("CI") ? "0071" : "0077",
                            AccountingTransactionId = accountingTransactionDto.Id
                        };

                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryCashDto);
                        accountingEntryDtoList.Add(accountingEntryCashDto);

                        // On the Y leg, the N1 alias takes the place of the standard pay-type
                        // alias, so that leg carries only the reference alias.
                        accountingEntryAliasCashDto = new AccountingEntryAliasDto
                        {
                            AliasTypeIdentifier = "N1",
                            AlternateIdentifier = finPayDto.PayRefNbr,
                            AccountingEntryId = accountingEntryCashDto.Id
                        };
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasCashDto);
                        accountingEntryAliasDtoList.Add(accountingEntryAliasCashDto);
                    }
                }
                #endregion

                #region escrow

                // Escrow rows are read for the same financial transaction id as the payments.
                var escrowList = _entRMSActivityService.getMvCustCrEscrowDtosByFinalcialTransId(cartDto.FinTransId);
                // Only collection, deposit and negative-payment escrow rows count. Of these, the
                // code uses just the first CI row and the first UI row.
                escrowList = escrowList.Where(a => StringUtil.equalsIgnoreCaseOr(a.EscrowReason, EscrowReasonCodes.PAYMENT_COLLECTION, EscrowReasonCodes.PAYMENT_DEPOSIT, EscrowReasonCodes.NEGATIVE_PAYMENT)).ToList();
                if (escrowList.Count > 0)
                {
                    // StartsWith is case-sensitive here. A filtered row whose EscrowPayType begins
                    // with neither CI nor UI posts nothing.
                    var cadEscrow = escrowList.Where(a => a.EscrowPayType.StartsWith("CI")).FirstOrDefault();
                    if (cadEscrow != null)
                    {
                        // Only an increase in the credit balance is posted. For example, current
                        // 150 and previous 100 give 50. A zero or negative difference posts
                        // nothing.
                        var amount = cadEscrow.CrAmtCur - cadEscrow.CrAmtPrev;
                        // The difference is taken from this single row, not summed over rows, so
                        // only the first CI row's increase can be posted.
                        if (amount > 0 )
                        {
                            // These are declared before the O/O check so the unpaired N entry
                            // below can reuse the same variables, whether or not the 0187 pair was
                            // posted.
                            AccountingEntryDto accountingEntryEscrowDto = null;
                            AccountingEntryAliasDto accountingEntryAliasEscrowDto = null;

                            // For O/O carts, the CAD side skips the matching 0187 N/Y pair. The
                            // USD block below always posts that pair.
                            if (!cartDto.ProgramArea.Equals("O/O"))
                            {
                                // The 0187 N and Y entries share amount, currency and account, so
                                // together they add the same amount to both CAD sums of the
                                // balance check.
                                accountingEntryEscrowDto = new AccountingEntryDto
                                {
                                    DebitFlag = "N",
                                    TransactionAmt = amount,
                                    CurrencyUomIdentifier = "CAD",
                                    AccountIdentifier = "0187",
                                    AccountingTransactionId = accountingTransactionDto.Id
                                };

                                _accountingEntryDao.insertAccountingEntryDto(accountingEntryEscrowDto);
                                accountingEntryDtoList.Add(accountingEntryEscrowDto);

                                // Escrow aliases are built from the escrow row's own CAN, while
                                // the refund and fee aliases later use the cart's CAN.
                                accountingEntryAliasEscrowDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cadEscrow.Can);
                                accountingEntryAliasEscrowDto.AccountingEntryId = accountingEntryEscrowDto.Id;
                                _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasEscrowDto);
                                accountingEntryAliasDtoList.Add(accountingEntryAliasEscrowDto);


                                accountingEntryEscrowDto = new AccountingEntryDto
                                {
                                    DebitFlag = "Y",
                                    TransactionAmt = amount,
                                    CurrencyUomIdentifier = "CAD",
                                    AccountIdentifier = "0187",
                                    AccountingTransactionId = accountingTransactionDto.Id
                                };

                                _accountingEntryDao.insertAccountingEntryDto(accountingEntryEscrowDto);
                                accountingEntryDtoList.Add(accountingEntryEscrowDto);

                                accountingEntryAliasEscrowDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cadEscrow.Can);
                                accountingEntryAliasEscrowDto.AccountingEntryId = accountingEntryEscrowDto.Id;
                                _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasEscrowDto);
                                accountingEntryAliasDtoList.Add(accountingEntryAliasEscrowDto);
                            }

                            // This third entry has no Y partner in this block. Its account is one
                            // of four getAccountCode keys, chosen by reason and cart program area.
                            // For example, a deposit on a non-O/O cart uses CIIPR, and a
                            // collection on an O/O cart uses CIOSC.
                            accountingEntryEscrowDto = new AccountingEntryDto
                            {
                                DebitFlag = "N",
                                TransactionAmt = amount,
                                CurrencyUomIdentifier = "CAD",
                            };

                            // Only PAYMENT_DEPOSIT selects the PR keys. PAYMENT_COLLECTION and
                            // NEGATIVE_PAYMENT both fall through to the SC keys.
                            if (cadEscrow.EscrowReason.Equals(EscrowReasonCodes.PAYMENT_DEPOSIT))
                            {
                                if (cartDto.ProgramArea.Equals("O/O"))
                                {
                                    accountingEntryEscrowDto.AccountIdentifier = getAccountCode("CIOPR");
                                }
                                else
                                {
                                    accountingEntryEscrowDto.AccountIdentifier = getAccountCode("CIIPR");
                                }
                            }
                            else
                            {
                                if (cartDto.ProgramArea.Equals("O/O"))
                                {
                                    accountingEntryEscrowDto.AccountIdentifier = getAccountCode("CIOSC");
                                }
                                else
                                {
                                    accountingEntryEscrowDto.AccountIdentifier = getAccountCode("CIISC");
                                }
                            }

                            accountingEntryEscrowDto.AccountingTransactionId = accountingTransactionDto.Id;
                            _accountingEntryDao.insertAccountingEntryDto(accountingEntryEscrowDto);
                            accountingEntryDtoList.Add(accountingEntryEscrowDto);

                            accountingEntryAliasEscrowDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cadEscrow.Can);
                            accountingEntryAliasEscrowDto.AccountingEntryId = accountingEntryEscrowDto.Id;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasEscrowDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAliasEscrowDto);
                        }
                    }
                    // This is evaluated whether or not a CAD row was found or posted, so a cart
                    // can post CAD escrow, USD escrow, both or neither.
                    var usdEscrow = escrowList.Where(a => a.EscrowPayType.StartsWith("UI")).FirstOrDefault();
                    if(usdEscrow != null)
                    {
                        // The same increase rule applies as on the CAD side. For example, current
                        // 80 and previous 100 give -20, and the USD block posts nothing.
                        var amount = usdEscrow.CrAmtCur - usdEscrow.CrAmtPrev;
                        if (amount > 0)
                        {
                            // The USD 0187 pair is posted for every program area, O/O included.
                            var accountingEntryEscrowDto = new AccountingEntryDto
                            {
                                DebitFlag = "N",
                                TransactionAmt = amount,
                                CurrencyUomIdentifier = "USD",
                                AccountIdentifier = "0187",
                                AccountingTransactionId = accountingTransactionDto.Id
                            };

                            _accountingEntryDao.insertAccountingEntryDto(accountingEntryEscrowDto);
                            accountingEntryDtoList.Add(accountingEntryEscrowDto);

                            var accountingEntryAliasEscrowDto = converBaseAndAdminFeesToAccountingEntryAliasDto(usdEscrow.Can);
                            accountingEntryAliasEscrowDto.AccountingEntryId = accountingEntryEscrowDto.Id;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasEscrowDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAliasEscrowDto);


                            accountingEntryEscrowDto = new AccountingEntryDto
                            {
                                DebitFlag = "Y",
                                TransactionAmt = amount,
                                CurrencyUomIdentifier = "USD",
                                AccountIdentifier = "0187",
                                AccountingTransactionId = accountingTransactionDto.Id
                            };

                            _accountingEntryDao.insertAccountingEntryDto(accountingEntryEscrowDto);
                            accountingEntryDtoList.Add(accountingEntryEscrowDto);

                            accountingEntryAliasEscrowDto = converBaseAndAdminFeesToAccountingEntryAliasDto(usdEscrow.Can);
                            accountingEntryAliasEscrowDto.AccountingEntryId = accountingEntryEscrowDto.Id;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasEscrowDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAliasEscrowDto);


                            // The unpaired USD N entry picks among the UI versions of the same
                            // four account keys, using the same reason and program area rules.
                            accountingEntryEscrowDto = new AccountingEntryDto
                            {
                                DebitFlag = "N",
                                TransactionAmt = amount,
                                CurrencyUomIdentifier = "USD",
                            };

                            if (usdEscrow.EscrowReason.Equals(EscrowReasonCodes.PAYMENT_DEPOSIT))
                            {
                                if (cartDto.ProgramArea.Equals("O/O"))
                                {
                                    accountingEntryEscrowDto.AccountIdentifier = getAccountCode("UIOPR");
                                }
                                else
                                {
                                    accountingEntryEscrowDto.AccountIdentifier = getAccountCode("UIIPR");
                                }
                            }
                            else
                            {
                                if (cartDto.ProgramArea.Equals("O/O"))
                                {
                                    accountingEntryEscrowDto.AccountIdentifier = getAccountCode("UIOSC");
                                }
                                else
                                {
                                    accountingEntryEscrowDto.AccountIdentifier = getAccountCode("UIISC");
                                }
                            }

                            accountingEntryEscrowDto.AccountingTransactionId = accountingTransactionDto.Id;
                            _accountingEntryDao.insertAccountingEntryDto(accountingEntryEscrowDto);
                            accountingEntryDtoList.Add(accountingEntryEscrowDto);

                            accountingEntryAliasEscrowDto = converBaseAndAdminFeesToAccountingEntryAliasDto(usdEscrow.Can);
                            accountingEntryAliasEscrowDto.AccountingEntryId = accountingEntryEscrowDto.Id;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasEscrowDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAliasEscrowDto);
                        }
                    }
                }
                #endregion

                #region base fee and admin fees refunds
                var listOfMcsRefundTransDtos = _entRMSActivityService.getMcsRefundTransDtoByFinTransId(cartDto.FinTransId);
                // Only the first refund row with one of these transaction types is used. The CAD
                // and USD amounts are posted independently, and each only when it is positive.
                var mcsRefundTransDto = listOfMcsRefundTransDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.TransTypeInd, "EC", "OP", "DEV", RefundTransType.REFUND, "CPT")).FirstOrDefault();
                // Without a matching refund row, no refund entries are posted. Otherwise CAD and
                // USD are checked separately on that one row.
                if(mcsRefundTransDto != null)
                {
                    // On non-O/O carts, the CAD refund posts the 0187 N/Y pair and then the 0006 N
                    // entry. On O/O carts it posts just the 0006 entry. Within this block, 0006
                    // has no Y partner.
                    if(mcsRefundTransDto.RefundMCad > 0)
                    {
                        // The objects created here are never inserted. Both variables are
                        // reassigned before any insert, which lets the 0006 step reuse them
                        // whether or not the 0187 pair ran.
                        var accountingEntryBaseAdminDto = new AccountingEntryDto();
                        var accountingEntryAliasBaseAdminDto = new AccountingEntryAliasDto();

                        // For O/O carts, the CAD refund posts only the 0006 entry. The USD refund
                        // below always posts the 0187 pair as well.
                        if (!cartDto.ProgramArea.Equals("O/O"))
                        {
                            accountingEntryBaseAdminDto = new AccountingEntryDto
                            {
                                DebitFlag = "N",
                                TransactionAmt = mcsRefundTransDto.RefundMCad,
                                CurrencyUomIdentifier = "CAD",
                                AccountIdentifier = "0187",
                                AccountingTransactionId = accountingTransactionDto.Id
                            };

                            _accountingEntryDao.insertAccountingEntryDto(accountingEntryBaseAdminDto);
                            accountingEntryDtoList.Add(accountingEntryBaseAdminDto);

                            // Refund aliases are built from the cart's CAN, not from the refund
                            // row.
                            accountingEntryAliasBaseAdminDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cartDto.Can);
                            accountingEntryAliasBaseAdminDto.AccountingEntryId = accountingEntryBaseAdminDto.Id;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasBaseAdminDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAliasBaseAdminDto);


                            accountingEntryBaseAdminDto = new AccountingEntryDto
                            {
                                DebitFlag = "Y",
                                TransactionAmt = mcsRefundTransDto.RefundMCad,
                                CurrencyUomIdentifier = "CAD",
                                AccountIdentifier = "0187",
                                AccountingTransactionId = accountingTransactionDto.Id
                            };

                            _accountingEntryDao.insertAccountingEntryDto(accountingEntryBaseAdminDto);
                            accountingEntryDtoList.Add(accountingEntryBaseAdminDto);

                            accountingEntryAliasBaseAdminDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cartDto.Can);
                            accountingEntryAliasBaseAdminDto.AccountingEntryId = accountingEntryBaseAdminDto.Id;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasBaseAdminDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAliasBaseAdminDto);
                        }

                        // The amount is the full RefundMCad, not a difference, so a refund of 25
                        // posts an N entry of 25 to 0006.
                        accountingEntryBaseAdminDto = new AccountingEntryDto
                        {
                            DebitFlag = "N",
                            TransactionAmt = mcsRefundTransDto.RefundMCad,
                            CurrencyUomIdentifier = "CAD",
                            AccountIdentifier = "0006",
                            AccountingTransactionId = accountingTransactionDto.Id
                        };

                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryBaseAdminDto);
                        accountingEntryDtoList.Add(accountingEntryBaseAdminDto);

                        accountingEntryAliasBaseAdminDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cartDto.Can);
                        accountingEntryAliasBaseAdminDto.AccountingEntryId = accountingEntryBaseAdminDto.Id;
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasBaseAdminDto);
                        accountingEntryAliasDtoList.Add(accountingEntryAliasBaseAdminDto);
                    }


                    // This is checked independently of the CAD refund. A row with only a USD
                    // amount posts just this block of three entries: 0187 N, 0187 Y and 0006 N.
                    if (mcsRefundTransDto.RefundMUsd > 0)
                    {
                        var accountingEntryBaseAdminDto = new AccountingEntryDto
                        {
                            DebitFlag = "N",
                            TransactionAmt = mcsRefundTransDto.RefundMUsd,
                            CurrencyUomIdentifier = "USD",
                            AccountIdentifier = "0187",
                            AccountingTransactionId = accountingTransactionDto.Id
                        };

                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryBaseAdminDto);
                        accountingEntryDtoList.Add(accountingEntryBaseAdminDto);

                        var accountingEntryAliasBaseAdminDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cartDto.Can);
                        accountingEntryAliasBaseAdminDto.AccountingEntryId = accountingEntryBaseAdminDto.Id;
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasBaseAdminDto);
                        accountingEntryAliasDtoList.Add(accountingEntryAliasBaseAdminDto);

                        accountingEntryBaseAdminDto = new AccountingEntryDto
                        {
                            DebitFlag = "Y",
                            TransactionAmt = mcsRefundTransDto.RefundMUsd,
                            CurrencyUomIdentifier = "USD",
                            AccountIdentifier = "0187",
                            AccountingTransactionId = accountingTransactionDto.Id
                        };

                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryBaseAdminDto);
                        accountingEntryDtoList.Add(accountingEntryBaseAdminDto);

                        accountingEntryAliasBaseAdminDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cartDto.Can);
                        accountingEntryAliasBaseAdminDto.AccountingEntryId = accountingEntryBaseAdminDto.Id;
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasBaseAdminDto);
                        accountingEntryAliasDtoList.Add(accountingEntryAliasBaseAdminDto);


                        accountingEntryBaseAdminDto = new AccountingEntryDto
                        {
                            DebitFlag = "N",
                            TransactionAmt = mcsRefundTransDto.RefundMUsd,
                            CurrencyUomIdentifier = "USD",
                            AccountIdentifier = "0006",
                            AccountingTransactionId = accountingTransactionDto.Id
                        };

                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryBaseAdminDto);
                        accountingEntryDtoList.Add(accountingEntryBaseAdminDto);

                        accountingEntryAliasBaseAdminDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cartDto.Can);
                        accountingEntryAliasBaseAdminDto.AccountingEntryId = accountingEntryBaseAdminDto.Id;
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasBaseAdminDto);
                        accountingEntryAliasDtoList.Add(accountingEntryAliasBaseAdminDto);
                    }
                }

                #endregion

                #region base and admin fees

                // Passing 0 as the invoice id returns every invoice in the cart. The list is
                // walked again later for the report lines and for the fee quantities.
                var cartInvPayDtos = _iCartQueryService.getMvCartInvPayDtosbyCartIdOrInvId(cartDto.CartId, 0);
                // Sums InvoiceAdjAmtUsd over all invoices, signs included. For example,
                // adjustments of 15 and -5 give 10, which later posts one N entry of 10 to 0100.
                decimal adminFees = 0;
                // The vehicle count summed over the cart's IRP supplements. It becomes the
                // quantity on the base fee item and on the IRP ADM fee item.
                var permitCount = 0;
                // The PermitCount summed over the cart's O/O supplements. The O/O fee stage uses
                // this total as the quantity on each of its items.
                var ooPermitCount = 0;
                // Each element pairs a jurisdiction key with a two-slot decimal array. The two
                // slots are summed separately across invoices and netted only at posting time.
                var jurisFeesList = new List<KeyValuePair<string, decimal[]>>();
                decimal totalPaidBaseFee = 0;
                //added on 14.02.2020 - Admin fee not increasing when the permit is paid with RV and FMV
                var isPermitIncludeLienAdminfee = false;
                //end

                decimal totalBaseFeeAmt = 0;
                decimal totalVisibleBaseFee = 0;
                //Added for O/O
                decimal totalPaidAdmin = 0;
                // These three lists merge supplement fees by fee type across invoices: IRP in CAD,
                // O/O in CAD and IRP in USD respectively. Each merged fee type then posts a single
                // entry in the fee stages near the end.
                var suppFeeList = new List<Utility.Standard.Dto.IRP.SuppFeeDto>();
                var oDSuppFeeList = new List<ODSuppFeeDto>();
                var mcsIrSupFeeUsdDtoList = new List<McsIrSupFeeUsdDto>();
                //End

                foreach (var invoice in cartInvPayDtos)
                {
                    // Invoice details are fetched here and again in the second pass. A null result
                    // adds nothing to the adjustment and visible base fee totals and posts no O/O
                    // credit for that invoice.
                    var invoiceDto = _entInvoiceDao.fetchInvDtls(invoice.InvId, "");
                    
                    // A missing invoice skips both totals below, and the test that follows repeats
                    // the null check before the O/O credit rule.
                    if(invoiceDto != null)
                    {
                        // USD adjustments sum across the cart into a single 0100 entry posted
                        // below.
                        adminFees += invoiceDto.InvoiceAdjAmtUsd;

                        // Both branches add, so every non-zero CAD adjustment, positive or
                        // negative, goes into totalPaidAdmin.
                        if (invoiceDto.InvoiceAdjAmtCad > 0)
                        {
                            totalPaidAdmin += invoiceDto.InvoiceAdjAmtCad;
                           
                        } else if (invoiceDto.InvoiceAdjAmtCad < 0)
                        {
                            totalPaidAdmin += invoiceDto.InvoiceAdjAmtCad;
                        }

                        // The visible base fee is the amount due less the adjustment, summed over
                        // all invoices. The O/O check below uses it.
                        totalVisibleBaseFee += (invoiceDto.InvoiceAmtDueCad - invoiceDto.InvoiceAdjAmtCad);
                    }

                    // A negative due-minus-adjustment marks a credit covered by the adjustment.
                    // The code posts an entry for it only on O/O carts.
                    if (invoiceDto != null && invoiceDto.InvoiceAmtDueCad - invoiceDto.InvoiceAdjAmtCad < 0)
                    {
                        //AcccountingEntry for ON
                        if (cartDto.ProgramArea == "O/O")
                        {
                            var accountingEntryAdminDto = new AccountingEntryDto
                            {
                                CurrencyUomIdentifier = "CAD"
                            };

                            // A positive amount due makes this a credit (N) entry; a zero or
                            // negative amount due makes it a debit (Y).
                            if (invoiceDto.InvoiceAmtDueCad > 0)
                                accountingEntryAdminDto.DebitFlag = "N";
                            else
                                accountingEntryAdminDto.DebitFlag = "Y";

                            // Example: due 30 and adjustment 50 give -20, and because due is above
                            // 0 the amount is 30. Due -10 and adjustment 5 give -15, so the amount
                            // is 15.
                            decimal ddd = invoiceDto.InvoiceAmtDueCad - invoiceDto.InvoiceAdjAmtCad;
                            if (ddd < 0 && invoiceDto.InvoiceAmtDueCad > 0)
                                accountingEntryAdminDto.TransactionAmt = Math.Abs(invoiceDto.InvoiceAmtDueCad);
                            else
                                accountingEntryAdminDto.TransactionAmt = Math.Abs(ddd);

                            // O/O credit entries use 0188, the same account the O/O admin total
                            // uses below.
                            accountingEntryAdminDto.AccountIdentifier = "0188";
                            accountingEntryAdminDto.AccountingTransactionId = accountingTransactionDto.Id;

                            // The entry is inserted before its alias and item so both can take its
                            // Id.
                            _accountingEntryDao.insertAccountingEntryDto(accountingEntryAdminDto);
                            accountingEntryDtoList.Add(accountingEntryAdminDto);

                            //Alias for Code
                            var accountingEntryAliasAdminDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cartDto.Can);
                            accountingEntryAliasAdminDto.AccountingEntryId = accountingEntryAdminDto.Id;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasAdminDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAliasAdminDto);

                            // The O/O supplement is fetched only to fill the item. When none is
                            // found, the quantity is 0 and a null supplement is passed to the item
                            // builder.
                            var oDSupplementDto = _ooRMSActivityService.getSupplemetDetailsByInvoiceNbr(invoiceDto.InvoiceNo);

                            //Alias Item for Fees
                            var accountingEntryItemAdminDto = convertAdminFeesToAcciuntingEntryItemDto(oDSupplementDto != null ? oDSupplementDto.PermitCount : 0, "PER", "REF", "OO", "ADM", oDSupplementDto);
                            accountingEntryItemAdminDto.AccountingEntryId = accountingEntryAdminDto.Id;
                            _accountingEntryItemDao.insertAccountingEntryItemDto(accountingEntryItemAdminDto);
                            accountingEntryItemList.Add(accountingEntryItemAdminDto);
                        }
                    }
                }

                // this is to take care of permit being paid with cash
                if (adminFees != 0) {
                    //debit entry for cash, end cash, entry is already made, so no need to be repeated
                    var debitCashAccountingEntryDto = new AccountingEntryDto();
                    // The sign of the summed USD adjustment picks the side: positive posts N,
                    // negative posts Y with its absolute value. Zero skips the block entirely.
                    if (adminFees > 0) {
                        // Flag and amount are set in two separate ifs. Since adminFees is already
                        // known to be non-zero, exactly one of them runs.
                        debitCashAccountingEntryDto.DebitFlag = "N";
                        debitCashAccountingEntryDto.TransactionAmt = adminFees;
                    }

                    if (adminFees < 0) {
                        debitCashAccountingEntryDto.DebitFlag = "Y";
                        debitCashAccountingEntryDto.TransactionAmt = Math.Abs(adminFees);
                    }

                    // The summed USD adjustment always goes to 0100 in USD, with no program area
                    // check on this entry.
                    debitCashAccountingEntryDto.CurrencyUomIdentifier = "USD";
                    debitCashAccountingEntryDto.AccountIdentifier = "0100";
                    debitCashAccountingEntryDto.AccountingTransactionId = accountingTransactionDto.Id;

                    _accountingEntryDao.insertAccountingEntryDto(debitCashAccountingEntryDto);
                    accountingEntryDtoList.Add(debitCashAccountingEntryDto);


                    // generate alias for debit, no need for the credit (AAD to be used AS WELL)
                    var debitCashAccountingEntryAliasDto = converFinPayMethodtToAccountingEntryAliasDto("UICSH", cartDto.Can);
                    // The alias is built as if for a UICSH payment, whatever pay types the cart
                    // actually used.
                    debitCashAccountingEntryAliasDto.AccountingEntryId = debitCashAccountingEntryDto.Id;
                    _accountingEntryAliasDao.insertAccountingEntryAliasDto(debitCashAccountingEntryAliasDto);
                    accountingEntryAliasDtoList.Add(debitCashAccountingEntryAliasDto);
                }

                //end

                var baseFeeAccountingEntryDto = new AccountingEntryDto();
                // This starts true, so on non-O/O carts the CAD admin entry depends only on
                // totalPaidAdmin being non-zero.
                var permitCreditIsEnough = true;

                if (cartDto.ProgramArea == "O/O")
                {
                    // On O/O carts, a negative visible base fee that the admin total more than
                    // cancels suppresses the CAD admin entry. Example: -20 + 30 = 10 > 0, so no
                    // entry is posted.
                    if (totalVisibleBaseFee < 0 && totalVisibleBaseFee + totalPaidAdmin > 0)
                    {
                        // A false flag skips only the CAD admin entry below. The O/O credit
                        // entries already posted in the first pass stay.
                        permitCreditIsEnough = false;
                    }

                }

                // Any non-zero CAD admin total posts one entry. O/O carts use account 0188 and all
                // other carts use 0187.
                if (totalPaidAdmin > 0 || totalPaidAdmin < 0 )
                {
                    if (permitCreditIsEnough)
                    {
                        // Zero is ruled out by the enclosing check, so exactly one of these two
                        // branches sets the flag and amount. For example, -12 posts a Y entry of
                        // 12.
                        if (totalPaidAdmin > 0)
                        {
                            baseFeeAccountingEntryDto.DebitFlag = "N";
                            baseFeeAccountingEntryDto.TransactionAmt = Math.Abs(totalPaidAdmin);
                        }

                        if (totalPaidAdmin < 0)
                        {
                            baseFeeAccountingEntryDto.DebitFlag = "Y";
                            baseFeeAccountingEntryDto.TransactionAmt = Math.Abs(totalPaidAdmin);
                        }

                        baseFeeAccountingEntryDto.CurrencyUomIdentifier = "CAD";
                        if (cartDto.ProgramArea == "O/O")
                        {
                            // The account follows cartDto.ProgramArea, not the invoice's own
                            // program area.
                            baseFeeAccountingEntryDto.AccountIdentifier = "0188";
                        } else
                        {
                            baseFeeAccountingEntryDto.AccountIdentifier = "0187";
                        }
                        baseFeeAccountingEntryDto.AccountingTransactionId = accountingTransactionDto.Id;

                        _accountingEntryDao.insertAccountingEntryDto(baseFeeAccountingEntryDto);
                        accountingEntryDtoList.Add(baseFeeAccountingEntryDto);

                        //generate alias for debit, no need for the credit (AAD to be used AS WELL)
                        var debitBaseFeeAccountingEntryAliasDto = converFinPayMethodtToAccountingEntryAliasDto("CICSH", cartDto.Can);
                        // The alias is built as if for a CICSH payment, as the CAD counterpart of
                        // the UICSH alias on the USD adjustment entry.
                        debitBaseFeeAccountingEntryAliasDto.AccountingEntryId = baseFeeAccountingEntryDto.Id;
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(debitBaseFeeAccountingEntryAliasDto);
                        accountingEntryAliasDtoList.Add(debitBaseFeeAccountingEntryAliasDto);
                    }
                }

                // Counts the report lines written so far. The last-line test compares it with the
                // invoice count.
                var invoiceLineCount = 0;
                // There is one running total per payment date. A new date logs the current totals
                // and then adds a zeroed entry for that date.
                if (!triplet4CreditDebit.Any(a => a.PaymentDate.Equals(StringUtil.DateToString(cartDto.FinPayDt))))
                {
                    // Payment dates are compared as the text that StringUtil.DateToString
                    // produces, so carts whose FinPayDt values format to the same text share one
                    // triplet.
                    var paymentDateTriplet = new TripletVo
                    {
                        PaymentDate = StringUtil.DateToString(cartDto.FinPayDt),
                        DebitCad = 0,
                        DebitUsd = 0
                    };
                    printPaymentDateTotalInLogger(responseDto);
                    // The new triplet goes at the end of the list, which is the element the totals
                    // step near the end of this method updates.
                    triplet4CreditDebit.Add(paymentDateTriplet);
                }

                // Permit-only IRP invoices are gathered here and posted one entry per permit. When
                // any exist, they replace the single summed base fee entry.
                var permitListForAdminfee = new List<PaidPermitSuplements>();

                // This is the second pass over the same invoices. It merges IRP and O/O fees,
                // collects permit-only invoices and writes one report line per invoice, whether or
                // not invoice details were found.
                foreach (var invoice in cartInvPayDtos)
                {
                    // The null check below guards only the fee gathering. The report line further
                    // down is still written, with an empty program text.
                    var invoiceDto = _entInvoiceDao.fetchInvDtls(invoice.InvId, "");

                    if (invoiceDto != null)
                    {
                        // These lookups are declared inside the loop, so a supplement found for
                        // one invoice never carries into the next.
                        Utility.Standard.Dto.IRP.SupplementDto McsIrSupplementDto = null;
                        PermitSuppDto PermitSuppDto = null;

                        ODSupplementDto oDSupplementDto = null;
                        // This test reads the invoice's own ProgramArea, not cartDto.ProgramArea,
                        // which decides the O/O rules elsewhere in the method. The comparison is
                        // case-sensitive.
                        if (invoiceDto.ProgramArea.Equals("IRP"))
                        {

                            // An IRP invoice is treated as a supplement when one is found, and as
                            // a permit otherwise. When both exist, the supplement wins.
                            McsIrSupplementDto = _irpRMSActivityService.getSupplementFromInvoiceNbr(invoiceDto.InvoiceNo);
                            // The permit lookup runs for every IRP invoice, although its result is
                            // used only when no supplement was found.
                            PermitSuppDto = _permitSuppDao.getPermitDto(invoiceDto.InvoiceNo);
                            if (McsIrSupplementDto != null)
                            {
                                var supplementJurisFees = new List<KeyValuePair<string, decimal[]>>();
                                // The base jurisdiction setting is passed into the fee lookup, and
                                // the same setting is compared with each key when the merged fees
                                // are posted.
                                supplementJurisFees = _irpRMSActivityService.getJurisFees(McsIrSupplementDto.AccountNbr, McsIrSupplementDto.FltNbr, McsIrSupplementDto.FltExpCcYy, McsIrSupplementDto.FltExpMm, McsIrSupplementDto.SuppNbr, UtilSettings.BaseJuris);
                                foreach (var KeyValPair in supplementJurisFees)
                                {
                                    // Jurisdiction fees are merged by key across invoices. Index 0
                                    // and index 1 of the array are summed separately and netted
                                    // later.
                                    if (jurisFeesList.Any(a => a.Key.Equals(KeyValPair.Key)))
                                    {
                                        
                                        // jurisincash is a copy of the KeyValuePair struct, but
                                        // its Value is an array reference. These element updates
                                        // therefore change the array held in jurisFeesList.
                                        var jurisincash = jurisFeesList.Where(a => a.Key.Equals(KeyValPair.Key)).FirstOrDefault();
                                        jurisincash.Value[0] = jurisincash.Value[0] + KeyValPair.Value[0];
                                        jurisincash.Value[1] = jurisincash.Value[1] + KeyValPair.Value[1];
                                    }
                                    else
                                    {
                                        // The first occurrence stores the pair returned by
                                        // getJurisFees, so later invoices add into that same
                                        // array.
                                        jurisFeesList.Add(KeyValPair);
                                    }
                                }


                                // All six values start at zero for each supplement and are filled
                                // only through the ref arguments of the getVehiclesFees call
                                // below.
                                decimal paidNonVinBaseFee = 0.00m;
                                decimal paidVinAndNonVinBaseFee = 0.00m;
                                decimal paidVinBaseFee = 0.00m;
                                decimal nonPaidNonVinBaseFee = 0.00m;

                                decimal nonPaidVinAndNonVinBaseFee = 0.00m;
                                decimal nonPaidVinBaseConvDataFee = 0.00m;
                                // The converted-data flag changes how getVehiclesFees splits the
                                // paid and unpaid base fees through its ref arguments.
                                bool isAXVinConvertedData = _irpRMSActivityService.isAXVinConvertedData(McsIrSupplementDto.AccountNbr, McsIrSupplementDto.FltNbr, McsIrSupplementDto.FltExpCcYy, McsIrSupplementDto.FltExpMm, McsIrSupplementDto.SuppNbr);

                                // The converted-data flag is passed as the last argument, after
                                // the six ref totals.
                                _irpRMSActivityService.getVehiclesFees(McsIrSupplementDto.AccountNbr, McsIrSupplementDto.FltNbr, McsIrSupplementDto.FltExpCcYy, McsIrSupplementDto.FltExpMm, McsIrSupplementDto.SuppNbr, UtilSettings.BaseJuris,
                                    ref paidVinAndNonVinBaseFee, ref paidVinBaseFee, ref paidNonVinBaseFee, ref nonPaidNonVinBaseFee, ref nonPaidVinAndNonVinBaseFee, ref nonPaidVinBaseConvDataFee, isAXVinConvertedData);
                                
                                //added 05/07/2020
                                var mcsIrSupFeeDto = _irpRMSActivityService.getBaseVehiclesFees(McsIrSupplementDto.AccountNbr, McsIrSupplementDto.FltNbr, McsIrSupplementDto.FltExpCcYy, McsIrSupplementDto.FltExpMm, McsIrSupplementDto.SuppNbr);
                            
                                //end
                            
                                totalBaseFeeAmt += paidVinAndNonVinBaseFee - paidVinBaseFee - mcsIrSupFeeDto.TagCreditFeeM;
                                // The statement above adds paidVinAndNonVinBaseFee less
                                // paidVinBaseFee less the tag credit. Values of 500, 200 and 50
                                // add 250 to the base fee total, while paidVinBaseFee goes to its
                                // own total.
                                totalPaidBaseFee += paidVinBaseFee;
                                //Added for muitiple permit payment the count is misssed
                                permitCount += _irpRMSActivityService.getVehiclesCount(McsIrSupplementDto.AccountNbr, McsIrSupplementDto.FltNbr, McsIrSupplementDto.FltExpCcYy, McsIrSupplementDto.FltExpMm, McsIrSupplementDto.SuppNbr);

                                var suppFeeArr = _irpRMSActivityService.getSuppFeeFor(McsIrSupplementDto.AccountNbr, McsIrSupplementDto.FltNbr, McsIrSupplementDto.FltExpCcYy, McsIrSupplementDto.FltExpMm, McsIrSupplementDto.SuppNbr);
                                var suppFeeUsdList = _irpRMSActivityService.getSuppFeeUSDFor(McsIrSupplementDto.AccountNbr, McsIrSupplementDto.FltNbr, McsIrSupplementDto.FltExpCcYy, McsIrSupplementDto.FltExpMm, McsIrSupplementDto.SuppNbr);


                                foreach (var feeDto in suppFeeArr)
                                {
                                    // CAD and USD supplement fees are merged by fee type, so each
                                    // type posts a single entry later. The first row's AdmFeeM is
                                    // increased in place.
                                    if (suppFeeList.Any(a => a.AdmFeeType.Equals(feeDto.AdmFeeType)))
                                    {
                                        var suppFee = suppFeeList.Where(a => a.AdmFeeType.Equals(feeDto.AdmFeeType)).FirstOrDefault();
                                        suppFee.AdmFeeM = suppFee.AdmFeeM + feeDto.AdmFeeM;
                                    }
                                    else
                                    {
                                        suppFeeList.Add(feeDto);
                                    }
                                }


                                foreach (var UsFeeDto in suppFeeUsdList)
                                {
                                    if (mcsIrSupFeeUsdDtoList.Any(a => a.AdmFeeType.Equals(UsFeeDto.AdmFeeType)))
                                    {
                                        var mcsUsSupFee = mcsIrSupFeeUsdDtoList.Where(a => a.AdmFeeType.Equals(UsFeeDto.AdmFeeType)).FirstOrDefault();
                                        mcsUsSupFee.AdmFeeM = mcsUsSupFee.AdmFeeM + UsFeeDto.AdmFeeM;
                                    }
                                    else
                                    {
                                        mcsIrSupFeeUsdDtoList.Add(UsFeeDto);
                                    }
                                }

                            }
                            else if (PermitSuppDto != null)
                            {
                                // Permit-only invoices add nothing to totalBaseFeeAmt or
                                // permitCount. Their amounts reach the ledger only through the
                                // per-permit loop after the jurisdiction stage.
                                var paidPermitSuplements = new PaidPermitSuplements();
                                // The whole CAD amount due is booked as this permit's base fee,
                                // and its description becomes the permit type on the item.
                                paidPermitSuplements.Amount = invoiceDto.InvoiceAmtDueCad;
                                paidPermitSuplements.PermitType = invoiceDto.Description;
                                //added on 14.02.2020 - Admin fee not increasing when the pemit is paid with RV and FMV
                                permitListForAdminfee.Add(paidPermitSuplements);
                                // Once set, the flag stays true for the rest of the cart. A single
                                // permit-only invoice therefore suppresses the summed base fee
                                // entry, even when IRP supplements in the same cart added to
                                // totalBaseFeeAmt.
                                isPermitIncludeLienAdminfee = true;
                                //end
                            }
                        }
                        else
                        {
                            // Every program area other than IRP is treated as O/O and looked up by
                            // invoice number.
                            oDSupplementDto = _ooRMSActivityService.getSupplemetDetailsByInvoiceNbr(invoiceDto.InvoiceNo);

                            // An invoice with no O/O supplement adds nothing to ooPermitCount or
                            // the O/O fee list, but it still gets a report line.
                            if (oDSupplementDto != null)
                            {
                                //Counted
                                ooPermitCount += oDSupplementDto.PermitCount;
                                // ooPermitCount sums over every O/O invoice that has a supplement.
                                // Invoices with 3 and 2 permits give a quantity of 5 on each item
                                // of the O/O fee stage.
                                var supplementFeeList = _ooRMSActivityService.getSupplementFeeList(oDSupplementDto.AccountNbr, oDSupplementDto.PermitCode, oDSupplementDto.PermitYear, oDSupplementDto.SupplimentSeqNbr, oDSupplementDto.SuppNbr, oDSupplementDto.PermitMm);
                                foreach (var feeDto in supplementFeeList)
                                {
                                    // O/O fees are merged by fee type, in the same way as the IRP
                                    // lists.
                                    if (oDSuppFeeList.Any(a => a.Adm_FeeType.Equals(feeDto.Adm_FeeType)))
                                    {
                                        var oDSuppFee = oDSuppFeeList.Where(a => a.Adm_FeeType.Equals(feeDto.Adm_FeeType)).FirstOrDefault();
                                        oDSuppFee.Adm_FeeAmount = oDSuppFee.Adm_FeeAmount + feeDto.Adm_FeeAmount;
                                    }
                                    else
                                    {
                                        oDSuppFeeList.Add(feeDto);
                                    }
                                }
                            }
                        }
                    }

                    // This is a fixed-width report line: CAN(10), gap, cart(6), gap, invoice(10),
                    // gap, centred date(10), gap, centred program text(60), gap. Changing any
                    // width breaks the column layout of the report.
                    var responseBuilderString = StringUtil.leftPad(cartDto.Can.ToString(), 10) + StringUtil.leftPad(string.Empty, 4) + StringUtil.leftPad(invoice.CartId.ToString(), 6) + StringUtil.leftPad(string.Empty, 4)
                                            + StringUtil.leftPad(invoice.InvId.ToString(), 10) + StringUtil.leftPad(string.Empty, 6) + StringUtil.center(StringUtil.DateToString(cartDto.FinPayDt), 10) + StringUtil.leftPad(string.Empty, 4)
                                            + StringUtil.center(invoiceDto != null ? invoiceDto.getProgramTxn() : string.Empty, 60) + StringUtil.leftPad(string.Empty, 4);

                    // The last invoice line is not ended with a newline, so the balance figures
                    // appended below continue on that same line.
                    if (invoiceLineCount == cartInvPayDtos.Count - 1)
                        responseDto.RmsBatchResponse.Info.Append(responseBuilderString);
                    else
                        responseDto.RmsBatchResponse.Info.AppendLine(responseBuilderString);

                    // The counter advances for every invoice, including those without details, so
                    // the last-line test still matches the final invoice.
                    invoiceLineCount++;
                    // SuccessRecords grows by one per invoice line, not per accounting row
                    // written.
                    responseDto.RmsBatchResponse.SuccessRecords++;
                }
                #endregion

                #region jurisdictional fees

                // AppUtil.getCountryCode maps each jurisdiction key to a country, and only the
                // result "CA" takes the CAD branch. Each key posts at most one entry.
                foreach (var KeyValPair in jurisFeesList)
                {
                    // Canadian jurisdictions post in CAD to 0027, except ON, which is skipped
                    // here. Every other country posts in USD to 0029.
                    if (AppUtil.getCountryCode(KeyValPair.Key) == "CA")
                    {
                        // The base jurisdiction's own fee is the base fee, booked on 0187 below (019's getVehiclesFees
                        // BASEFEE, by UtilSettings.BaseJuris); it was read here as "ON", so another base's fee was booked twice.
                        if (!KeyValPair.Key.Equals(UtilSettings.BaseJuris))
                        {
                            // Index 0 minus index 1 decides the side. For example, 120 - 20 gives
                            // an N entry of 100, and 20 - 120 gives a Y entry of 100. A net of
                            // zero posts nothing.
                            var finalJurisFees = KeyValPair.Value[0] - KeyValPair.Value[1];
                            if (finalJurisFees > 0)
                            {
                                var accountingEntryJurisFeesCashDto = new AccountingEntryDto
                                {
                                    DebitFlag = "N",
                                    TransactionAmt = finalJurisFees,
                                    CurrencyUomIdentifier = "CAD",
                                    AccountIdentifier = "0027",
                                    AccountingTransactionId = accountingTransactionDto.Id
                                };

                                _accountingEntryDao.insertAccountingEntryDto(accountingEntryJurisFeesCashDto);
                                accountingEntryDtoList.Add(accountingEntryJurisFeesCashDto);

                                // Jurisdiction aliases are built from the jurisdiction key alone,
                                // with no CAN.
                                var accountingEntryAliasBaseAdminReverseDto = converJurisFeesToAccountingEntryAliasDto(KeyValPair.Key);
                                accountingEntryAliasBaseAdminReverseDto.AccountingEntryId = accountingEntryJurisFeesCashDto.Id;
                                _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasBaseAdminReverseDto);
                                accountingEntryAliasDtoList.Add(accountingEntryAliasBaseAdminReverseDto);
                            }
                            else if (finalJurisFees < 0)
                            {
                                var accountingEntryJurisFeesReverseDto = new AccountingEntryDto
                                {
                                    DebitFlag = "Y",
                                    TransactionAmt = Math.Abs(finalJurisFees),
                                    CurrencyUomIdentifier = "CAD",
                                    AccountIdentifier = "0027",
                                    AccountingTransactionId = accountingTransactionDto.Id
                                };

                                _accountingEntryDao.insertAccountingEntryDto(accountingEntryJurisFeesReverseDto);
                                accountingEntryDtoList.Add(accountingEntryJurisFeesReverseDto);

                                var accountingEntryAliasBaseAdminReverseDto = converJurisFeesToAccountingEntryAliasDto(KeyValPair.Key);
                                accountingEntryAliasBaseAdminReverseDto.AccountingEntryId = accountingEntryJurisFeesReverseDto.Id;
                                _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasBaseAdminReverseDto);
                                accountingEntryAliasDtoList.Add(accountingEntryAliasBaseAdminReverseDto);
                            }
                        }
                    }
                    else if (!KeyValPair.Key.Equals(UtilSettings.BaseJuris))
                    {
                        // This is the same netting as the CAD branch, booked in USD to 0029. For
                        // example, 40 - 40 is zero and posts nothing.
                        var finalJurisFees = KeyValPair.Value[0] - KeyValPair.Value[1];
                        if (finalJurisFees > 0)
                        {
                            var accountingEntryJurisFeesCashDto = new AccountingEntryDto
                            {
                                DebitFlag = "N",
                                TransactionAmt = finalJurisFees,
                                CurrencyUomIdentifier = "USD",
                                AccountIdentifier = "0029",
                                AccountingTransactionId = accountingTransactionDto.Id
                            };

                            _accountingEntryDao.insertAccountingEntryDto(accountingEntryJurisFeesCashDto);
                            accountingEntryDtoList.Add(accountingEntryJurisFeesCashDto);

                            var accountingEntryAliasEscrowUsdDto = converJurisFeesToAccountingEntryAliasDto(KeyValPair.Key);
                            accountingEntryAliasEscrowUsdDto.AccountingEntryId = accountingEntryJurisFeesCashDto.Id;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasEscrowUsdDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAliasEscrowUsdDto);
                        }
                        else if (finalJurisFees < 0)
                        {
                            var accountingEntryJurisFeesReverseDto = new AccountingEntryDto
                            {
                                DebitFlag = "Y",
                                TransactionAmt = Math.Abs(finalJurisFees),
                                CurrencyUomIdentifier = "USD",
                                AccountIdentifier = "0029",
                                AccountingTransactionId = accountingTransactionDto.Id
                            };

                            _accountingEntryDao.insertAccountingEntryDto(accountingEntryJurisFeesReverseDto);
                            accountingEntryDtoList.Add(accountingEntryJurisFeesReverseDto);

                            var accountingEntryAliasEscrowUsdDto = converJurisFeesToAccountingEntryAliasDto(KeyValPair.Key);
                            accountingEntryAliasEscrowUsdDto.AccountingEntryId = accountingEntryJurisFeesReverseDto.Id;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasEscrowUsdDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAliasEscrowUsdDto);
                        }
                    }
                }


                // The summed base fee is posted only when no permit-only invoice was found.
                // Otherwise the per-permit loop below books the fees.
                if (totalBaseFeeAmt > 0 && !isPermitIncludeLienAdminfee)
                {
                    // One N entry covers every IRP supplement. For example, supplements adding 250
                    // and 100 post a single entry of 350 to 0187.
                    AccountingEntryDto accountingEntryBaseFeeDto = new AccountingEntryDto
                    {
                        DebitFlag = "N",
                        TransactionAmt = Math.Abs(totalBaseFeeAmt),
                        CurrencyUomIdentifier = "CAD",
                        AccountIdentifier = "0187",
                        AccountingTransactionId = accountingTransactionDto.Id
                    };
                    // The item for this entry is built from permitCount and the cart, after the
                    // entry and its alias are stored.
                    _accountingEntryDao.insertAccountingEntryDto(accountingEntryBaseFeeDto);
                    accountingEntryDtoList.Add(accountingEntryBaseFeeDto);

                    var accountingEntryAliasBaseFeesDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cartDto.Can);
                    accountingEntryAliasBaseFeesDto.AccountingEntryId = accountingEntryBaseFeeDto.Id;
                    _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasBaseFeesDto);
                    accountingEntryAliasDtoList.Add(accountingEntryAliasBaseFeesDto);

                    // The item quantity is the vehicle count summed over all IRP supplements in
                    // the cart.
                    var accountingEntryItemBaseFeeDto =  convertONFeesToAcciuntingEntryItemDto(permitCount, cartDto);
                    accountingEntryItemBaseFeeDto.AccountingEntryId = accountingEntryBaseFeeDto.Id;
                    _accountingEntryItemDao.insertAccountingEntryItemDto(accountingEntryItemBaseFeeDto);
                    accountingEntryItemList.Add(accountingEntryItemBaseFeeDto);
                }
                //added for permit list include Lien
                if (isPermitIncludeLienAdminfee)
                {
                    // Each permit posts its own N entry for its full CAD amount due, each with a
                    // CAN alias and an item. Permits of 40 and 60 therefore give two entries, not
                    // one of 100.
                    foreach(var permitFee in permitListForAdminfee)
                    {
                        AccountingEntryDto accountingEntryBaseFeeDto = new AccountingEntryDto
                        {
                            DebitFlag = "N",
                            TransactionAmt = Math.Abs(permitFee.Amount),
                            CurrencyUomIdentifier = "CAD",
                            AccountIdentifier = "0187",
                            AccountingTransactionId = accountingTransactionDto.Id
                        };
                        _accountingEntryDao.insertAccountingEntryDto(accountingEntryBaseFeeDto);
                        accountingEntryDtoList.Add(accountingEntryBaseFeeDto);

                        var accountingEntryAliasBaseFeesDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cartDto.Can);
                        accountingEntryAliasBaseFeesDto.AccountingEntryId = accountingEntryBaseFeeDto.Id;
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasBaseFeesDto);
                        accountingEntryAliasDtoList.Add(accountingEntryAliasBaseFeesDto);
                        // The item is built from the permit type alone, which was taken from the
                        // invoice description.
                        var accountingEntryItemBaseFeeDto = convertPermitFeesToAcciuntingEntryItemDto(permitFee.PermitType);
                        accountingEntryItemBaseFeeDto.AccountingEntryId = accountingEntryBaseFeeDto.Id;
                        _accountingEntryItemDao.insertAccountingEntryItemDto(accountingEntryItemBaseFeeDto);
                        accountingEntryItemList.Add(accountingEntryItemBaseFeeDto);
                    }
                }


                // printing the base fee refund
                if (totalBaseFeeAmt < 0)
                {
                    // This check ignores isPermitIncludeLienAdminfee. A negative base fee total
                    // posts a Y entry of its absolute value even when permit-only invoices were
                    // found.
                    var accountingEntryBaseFeeDto = new AccountingEntryDto
                    {
                        DebitFlag = "Y",
                        TransactionAmt = Math.Abs(totalBaseFeeAmt),
                        CurrencyUomIdentifier = "CAD",
                        AccountIdentifier = "0187",
                        AccountingTransactionId = accountingTransactionDto.Id
                    };
                    _accountingEntryDao.insertAccountingEntryDto(accountingEntryBaseFeeDto);
                    accountingEntryDtoList.Add(accountingEntryBaseFeeDto);

                    var accountingEntryAliasBaseFeesDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cartDto.Can);
                    accountingEntryAliasBaseFeesDto.AccountingEntryId = accountingEntryBaseFeeDto.Id;
                    _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasBaseFeesDto);
                    accountingEntryAliasDtoList.Add(accountingEntryAliasBaseFeesDto);
                }

                #endregion

                #region supplement deniel payment

                // Denial fee types are posted from the denial detail table instead of the
                // supplement fee total. They are left out of the Canada fee loop below.
                var suppFeeListOfDenial = suppFeeList.Where(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, "NSF", "NSA", "NSC", "NSP", "DFC", "TLL")).ToList();
                // Membership is tested against items taken from suppFeeList itself, so each merged
                // fee type lands in exactly one of the two lists.
                var suppFeeListNotDenied = suppFeeList.Where(a => !suppFeeListOfDenial.Any(b => b.AdmFeeType == a.AdmFeeType)).ToList();
                var generateDenialTableAlias = false;
                foreach (var suppFeeDto in suppFeeListOfDenial)
                {
                    if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.AdmFeeType, "NSF", "NSA", "NSC"))
                    {
                        // NSF, NSA and NSC share one lookup under the "NSF" key. The flag makes
                        // sure those entries are posted only once, even if more than one of these
                        // types is present.
                        if (!generateDenialTableAlias)
                        {
                            // The lookup uses the account, expiry year, fleet and supplement
                            // numbers of whichever NSF, NSA or NSC row comes first in the merged
                            // list.
                            var listofMcsDenialFeeDetailDto = _mcsDenialFeeDetailDao.getMcsDenialFeeDetailDto(suppFeeDto.AccountNbr, "NSF", suppFeeDto.FltExpCcyy, suppFeeDto.FltNbr, suppFeeDto.SuppNbr);
                            // The helper returns the posted entries. The index pairing below
                            // assumes it returns one entry per detail row, in the same order as
                            // the rows.
                            var listOfAccountEntry = getAcccountingEntryForDenial(listofMcsDenialFeeDetailDto, accountingTransactionDto);
                            // These entries join the local list for the control table and the
                            // balance sums, while the aliases attached next are inserted by this
                            // method.
                            accountingEntryDtoList.AddRange(listOfAccountEntry);

                            var dtoIndex = 0;
                            foreach (var mcsDenialFeeDetailDto in listofMcsDenialFeeDetailDto)
                            {
                                var accountingEntryAliasXIDPEntryDto = convertDenialnFeesToAccountingEntryAliasDto(mcsDenialFeeDetailDto.XmlIdentifierType4, "P");
                                // dtoIndex walks the returned entries alongside the detail rows.
                                // If there are fewer entries than rows, the indexer throws and the
                                // whole method returns 0 through the catch.
                                accountingEntryAliasXIDPEntryDto.AccountingEntryId = listOfAccountEntry[dtoIndex++].Id;
                                _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasXIDPEntryDto);
                                accountingEntryAliasDtoList.Add(accountingEntryAliasXIDPEntryDto);
                            }
                            generateDenialTableAlias = true;
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.AdmFeeType, "TLL"))
                    {
                        // TLL details are stored under the "407" key and use the XmlReference with
                        // alias suffix "A". NSF uses XmlIdentifierType4 with "P".
                        var listofMcsDenialFeeDetailDto = _mcsDenialFeeDetailDao.getMcsDenialFeeDetailDto(suppFeeDto.AccountNbr, "407", suppFeeDto.FltExpCcyy, suppFeeDto.FltNbr, suppFeeDto.SuppNbr);
                        // TLL and DFC have no once-only flag, so each posts once per merged row of
                        // its type.
                        var listOfAccountEntry = getAcccountingEntryForDenial(listofMcsDenialFeeDetailDto, accountingTransactionDto);
                        accountingEntryDtoList.AddRange(listOfAccountEntry);

                        var dtoIndex = 0;
                        foreach (var mcsDenialFeeDetailDto in listofMcsDenialFeeDetailDto)
                        {
                            var accountingEntryAliasXIDPEntryDto = convertDenialnFeesToAccountingEntryAliasDto(mcsDenialFeeDetailDto.XmlReference, "A");
                            accountingEntryAliasXIDPEntryDto.AccountingEntryId = listOfAccountEntry[dtoIndex++].Id;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasXIDPEntryDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAliasXIDPEntryDto);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.AdmFeeType, "DFC"))
                    {
                        // DFC details are read under their own "DFC" key and aliased the same way
                        // as TLL.
                        var listofMcsDenialFeeDetailDto = _mcsDenialFeeDetailDao.getMcsDenialFeeDetailDto(suppFeeDto.AccountNbr, "DFC", suppFeeDto.FltExpCcyy, suppFeeDto.FltNbr, suppFeeDto.SuppNbr);
                        var listOfAccountEntry = getAcccountingEntryForDenial(listofMcsDenialFeeDetailDto, accountingTransactionDto);
                        accountingEntryDtoList.AddRange(listOfAccountEntry);

                        var dtoIndex = 0;
                        foreach (var mcsDenialFeeDetailDto in listofMcsDenialFeeDetailDto)
                        {
                            var accountingEntryAliasXIDPEntryDto = convertDenialnFeesToAccountingEntryAliasDto(mcsDenialFeeDetailDto.XmlReference, "A");
                            accountingEntryAliasXIDPEntryDto.AccountingEntryId = listOfAccountEntry[dtoIndex++].Id;
                            _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasXIDPEntryDto);
                            accountingEntryAliasDtoList.Add(accountingEntryAliasXIDPEntryDto);
                        }
                    }
                }

                #endregion

                #region canada fees

                // Each merged fee type that is not a denial type posts one CAD N entry, with the
                // account from getAccountIdentifierForSuppFee and a CAN alias. Only ADM, RPT, RVT,
                // RTG, RCC and RTN also get an item.
                foreach (var suppFeeDto in suppFeeListNotDenied)
                {
                    // The fee amount goes through ToString before it is converted to decimal.
                    decimal admFeeAmt = StringUtil.ConvertToDecimal(suppFeeDto.AdmFeeM.ToString());
                    var accountingEntrySuppFeeDto = new AccountingEntryDto
                    {
                        DebitFlag = "N",
                        TransactionAmt = admFeeAmt,
                        CurrencyUomIdentifier = "CAD",
                        AccountIdentifier = getAccountIdentifierForSuppFee(suppFeeDto.AdmFeeType),
                        AccountingTransactionId = accountingTransactionDto.Id
                    };

                    // The fee entry is inserted before the type-specific items below so they can
                    // take its Id.
                    _accountingEntryDao.insertAccountingEntryDto(accountingEntrySuppFeeDto);
                    accountingEntryDtoList.Add(accountingEntrySuppFeeDto);

                    var accountingEntryAliasSuppFeeDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cartDto.Can);
                    accountingEntryAliasSuppFeeDto.AccountingEntryId = accountingEntrySuppFeeDto.Id;
                    _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasSuppFeeDto);
                    accountingEntryAliasDtoList.Add(accountingEntryAliasSuppFeeDto);

                    // ADM takes permitCount, the vehicle total from the IRP supplements, as its
                    // item quantity.
                    if (suppFeeDto.AdmFeeType.Equals("ADM"))
                    {
                        var accountingEntryItemAdminDto = convertAdminFeesToAcciuntingEntryItemDto(permitCount, "ADM", "FEE", "IRP", "ADM", null);
                        accountingEntryItemAdminDto.AccountingEntryId = accountingEntrySuppFeeDto.Id;
                        _accountingEntryItemDao.insertAccountingEntryItemDto(accountingEntryItemAdminDto);
                        accountingEntryItemList.Add(accountingEntryItemAdminDto);
                    }

                    // RPT, RVT, RTG and RCC quantities come from a rescan of every invoice in the
                    // cart. Each matching invoice overwrites the count, so the last match sets the
                    // quantity.
                    if (suppFeeDto.AdmFeeType.Equals("RPT"))
                    {
                        var repFeeQ = 0;
                        var repFeeSuppFeeDtoList = new List<Utility.Standard.Dto.IRP.SuppFeeDto>();
                        foreach (var cartInvPayDto in cartInvPayDtos)
                        {
                            // For each of these item types, every invoice in the cart is looked up
                            // again along with its fee rows. A cart of three invoices therefore
                            // repeats three supplement lookups per type.
                            var mcsIrSupplementDto = _irpRMSActivityService.getSupplementFromInvoiceNbr(cartInvPayDto.InvId);
                            if (mcsIrSupplementDto != null)
                            {
                                var suppFeeArr = _irpRMSActivityService.getSuppFeeFor(mcsIrSupplementDto.AccountNbr, mcsIrSupplementDto.FltNbr, mcsIrSupplementDto.FltExpCcYy, mcsIrSupplementDto.FltExpMm, mcsIrSupplementDto.SuppNbr);
                                var repSuppFeeDto = suppFeeArr.Where(a => a.AdmFeeType.Equals("RPT")).FirstOrDefault();
                                // A manual RCC supplement with reason RPT uses its vehicle
                                // quantity. Every other case counts the vehicle fee rows of type
                                // RPT.
                                if (repSuppFeeDto != null && mcsIrSupplementDto.SuppTypeInd.Equals("RCC") && mcsIrSupplementDto.ManualAdjReason.Equals("RPT"))
                                {
                                    // A manual RCC supplement with reason RPT takes VehQ as the
                                    // count, without any vehicle fee lookup.
                                    repFeeQ = mcsIrSupplementDto.VehQ;
                                }
                                else
                                {
                                    var vehicleSuppFeeList = _irpRMSActivityService.getVehSuppFeeListbyFeeType(mcsIrSupplementDto.AccountNbr, mcsIrSupplementDto.FltNbr, 
                                        mcsIrSupplementDto.FltExpCcYy, mcsIrSupplementDto.FltExpMm, mcsIrSupplementDto.SuppNbr, "RPT");
                                    // This else branch also runs for a supplement with no RPT fee
                                    // at all, so that supplement still overwrites repFeeQ with its
                                    // own row count. Invoices giving 3 and then 5 rows leave 5,
                                    // not 8.
                                    repFeeQ = vehicleSuppFeeList.Count;
                                }
                            }
                        }
                        // The item is attached to this fee type's entry, posted just above, with
                        // repFeeQ as its quantity. A cart with no IRP supplements leaves the
                        // quantity at 0.
                        var accountingEntryItemRepDto = convertAdminFeesToAcciuntingEntryItemDto(repFeeQ, "PER", "REP", "COM", "RPT", null);
                        accountingEntryItemRepDto.AccountingEntryId = accountingEntrySuppFeeDto.Id;
                        _accountingEntryItemDao.insertAccountingEntryItemDto(accountingEntryItemRepDto);
                        accountingEntryItemList.Add(accountingEntryItemRepDto);
                    }

                    if (suppFeeDto.AdmFeeType.Equals("RVT"))
                    {
                        var rvLienFeeQ = 0;
                        var revLienSuppFeeList = new List<Utility.Standard.Dto.IRP.SuppFeeDto>();

                        foreach (var cartInvPayDto in cartInvPayDtos)
                        {
                            var mcsIrSupplementDto = _irpRMSActivityService.getSupplementFromInvoiceNbr(cartInvPayDto.InvId);
                            if (mcsIrSupplementDto != null)
                            {
                                var suppFeeArr = _irpRMSActivityService.getSuppFeeFor(mcsIrSupplementDto.AccountNbr, mcsIrSupplementDto.FltNbr, mcsIrSupplementDto.FltExpCcYy, mcsIrSupplementDto.FltExpMm, mcsIrSupplementDto.SuppNbr);
                                var rvLienSuppFeeDto = suppFeeArr.Where(a => a.AdmFeeType.Equals("RVT")).FirstOrDefault();
                                // Unlike RPT, a supplement without an RVT fee is skipped and
                                // leaves the count unchanged.
                                if (rvLienSuppFeeDto != null)
                                {
                                    var vehicleSuppFeeList = _irpRMSActivityService.getVehSuppFeeListbyFeeType(mcsIrSupplementDto.AccountNbr, mcsIrSupplementDto.FltNbr, 
                                        mcsIrSupplementDto.FltExpCcYy, mcsIrSupplementDto.FltExpMm, mcsIrSupplementDto.SuppNbr, "RVT");
                                    // The matching fee rows are collected here, but the quantity
                                    // comes from the vehicle rows counted next.
                                    revLienSuppFeeList.Add(rvLienSuppFeeDto);
                                    rvLienFeeQ = vehicleSuppFeeList.Count;
                                }
                            }
                        }
                        var accountingEntryItemRepDto = convertAdminFeesToAcciuntingEntryItemDto(rvLienFeeQ, "VAL", "REP", "COM", "RVT", null);
                        accountingEntryItemRepDto.AccountingEntryId = accountingEntrySuppFeeDto.Id;
                        _accountingEntryItemDao.insertAccountingEntryItemDto(accountingEntryItemRepDto);
                        accountingEntryItemList.Add(accountingEntryItemRepDto);
                    }
                   
                    if (suppFeeDto.AdmFeeType.Equals("RTG"))
                    {
                        var rTgFeeQ = 0;
                        var rTgSuppFeeList = new List<Utility.Standard.Dto.IRP.SuppFeeDto>();

                        foreach (var cartInvPayDto in cartInvPayDtos)
                        {
                            var mcsIrSupplementDto = _irpRMSActivityService.getSupplementFromInvoiceNbr(cartInvPayDto.InvId);
                            if (mcsIrSupplementDto != null)
                            {
                                var suppFeeArr = _irpRMSActivityService.getSuppFeeFor(mcsIrSupplementDto.AccountNbr, mcsIrSupplementDto.FltNbr, mcsIrSupplementDto.FltExpCcYy, mcsIrSupplementDto.FltExpMm, mcsIrSupplementDto.SuppNbr);
                                var rTgSuppFeeDto = suppFeeArr.Where(a => a.AdmFeeType.Equals("RTG")).FirstOrDefault();
                                // This follows the same pattern as RVT, counting RTG vehicle rows
                                // for a PLT item.
                                if (rTgSuppFeeDto != null)
                                {
                                    var vehicleSuppFeeList = _irpRMSActivityService.getVehSuppFeeListbyFeeType(mcsIrSupplementDto.AccountNbr, mcsIrSupplementDto.FltNbr, 
                                        mcsIrSupplementDto.FltExpCcYy, mcsIrSupplementDto.FltExpMm, mcsIrSupplementDto.SuppNbr, "RTG");
                                    rTgSuppFeeList.Add(rTgSuppFeeDto);
                                    rTgFeeQ = vehicleSuppFeeList.Count;
                                }
                            }
                        }
                        var accountingEntryItemRepDto = convertAdminFeesToAcciuntingEntryItemDto(rTgFeeQ, "PLT", "REP", "COM", "RTG", null);
                        accountingEntryItemRepDto.AccountingEntryId = accountingEntrySuppFeeDto.Id;
                        _accountingEntryItemDao.insertAccountingEntryItemDto(accountingEntryItemRepDto);
                        accountingEntryItemList.Add(accountingEntryItemRepDto);
                    }

                    if (suppFeeDto.AdmFeeType.Equals("RCC"))
                    {
                        var rCcFeeQ = 0;
                        var rCcSuppFeeList = new List<Utility.Standard.Dto.IRP.SuppFeeDto>();
                        foreach (var cartInvPayDto in cartInvPayDtos)
                        {
                            var mcsIrSupplementDto = _irpRMSActivityService.getSupplementFromInvoiceNbr(cartInvPayDto.InvId);
                            if (mcsIrSupplementDto != null)
                            {
                                var suppFeeArr = _irpRMSActivityService.getSuppFeeFor(mcsIrSupplementDto.AccountNbr, mcsIrSupplementDto.FltNbr, mcsIrSupplementDto.FltExpCcYy, mcsIrSupplementDto.FltExpMm, mcsIrSupplementDto.SuppNbr);
                                var rCcSuppFeeDto = suppFeeArr.Where(a => a.AdmFeeType.Equals("RCC")).FirstOrDefault();
                                // This follows the same pattern again for RCC. Its item passes CAB
                                // and IRP where the other types pass PER, VAL or PLT and COM.
                                if (rCcSuppFeeDto != null)
                                {
                                    var vehicleSuppFeeList = _irpRMSActivityService.getVehSuppFeeListbyFeeType(mcsIrSupplementDto.AccountNbr, mcsIrSupplementDto.FltNbr, 
                                        mcsIrSupplementDto.FltExpCcYy, mcsIrSupplementDto.FltExpMm, mcsIrSupplementDto.SuppNbr, "RCC");
                                    rCcSuppFeeList.Add(rCcSuppFeeDto);
                                    rCcFeeQ = vehicleSuppFeeList.Count;
                                }
                            }
                        }
                        var accountingEntryItemRepDto = convertAdminFeesToAcciuntingEntryItemDto(rCcFeeQ, "CAB", "REP", "IRP", "RCC", null);
                        accountingEntryItemRepDto.AccountingEntryId = accountingEntrySuppFeeDto.Id;
                        _accountingEntryItemDao.insertAccountingEntryItemDto(accountingEntryItemRepDto);
                        accountingEntryItemList.Add(accountingEntryItemRepDto);
                    }
                    if (suppFeeDto.AdmFeeType.Equals("RTN"))
                    {

                        var rTnSuppFeeList = new List<Utility.Standard.Dto.IRP.SuppFeeDto>();

                        foreach (var cartInvPayDto in cartInvPayDtos)
                        {
                            var mcsIrSupplementDto = _irpRMSActivityService.getSupplementFromInvoiceNbr(cartInvPayDto.InvId);
                            if (mcsIrSupplementDto != null)
                            {
                                var suppFeeArr = _irpRMSActivityService.getSuppFeeFor(mcsIrSupplementDto.AccountNbr, mcsIrSupplementDto.FltNbr, mcsIrSupplementDto.FltExpCcYy, mcsIrSupplementDto.FltExpMm, mcsIrSupplementDto.SuppNbr);
                                var rTnSuppFeeDto = suppFeeArr.Where(a => a.AdmFeeType.Equals("RTN")).FirstOrDefault();
                                if (rTnSuppFeeDto != null)
                                {
                                    // Each invoice adds at most one row, the first RTN fee found,
                                    // so three invoices carrying RTN give a quantity of 3.
                                    rTnSuppFeeList.Add(rTnSuppFeeDto);
                                }
                            }
                        }
                        // The RTN quantity is the number of invoices that carry an RTN fee, not a
                        // vehicle count.
                        var accountingEntryItemRepDto = convertAdminFeesToAcciuntingEntryItemDto(rTnSuppFeeList.Count, "PLT", "REP", "COM", "RTN", null);
                        accountingEntryItemRepDto.AccountingEntryId = accountingEntrySuppFeeDto.Id;
                        _accountingEntryItemDao.insertAccountingEntryItemDto(accountingEntryItemRepDto);
                        accountingEntryItemList.Add(accountingEntryItemRepDto);
                    }
                }
                #endregion

                #region usd fees
                // Each USD fee type posts one N entry with a CAN alias and no item. This side has
                // no denial split.
                foreach (var UsFeeDto in mcsIrSupFeeUsdDtoList)
                {
                    // AdmFeeM is passed through ToString and ConvertToDecimal, as on the CAD side.
                    decimal admFeeAmt = StringUtil.ConvertToDecimal(UsFeeDto.AdmFeeM.ToString());
                    var accountingEntrySuppFeeDto = new AccountingEntryDto
                    {
                        DebitFlag = "N",
                        TransactionAmt = admFeeAmt,
                        CurrencyUomIdentifier = "USD",
                        AccountIdentifier = getAccountIdentifierForSuppFee(UsFeeDto.AdmFeeType),
                        AccountingTransactionId = accountingTransactionDto.Id
                    };

                    _accountingEntryDao.insertAccountingEntryDto(accountingEntrySuppFeeDto);
                    accountingEntryDtoList.Add(accountingEntrySuppFeeDto);

                    var accountingEntryAliasSuppFeeDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cartDto.Can);
                    accountingEntryAliasSuppFeeDto.AccountingEntryId = accountingEntrySuppFeeDto.Id;
                    _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasSuppFeeDto);
                    accountingEntryAliasDtoList.Add(accountingEntryAliasSuppFeeDto);
                }
                #endregion

                #region OO suppFee
                // O/O fees post one CAD N entry per merged fee type, each with a CAN alias and an
                // item.
                foreach (var oDSuppFeeDto in oDSuppFeeList)
                {
                    decimal admFeeAmt = oDSuppFeeDto.Adm_FeeAmount;
                    // ADJ fees are skipped here. The adjustment amounts were already booked from
                    // the invoice totals.
                    if (!StringUtil.equalsIgnoreCase(oDSuppFeeDto.Adm_FeeType, "ADJ"))
                    {
                        // No amount check is made, so the merged total is posted as it stands,
                        // whatever its sign.
                        var accountingEntrySuppFeeDto = new AccountingEntryDto
                        {
                            DebitFlag = "N",
                            TransactionAmt = admFeeAmt,
                            CurrencyUomIdentifier = "CAD",
                            AccountIdentifier = getAccountIdentifierForSuppFee(oDSuppFeeDto.Adm_FeeType),
                            AccountingTransactionId = accountingTransactionDto.Id
                        };

                        _accountingEntryDao.insertAccountingEntryDto(accountingEntrySuppFeeDto);
                        accountingEntryDtoList.Add(accountingEntrySuppFeeDto);

                        var accountingEntryAliasSuppFeeDto = converBaseAndAdminFeesToAccountingEntryAliasDto(cartDto.Can);
                        accountingEntryAliasSuppFeeDto.AccountingEntryId = accountingEntrySuppFeeDto.Id;
                        _accountingEntryAliasDao.insertAccountingEntryAliasDto(accountingEntryAliasSuppFeeDto);
                        accountingEntryAliasDtoList.Add(accountingEntryAliasSuppFeeDto);

                        // The supplement is fetched again for each fee type so that its details go
                        // on the item.
                        var oDSupplementDto = _ooRMSActivityService.getSupplement(
                            oDSuppFeeDto.AccountNbr,
                            oDSuppFeeDto.PermitCode,
                            oDSuppFeeDto.PermitYear,
                            oDSuppFeeDto.PermitSeqNbr,
                            oDSuppFeeDto.SuppNbr,
                            oDSuppFeeDto.PermitMm
                        );

                        //Alias Item for Fees
                        var accountingEntryItemAdminDto = convertAdminFeesToAcciuntingEntryItemDto(ooPermitCount, "ADM", "FEE", "OO", "ADM", oDSupplementDto);
                        // Every O/O fee item gets ooPermitCount, the cart-wide total, as its
                        // quantity.
                        accountingEntryItemAdminDto.AccountingEntryId = accountingEntrySuppFeeDto.Id;
                        _accountingEntryItemDao.insertAccountingEntryItemDto(accountingEntryItemAdminDto);
                        accountingEntryItemList.Add(accountingEntryItemAdminDto);

                    }
                }
                #endregion

                // The control table call takes lists, so the single transaction is wrapped in one
                // here.
                var accountingTransactionDtos = new List<AccountingTransactionDto>();
                accountingTransactionDtos.Add(accountingTransactionDto);

                var accTransactionAliasDtoes = new List<AccountingTransactionAliasDto>();
                // AddRange copies the references from the caller's alias list into this new list.
                accTransactionAliasDtoes.AddRange(accTransactionAliasDto);
                // The control table is written before the balance check, so the entries are stored
                // whether or not they balance.
                insertUpdateAccountingControlTable(accountingTransactionDtos, accTransactionAliasDtoes, accountingEntryDtoList, accountingEntryAliasDtoList, accountingEntryItemList);

                //Adding the validation balance for Accouting entry
                var totalDebitCad = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("N") && a.CurrencyUomIdentifier.Equals("CAD")).Sum(a => a.TransactionAmt);
                // N entries are summed into the totalDebit values and Y entries into the
                // totalCredit values, per currency. Entries with any other flag or currency are
                // left out of both.
                var totalCreditCad = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("Y") && a.CurrencyUomIdentifier.Equals("CAD")).Sum(a => a.TransactionAmt); ;
                var totalDebitUsd = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("N") && a.CurrencyUomIdentifier.Equals("USD")).Sum(a => a.TransactionAmt);
                var totalCreditUsd = accountingEntryDtoList.Where(a => a.DebitFlag.Equals("Y") && a.CurrencyUomIdentifier.Equals("USD")).Sum(a => a.TransactionAmt);
                // This is exact decimal equality: 350 against 350.00 gives "Yes", while 350
                // against 349.99 gives "No".
                var checkBalanceCad = totalDebitCad == totalCreditCad ? "Yes" : "No";
                var checkBalanceUsd = totalDebitUsd == totalCreditUsd ? "Yes" : "No";
                // These are fixed-width balance columns that continue the last invoice line:
                // 14-wide sums and 9-wide centred Yes/No flags for CAD and then USD.
                var detailValidatingBalanceAccountingEntry = StringUtil.leftPad(totalDebitCad.ToString(), 14) + StringUtil.leftPad("", 4) + StringUtil.leftPad(totalCreditCad.ToString(), 14) + StringUtil.leftPad("", 4)
                          + StringUtil.center(checkBalanceCad.ToString(), 9) + StringUtil.leftPad("", 3) + StringUtil.leftPad(totalDebitUsd.ToString(), 14) + StringUtil.leftPad("", 4) + StringUtil.leftPad(totalCreditUsd.ToString(), 14) + StringUtil.leftPad("", 4) + StringUtil.center(checkBalanceUsd.ToString(), 9) + StringUtil.leftPad("", 3);
                // Append continues the unterminated last invoice line, and the AppendLine after it
                // ends this cart's row.
                responseDto.RmsBatchResponse.Info.Append(detailValidatingBalanceAccountingEntry);
                responseDto.RmsBatchResponse.Info.AppendLine();

                //Adding the TOTAL amount section
                triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitCad += totalCreditCad;
                // Only the Y sums are added to the date triplet, in both currencies, and always to
                // the last triplet in the list.
                triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitUsd += totalCreditUsd;

                // The count is the number of entries, aliases and items written, plus a fixed 7.
                totalAccountingEntryDetailsCount = accountingEntryDtoList.Count + accountingEntryAliasDtoList.Count + accountingEntryItemList.Count + 7;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. Nothing is written to the batch report,
                // and the count stays at 0.
                logger.fatal("Exception in RMSServiceImpl.insertAccountingEntryDetails():" + ex);
            }

            logger.debug("Exiting RMSServiceImpl.insertAccountingEntryDetails()");
            // A successful run returns at least 7, so 0 marks a run that failed.
            return totalAccountingEntryDetailsCount;
        }
    }
    
}
