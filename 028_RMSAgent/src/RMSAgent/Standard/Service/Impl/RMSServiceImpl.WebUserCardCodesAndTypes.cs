/*
 * Maps card data from web-user payments to account codes and short card-type letters, and builds
 * credit accounting entries for denial fees. Most lookups fetch a McsOnMpgResponseDto by
 * transaction id through _entRMSActivityService and switch on its CardType. When that card type is
 * unmatched, the account-code methods fall back to the caller's mvWebPayCardType code. The four
 * account-code methods share one shape and differ only in the codes they return, and the two Usd
 * variants have no AMEX case. getAcccountingEntryForDenial writes each entry through
 * _accountingEntryDao as it builds it, so inserts are issued before the list is returned.
 */
using RMSAgent.Standard.Dao;
using RMSAgent.Standard.Dto;
using RMSAgent.Standard.RMSOutBound.Service;
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml.Schema;
using System.Xml.Serialization;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using McsDenialFeeDetailDto = Utility.Standard.Dto.Enterprise.McsDenialFeeDetailDto;
using Utility.Standard.Dto.OO.Vo;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace RMSAgent.Standard.Service.Impl
{
    public partial class RMSServiceImpl : RMSService
    {
        /// <summary>
        /// Builds one credit entry per denial fee detail, inserts it at once and adds it to the
        /// result. An empty input list inserts nothing and returns an empty list. If an insert
        /// throws partway, the loop stops after the earlier inserts have already been issued.
        /// </summary>
        private List<AccountingEntryDto> getAcccountingEntryForDenial(
            List<McsDenialFeeDetailDto> mcsDenialFeeDtoList, AccountingTransactionDto accTransDto)
        {
            List<AccountingEntryDto> resultList = new List<AccountingEntryDto>();

            foreach (McsDenialFeeDetailDto mcsDenialFeeDetailDto in mcsDenialFeeDtoList)
            {
                AccountingEntryDto accountingEntryDto = new AccountingEntryDto();
                // Credit
                accountingEntryDto.DebitFlag = "N";
                // The entry amount is the sum of the admin, penalty and base amounts, so 10 + 5 +
                // 100 gives 115.
                accountingEntryDto.TransactionAmt = mcsDenialFeeDetailDto.XmlAdminAmount +
                                                    mcsDenialFeeDetailDto.XmlPenaltyAmount +
                                                    mcsDenialFeeDetailDto.XmlAmount;
                accountingEntryDto.CurrencyUomIdentifier = "CAD";
                // Ties each entry to the given transaction, so accTransDto must already carry its
                // Id when this runs.
                accountingEntryDto.AccountingTransactionId = accTransDto.Id;
                // The account is chosen from the detail's fee type rather than from any card data.
                accountingEntryDto.AccountIdentifier = getAccountIdentifierForSuppFee(mcsDenialFeeDetailDto.AdmFeeType);
                _accountingEntryDao.insertAccountingEntryDto(accountingEntryDto);
                resultList.Add(accountingEntryDto);
            }

            return resultList;
        }

        /// <summary>
        /// The stored response's CardType is checked first. Only when it is none of AMEX,
        /// MASTERCARD or VISA is mvWebPayCardType consulted, where MC and VI give the same codes as
        /// MASTERCARD and VISA and anything else gives "0000". If no response is found, the initial
        /// empty string is returned, not "0000".
        /// </summary>
        String getCreditCardAccountCodeForWebUser(String transactionId,
            String mvWebPayCardType)
        {
            McsOnMpgResponseDto mcsOnMpgResponseDto = _entRMSActivityService.getMcsOnMpgResponseDto(transactionId);
            String accountIdentifier = "";
            if (mcsOnMpgResponseDto != null)
            {
                switch (mcsOnMpgResponseDto.CardType)
                {
                    case "AMEX": accountIdentifier = "0195"; break;
                    case "MASTERCARD": accountIdentifier = "0197"; break;
                    case "VISA": accountIdentifier = "0198"; break;
                    default:
                        switch (mvWebPayCardType)
                        {
                            case "MC": accountIdentifier = "0197"; break;
                            case "VI": accountIdentifier = "0198"; break;
                            default: accountIdentifier = "0000"; break;
                        }

                        break;
                }
            }

            return accountIdentifier;
        }

        /// <summary>
        /// Uses the same two-level lookup with different codes and no AMEX case. A response
        /// CardType of AMEX therefore reaches the inner switch: with mvWebPayCardType "AX" the
        /// result is "0000".
        /// </summary>
        String getCreditCardAccountCodeForWebUserUsd(String transactionId,
            String mvWebPayCardType)
        {
            McsOnMpgResponseDto mcsOnMpgResponseDto = _entRMSActivityService.getMcsOnMpgResponseDto(transactionId);
            String accountIdentifier = "";
            if (mcsOnMpgResponseDto != null)
            {
                switch (mcsOnMpgResponseDto.CardType)
                {
                    case "MASTERCARD": accountIdentifier = "0302"; break;
                    case "VISA": accountIdentifier = "0303"; break;
                    default:
                        switch (mvWebPayCardType)
                        {
                            case "MC": accountIdentifier = "0302"; break;
                            case "VI": accountIdentifier = "0303"; break;
                            default: accountIdentifier = "0000"; break;
                        }

                        break;
                }
            }

            return accountIdentifier;
        }


        /// <summary>
        /// Uses the same two-level lookup as getCreditCardAccountCodeForWebUser but with a separate
        /// code set. For example, CardType "OTHER" with mvWebPayCardType "VI" yields "0203".
        /// </summary>
        public string getCreditCardAccountCodeforDepositForWebUser(String transactionId,
            String mvWebPayCardType)
        {
            McsOnMpgResponseDto mcsOnMpgResponseDto = _entRMSActivityService.getMcsOnMpgResponseDto(transactionId);
            String accountIdentifier = "";
            if (mcsOnMpgResponseDto != null)
            {
                switch (mcsOnMpgResponseDto.CardType)
                {
                    case "AMEX": accountIdentifier = "0200"; break;
                    case "MASTERCARD": accountIdentifier = "0202"; break;
                    case "VISA": accountIdentifier = "0203"; break;
                    default:
                        switch (mvWebPayCardType)
                        {
                            case "MC": accountIdentifier = "0202"; break;
                            case "VI": accountIdentifier = "0203"; break;
                            default: accountIdentifier = "0000"; break;
                        }

                        break;
                }
            }

            return accountIdentifier;
        }


        /// <summary>
        /// Mirrors getCreditCardAccountCodeForWebUserUsd with its own codes. AMEX can only reach a
        /// code through the mvWebPayCardType fallback.
        /// </summary>
        public string getCreditCardAccountCodeforDepositForWebUserUsd(String transactionId,
            String mvWebPayCardType)
        {
            McsOnMpgResponseDto mcsOnMpgResponseDto = _entRMSActivityService.getMcsOnMpgResponseDto(transactionId);
            String accountIdentifier = "";
            if (mcsOnMpgResponseDto != null)
            {
                switch (mcsOnMpgResponseDto.CardType)
                {
                    case "MASTERCARD": accountIdentifier = "0297"; break;
                    case "VISA": accountIdentifier = "0298"; break;
                    default:
                        switch (mvWebPayCardType)
                        {
                            case "MC": accountIdentifier = "0297"; break;
                            case "VI": accountIdentifier = "0298"; break;
                            default: accountIdentifier = "0000"; break;
                        }

                        break;
                }
            }

            return accountIdentifier;
        }

        /// <summary>
        /// Passes at most the first four characters to AppUtil.getCreditCardType, so
        /// "1234********5678" becomes "1234" and a shorter string is passed whole. The result is
        /// reduced to a single letter: A, M or V, or empty for any other type.
        /// </summary>
        public string getCreditCardType(string creditCardMaskNumber)
        {
            string startBytes = creditCardMaskNumber.Length >= 4
                ? creditCardMaskNumber.Substring(0, 4)
                : creditCardMaskNumber;
            string cardType = AppUtil.getCreditCardType(startBytes);
            String vicsType = "";
            switch (cardType)
            {
                case "AMEX":
                {
                    vicsType = "A";
                    break;
                }
                case "MASTERCARD":
                {
                    vicsType = "M";
                    break;
                }
                case "VISA":
                {
                    vicsType = "V";
                    break;
                }
                default:
                {
                    vicsType = "";
                    break;
                }
            }

            return vicsType;
        }

        /// <summary>
        /// Returns the same letters as getCreditCardType, but reads them from the stored response's
        /// CardType instead of a card number. A missing response and an unmatched type both give an
        /// empty result.
        /// </summary>
        public string getCreditCardTypeForWebUser(String transactionId)
        {
            McsOnMpgResponseDto mcsOnMpgResponseDto = _entRMSActivityService.getMcsOnMpgResponseDto(transactionId);
            string vicsType = "";

            if (mcsOnMpgResponseDto != null)
            {
                switch (mcsOnMpgResponseDto.CardType)
                {
                    case "AMEX":
                    {
                        vicsType = "A";
                        break;
                    }
                    case "MASTERCARD":
                    {
                        vicsType = "M";
                        break;
                    }
                    case "VISA":
                    {
                        vicsType = "V";
                        break;
                    }
                    default:
                    {
                        vicsType = "";
                        break;
                    }
                }
            }

            return vicsType;
        }

        /// <summary>
        /// Only the two debit card types map, each to a two-letter code. A VISA response gives an
        /// empty result here but "V" from getCreditCardTypeForWebUser.
        /// </summary>
        public string getDebitCardTypeForWebUser(String transactionId)
        {
            McsOnMpgResponseDto mcsOnMpgResponseDto = _entRMSActivityService.getMcsOnMpgResponseDto(transactionId);
            string vicsType = "";

            if (mcsOnMpgResponseDto != null)
            {
                switch (mcsOnMpgResponseDto.CardType)
                {
                    case "DEBITMASTERCARD":
                    {
                        vicsType = "MD";
                        break;
                    }
                    case "VISADEBIT":
                    {
                        vicsType = "PV";
                        break;
                    }
                    default:
                    {
                        vicsType = "";
                        break;
                    }
                }
            }

            return vicsType;
        }

        /// <summary>
        /// Plain holder pairing an amount with a permit type, with no validation. Amount stays 0
        /// and PermitType stays null until they are set.
        /// </summary>
        public class PaidPermitSuplements
        {
            private decimal amount;
            private string pertmitType;

            public decimal Amount
            {
                get { return this.amount; }
                set { this.amount = value; }
            }


            public string PermitType
            {
                get { return this.pertmitType; }
                set { this.pertmitType = value; }
            }
        }

        /// <summary>
        /// Holds audit action values as compile-time string constants, so each use site has the
        /// value inlined.
        /// </summary>
        public class AuditAction
        {
            public const string CLOSED = "CLOSED";
            public const string REOPEND = "REOPEND";
            public const string RECLOSED = "RCLOSED";
        }
    }
}
