/*
 * Maps a masked card number to a four-character account code, in four variants for payment and
 * deposit, each with a Usd counterpart. It also runs an audit-fee batch into RMS for a payment
 * date. That batch fetches audit fee rows and skips those already batched in the request mode. For
 * each remaining fee it inserts a batch row, an accounting transaction and an alias, then hands
 * off to an entry-detail helper chosen by the audit action, and marks the batch row processed.
 * Report text builds up in RmsBatchResponse.Info. The instance fields seperatorLength and
 * triplet4CreditDebit are shared with other helpers and cleared before each return path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Rms;
using RMSAgent.Standard.Service.Impl;

using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using RMSAgent.Standard.Dao;

using RMSAgent.Standard.Dto;

using GenDataLayer.Standard.Dao;
using RMSAgent.Standard.RMSOutBound.Service;

namespace RMSAgent.Standard.Service.Impl
{
    public partial class RMSServiceImpl : RMSService
    {
        /// <summary>
        /// The card type comes from Constants.AppUtil.getCreditCardType applied to the first four
        /// characters. A recognised type picks the code directly; any other result falls back to
        /// the web-pay card type. For example, if the card type is not "AMEX", "MASTERCARD" or
        /// "VISA" and mvWebPayCardType is "VI", the result is "0198". Both switches compare
        /// case-sensitively.
        /// </summary>
        public string getCreditCardAccountCodeforPayTypes(string creditCardMaskNumber, string mvWebPayCardType)
        {
            // A mask shorter than four characters is passed whole, so "12" is classified as "12".
            // A null mask throws on Length before any lookup.
            String first4DigitOfCreditCardNumber = (creditCardMaskNumber.Length >= 4) ? creditCardMaskNumber.Substring(0, 4) : creditCardMaskNumber;
            String creditCardType = Constants.AppUtil.getCreditCardType(first4DigitOfCreditCardNumber);
            String accountCode = "";
            switch (creditCardType)
            {
                case "AMEX":
                    accountCode = "0195";
                    break;
                case "MASTERCARD":
                    accountCode = "0197";
                    break;
                case "VISA":
                    accountCode = "0198";
                    break;
                // Only the exact web-pay values "MC" and "VI" are mapped here; anything else,
                // including null or lowercase, yields "0000".
                default:
                    switch (mvWebPayCardType)
                    {
                        case "MC":
                            accountCode = "0197";
                            break;
                        case "VI":
                            accountCode = "0198";
                            break;
                        default:
                            accountCode = "0000";
                            break;
                    }
                    break;
            }
            return accountCode;
        }


        /// <summary>
        /// Same flow as the payment lookup but with no AMEX case. A card typed "AMEX" therefore
        /// falls through to the web-pay fallback and gets "0000" unless mvWebPayCardType is "MC" or
        /// "VI".
        /// </summary>
        public string getCreditCardAccountCodeforPayTypesUsd(string creditCardMaskNumber, string mvWebPayCardType)
        {
            String first4DigitOfCreditCardNumber = (creditCardMaskNumber.Length >= 4) ? creditCardMaskNumber.Substring(0, 4) : creditCardMaskNumber;
            String creditCardType = Constants.AppUtil.getCreditCardType(first4DigitOfCreditCardNumber);

            String accountCode = "";
            switch (creditCardType)
            {
                case "MASTERCARD":
                    accountCode = "0302";
                    break;
                case "VISA":
                    accountCode = "0303";
                    break;
                default:
                    switch (mvWebPayCardType)
                    {
                        case "MC":
                            accountCode = "0302";
                            break;
                        case "VI":
                            accountCode = "0303";
                            break;
                        default:
                            accountCode = "0000";
                            break;
                    }
                    break;
            }
            return accountCode;
        }

        /// <summary>
        /// Deposit counterpart of the payment lookup, with the same three card types, fallback and
        /// "0000" default but its own codes.
        /// </summary>
        public string getCreditCardAccountCodeforDeposit(string creditCardMaskNumber, string mvWebPayCardType)
        {
            String first4DigitOfCreditCardNumber = (creditCardMaskNumber.Length >= 4) ? creditCardMaskNumber.Substring(0, 4) : creditCardMaskNumber;
            String creditCardType = Constants.AppUtil.getCreditCardType(first4DigitOfCreditCardNumber);
            String accountCode = "";
            switch (creditCardType)
            {
                case "AMEX":
                    accountCode = "0200";
                    break;
                case "MASTERCARD":
                    accountCode = "0202";
                    break;
                case "VISA":
                    accountCode = "0203";
                    break;
                default:
                    switch (mvWebPayCardType)
                    {
                        case "MC":
                            accountCode = "0202";
                            break;
                        case "VI":
                            accountCode = "0203";
                            break;
                        default:
                            accountCode = "0000";
                            break;
                    }
                    break;
            }
            return accountCode;
        }

        /// <summary>
        /// Usd deposit lookup; like the Usd payment variant it has no AMEX case, so AMEX depends on
        /// the web-pay fallback.
        /// </summary>
        public string getCreditCardAccountCodeforDepositUsd(string creditCardMaskNumber, string mvWebPayCardType)
        {
            String first4DigitOfCreditCardNumber = (creditCardMaskNumber.Length >= 4) ? creditCardMaskNumber.Substring(0, 4) : creditCardMaskNumber;
            String creditCardType = Constants.AppUtil.getCreditCardType(first4DigitOfCreditCardNumber);

            String accountCode = "";
            switch (creditCardType)
            {
                case "MASTERCARD":
                    accountCode = "0297";
                    break;
                case "VISA":
                    accountCode = "0298";
                    break;
                default:
                    switch (mvWebPayCardType)
                    {
                        case "MC":
                            accountCode = "0297";
                            break;
                        case "VI":
                            accountCode = "0298";
                            break;
                        default:
                            accountCode = "0000";
                            break;
                    }
                    break;
            }
            return accountCode;
        }


        /// <summary>
        /// The pay type is matched case-insensitively against eight codes; a match gives "CI", so
        /// "ciipr" also gives "CI", and any other value gives "T".
        /// </summary>
        private string getAliasTypeIdentifierForPayTypes(string Paytype)
        {
            string aliasTypeIdentifier = "";

            if (StringUtil.equalsIgnoreCaseOr(
                    Paytype, "CIIPR", "UIIPR", "CIISC", "UIISC", "CIOPR", "UIOPR", "CIOSC", "UIOSC"))
            {
                aliasTypeIdentifier = "CI";
            }
            else
            {
                aliasTypeIdentifier = "T";
            }
            return aliasTypeIdentifier;
        }

        /// <summary>
        /// Processes every audit fee up to request.PaymentDate that has no batch row for
        /// request.Mode, writing batch, transaction and alias rows plus a fixed-width report line
        /// for each one. The result is returned in an RMSResponseDto. It is never thrown out:
        /// failures are caught and recorded in ErrorCode and ErrorMsg.
        /// </summary>
        public RMSResponseDto insertAuditDetailsIntoRMS(RMSRequestDto request)
        {
            logger.debug("Entering RMSServiceImpl.insertAuditDetailsIntoRMS()");
            logger.info("Entering RMSServiceImpl.insertAuditDetailsIntoRMS()");
            RMSResponseDto rmsResponseDto = new RMSResponseDto();
            rmsResponseDto.RmsBatchResponse = new BatchResponse();
            // SuccessFlag starts false and is set true only by the ErrorCode check after the loop.
            rmsResponseDto.RmsBatchResponse.SuccessFlag = false;
            rmsResponseDto.RmsBatchResponse.AddPara("request", request);
            // The batch logger collects messages on every path; the finally block writes them out
            // under the audit file name.
            BatchLogger batchLogger = new BatchLogger("RmsBatchProcessDetails");
            try
            {
                batchLogger.CommonProcess("Entering insertAuditDetailsIntoRMS().");
                // DateTime.MinValue, the default for an unset DateTime, is treated as no run date:
                // no query runs and only the "No Records found for Audit." message is set.
                if (request.PaymentDate != DateTime.MinValue)
                {
                    rmsResponseDto.RmsBatchResponse.Info.AppendLine("Entered in RMSServiceImpl.insertAuditDetailsIntoRMS()");
                    rmsResponseDto.RmsBatchResponse.Info.AppendLine("Audit-RMS Run Date : " + request.PaymentDate.ToString());
                    rmsResponseDto.RmsBatchResponse.Info.AppendLine(StringUtil.center("AUDIT FEE ID.", 14)
                        + StringUtil.center("ACCOUNT NO", 10) + StringUtil.center("RIN.", 14)
                        + StringUtil.center("RELEASE DATE", 14) + StringUtil.center("CASE NUMBER", 30)
                        + StringUtil.center("CRED. AMT. CAD", 18) + StringUtil.center("DEBT. AMT. CAD", 18)
                        + StringUtil.center("MATCH CAD", 12) + StringUtil.center("CRED. AMT. USD", 18)
                        + StringUtil.center("DEBT. AMT. USD", 18) + StringUtil.center("MATCH USD", 10));
                    rmsResponseDto.RmsBatchResponse.Info.AppendLine(StringUtil.center("___________", 14)
                        + StringUtil.center("_______", 10) + StringUtil.center("___________", 14)
                        + StringUtil.center("____________", 14) + StringUtil.center("______________", 30)
                        + StringUtil.center("______________", 18) + StringUtil.center("______________", 18)
                        + StringUtil.center("_________", 12) + StringUtil.center("______________", 18)
                        + StringUtil.center("______________", 18) + StringUtil.center("_________", 10));
                    seperatorLength = 210;
                    // The lower bound is DateTime.MinValue, so the query has no start limit and
                    // the range is bounded only by the payment date.
                    List<McsIrAuditfeesDto> mcsIrAuditfees = _irpRMSActivityService.getMcsIrAuditFessDtosByDate(DateTime.MinValue, request.PaymentDate);
                    // TotalRecords counts every fetched fee, including ones skipped below because
                    // they were already batched, so it can exceed SuccessRecords.
                    rmsResponseDto.RmsBatchResponse.TotalRecords = mcsIrAuditfees.Count;
                    if (mcsIrAuditfees.Count > 0)
                    {
                        foreach (McsIrAuditfeesDto mcsIrAuditfeesDto in mcsIrAuditfees)
                        {
                            // Fees that already have a batch row for this mode are skipped.
                            // Rerunning the same date and mode therefore does not insert duplicate
                            // transactions for them.
                            if (NotExistInMcsRMSBatch(mcsIrAuditfeesDto.Id, request.Mode))
                            {
                                // The batch row is inserted first, and its ScanNbr is then passed
                                // into the accounting transaction, which ties the two together.
                                McsRmsBatchDto mcsRmsBatchDto = ConvertToMcsRmsBatchDto(mcsIrAuditfeesDto.Id, request);
                                _mcsRmsBatchDao.insertMcsRmsBatchDto(mcsRmsBatchDto);
                                
                                McsIrAuditsDto mcsIrAuditsDto = _irpRMSActivityService.getMcsIrAuditsDto(mcsIrAuditfeesDto.Auditid);
                                // The audit transaction is always built for office "002" with
                                // operator "0".
                                AccountingTransactionDto accountingTransactionDto = convertToAccountingTransactionDtoForAudit(request, "002", "0", mcsRmsBatchDto.ScanNbr, mcsIrAuditfeesDto);
                                _accountingTransactionDao.insertAccountingTransactionDto(accountingTransactionDto);
                                AccountingTransactionAliasDto accountingTransactionAliasDto = convertToAccountingTransactionAliasDto(mcsIrAuditsDto.Irpaccount);
                                // The alias is linked through the transaction's Id, read after the
                                // transaction insert, so the alias insert has to stay after it.
                                accountingTransactionAliasDto.AccountingTransactionId = accountingTransactionDto.Id;
                                _accountingTransactionAliasDao.insertAccountingTransactionAliasDto(accountingTransactionAliasDto);
                                int counForPSTRecords = 0;
                             
                                // Every fee in one call has the same payment date, so only the
                                // first processed fee adds a triplet with zero CAD and USD debits.
                                // printPaymentDateTotalInLogger runs just before that add.
                                if (!triplet4CreditDebit.Any(a => a.PaymentDate.Equals(StringUtil.DateToString(request.PaymentDate))))
                                {
                                    TripletVo tripletVo = new TripletVo();
                                    tripletVo.PaymentDate = StringUtil.DateToString(request.PaymentDate);
                                    tripletVo.DebitCad = decimal.Zero;
                                    tripletVo.DebitUsd = decimal.Zero;

                                    printPaymentDateTotalInLogger(rmsResponseDto);
                                    triplet4CreditDebit.Add(tripletVo);
                                }
                                // The fixed-width row prefix is fee id 10, gap 4, account 6, gap
                                // 4, RIN 10, gap 6, centred date 10, gap 4, centred case number 26
                                // and gap 4, 84 characters in all.
                                String infoString = StringUtil.leftPad(mcsIrAuditfeesDto.Id.ToString(), 10) + StringUtil.leftPad(string.Empty, 4) +
                                    StringUtil.leftPad(mcsIrAuditsDto.Irpaccount.ToString(), 6) + StringUtil.leftPad(string.Empty, 4) +
                                    StringUtil.leftPad(mcsIrAuditsDto.Rin.ToString(), 10) + StringUtil.leftPad(string.Empty, 6) +
                                    StringUtil.center(StringUtil.DateToString(request.PaymentDate), 10) + StringUtil.leftPad(string.Empty, 4) +
                                    StringUtil.center((mcsIrAuditsDto.Casenumber).ToString(), 26) + StringUtil.leftPad(string.Empty, 4)
                                    ;
                                // Append, not AppendLine, leaves the row open, so the next text
                                // written to Info continues on the same line.
                                rmsResponseDto.RmsBatchResponse.Info.Append(infoString);
                                counForPSTRecords++;
                                // SuccessRecords counts fees that reached this point, before their
                                // entry details are written.
                                rmsResponseDto.RmsBatchResponse.SuccessRecords++;

                                int recordCount = 0;
                                // The audit action is compared case-sensitively against "CLOSED",
                                // "REOPEND" and "RCLOSED". Any other value inserts no entry
                                // details and leaves recordCount at 0, and a null action throws
                                // here.
                                if (mcsIrAuditfeesDto.Auditaction.Equals("CLOSED"))
                                {
                                    recordCount = insertAccountingEntryDetailsForClosedAuditRecord(accountingTransactionDto, accountingTransactionAliasDto,
                                        mcsIrAuditfeesDto, mcsIrAuditsDto, rmsResponseDto);
                                }
                                else if (mcsIrAuditfeesDto.Auditaction.Equals("REOPEND"))
                                {
                                    recordCount = insertAccountingEntryDetailsForReopenedAuditRecord(accountingTransactionDto, accountingTransactionAliasDto,
                                        mcsIrAuditfeesDto, mcsIrAuditsDto, rmsResponseDto);
                                }
                                else if (mcsIrAuditfeesDto.Auditaction.Equals("RCLOSED"))
                                {
                                    recordCount = insertAccountingEntryDetailsForReClosedAuditRecord(accountingTransactionDto, accountingTransactionAliasDto,
                                        mcsIrAuditfeesDto, mcsIrAuditsDto, rmsResponseDto);
                                }

                                mcsRmsBatchDto.Status = Constants.RMSBatchStatus.PROCESSED;
                                // The helper's count is raised by 2. For example, a helper
                                // returning 3 stores 5, and an unmatched action stores 2.
                                mcsRmsBatchDto.RecordCount = (recordCount + 2);
                                mcsRmsBatchDto.LastUpdUserid = "RMS";
                                mcsRmsBatchDto.LastUpdTs = DateTime.Now;
                                _mcsRmsBatchDao.updateMcsRmsBatchDto(mcsRmsBatchDto);
                                // Each processed fee overwrites ScanNbr, so the response carries
                                // the scan number of the last batch row processed.
                                rmsResponseDto.ScanNbr = mcsRmsBatchDto.ScanNbr;
                            }
                        }
                    }
                    else
                    {
                        rmsResponseDto.RmsBatchResponse.MessageToUser = "No Records found for Audit Release Date " + StringUtil.DateToString(request.PaymentDate) + ".";
                    }
                }
                else
                {
                    rmsResponseDto.RmsBatchResponse.MessageToUser = "No Records found for Audit.";
                }

                // The entry-detail helpers receive rmsResponseDto, so ErrorCode is read from it
                // after the loop rather than assumed to be 0.
                if (rmsResponseDto.ErrorCode == 0)
                {
                    rmsResponseDto.RmsBatchResponse.SuccessFlag = true;
                    batchLogger.CommonProcess(rmsResponseDto.ErrorCode + "- No Error(s) found. Process executed successfully.");
                }
                else
                {
                    batchLogger.CommonProcess(rmsResponseDto.ErrorCode.ToString());
                    batchLogger.CommonProcess(rmsResponseDto.ErrorMsg);
                }
                // This also covers the unset-date case and a run in which every fetched fee was
                // already batched.
                if (rmsResponseDto.RmsBatchResponse.SuccessRecords == 0)
                {
                    rmsResponseDto.RmsBatchResponse.Info.AppendLine();
                    rmsResponseDto.RmsBatchResponse.Info.AppendLine("No Data Found.");
                }
                rmsResponseDto.RmsBatchResponse.Info.AppendLine();
                rmsResponseDto.RmsBatchResponse.Info.AppendLine("Exiting from RMSServiceImpl.insertAuditDetailsIntoRMS()");
                batchLogger.CommonProcess(rmsResponseDto.RmsBatchResponse.toString());
                batchLogger.CommonProcess("End - RMSServiceImpl.insertAuditDetailsIntoRMS().");
                // The separator width and the per-date triplets are instance state shared by the
                // report helpers; they are reset here and again after an exception, so they do not
                // carry into the next call on this instance.
                seperatorLength = 0;
                triplet4CreditDebit.Clear();
            }
            catch (Exception e)
            {
                // Nothing in this method undoes rows inserted before the failure. Batch rows for
                // earlier fees keep their updated status, and the current fee's batch row is left
                // as inserted.
                logger.fatal("Exception in RMSServiceImpl.insertAuditDetailsIntoRMS():" + e);
                rmsResponseDto.ErrorCode = 1;
                // cartId is an instance field, so its current value is included in the message.
                rmsResponseDto.ErrorMsg = e.Message + " for CartID = " + cartId;
                // The mainframe user note is added only when userIdOfMainFrameUserIdBlank holds a
                // non-empty name.
                if (userIdOfMainFrameUserIdBlank != string.Empty)
                {
                    rmsResponseDto.ErrorMsg = rmsResponseDto.ErrorMsg + ", Mainframe Userid should be required for user '" + userIdOfMainFrameUserIdBlank + "'";

                }
                // SuccessFlag is false after an exception; ErrorCode also tells failure from
                // success.
                rmsResponseDto.RmsBatchResponse.SuccessFlag = false;
                seperatorLength = 0;
                triplet4CreditDebit.Clear();
                batchLogger.CommonProcess("Exception in RMSServiceImpl.insertAuditDetailsIntoRMS()");
                batchLogger.CommonProcess(rmsResponseDto.ErrorCode.ToString());
                batchLogger.CommonProcess(rmsResponseDto.ErrorMsg);
                batchLogger.CommonProcess("Exception Message:" + e.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                rmsResponseDto.RmsBatchResponse.Info.Append("Exception while RMSServiceImpl.insertAuditDetailsIntoRMS()" + e.Message);
                rmsResponseDto.RmsBatchResponse.InsertException(e);
            }
            finally
            {
                // Runs on both the success path and the exception path, so the audit log file is
                // written once per call.
                batchLogger.CommonProcess("Exiting RMSServiceImpl.insertAuditDetailsIntoRMS().");
                logger.info("Exiting RMSServiceImpl.insertAuditDetailsIntoRMS().");
                if (batchLogger != null) batchLogger.DisplayLogByDiffFileNameSingFolder("RMSBatchProcess_Audit");
            }
            return rmsResponseDto;
        }

        /// <summary>
        /// Builds, without saving, the transaction header for one audit fee; the caller inserts it.
        /// The audit record is fetched again here by Auditid to build the source identifier.
        /// </summary>
        private AccountingTransactionDto convertToAccountingTransactionDtoForAudit(RMSRequestDto request, string officeId, string operatorId, int scanNbr, McsIrAuditfeesDto auditFeeDto)
        {
            // When no location matches the office id, the region falls back to "C".
            CdLocationDto cdLocationDto = _cdLocationDao.getCdLocationDto(officeId);
            McsIrAuditsDto mcsIrAuditsDto = _irpRMSActivityService.getMcsIrAuditsDto(auditFeeDto.Auditid);


            AccountingTransactionDto accountingTransactionDto = new AccountingTransactionDto();
            // PadLeft only widens the value: "2" becomes "002", and "002" is unchanged.
            accountingTransactionDto.OfficeIdentifier = officeId.PadLeft(3, '0');
            accountingTransactionDto.OperatorIdentifier = operatorId;
            // The effective and business dates both come from the fee's arrival date, while the
            // system datetime is the batch payment date.
            accountingTransactionDto.SourceEffectiveDate = auditFeeDto.Arrivaldate;
            accountingTransactionDto.SourceBusinessDate = auditFeeDto.Arrivaldate;
            accountingTransactionDto.SourceSystemDatetime = request.PaymentDate;
            // The identifier joins "ON", account padded to 5, fleet padded to 3, "900", expiry
            // year minus 2000 padded to 2, month padded to 2 and case number padded to 7. Account
            // 123, fleet 4, year 2031, month 7 and case 4567 give "ON0012300490031070004567".
            // PadLeft never truncates, so longer values widen the identifier.
            accountingTransactionDto.SourceIdentifier = "ON" + mcsIrAuditsDto.Irpaccount.ToString().PadLeft(5, '0') + mcsIrAuditsDto.Fleetnumber.ToString().PadLeft(3, '0') + "900"
                + (mcsIrAuditsDto.Fleetexpiryyear - 2000).ToString().PadLeft(2, '0') + mcsIrAuditsDto.Fleetexpirymonth.ToString().PadLeft(2, '0') + mcsIrAuditsDto.Casenumber.ToString().PadLeft(7, '0');
            accountingTransactionDto.TransactionDesc = Constants.IRP_AUDIT_ENTRY;
            accountingTransactionDto.MtoRegionIdentifier = (cdLocationDto != null) ? cdLocationDto.Region : "C";
            accountingTransactionDto.ServiceProvideerIdentifier = "MT";
            accountingTransactionDto.CompanyIdentifier = "01";
            accountingTransactionDto.ChannelTypeIdentifier = "INT";
            accountingTransactionDto.SourceSystemIdentifier = "IRP";
            accountingTransactionDto.BusinessProgramIdentifier = "04";
            accountingTransactionDto.UpdateDatetime = DateTime.Now;
            accountingTransactionDto.UpdateUser = "RMS";
            accountingTransactionDto.ScanNumber = scanNbr;
            accountingTransactionDto.RmsOfficeIdentifier = "4";
            // The transaction is created with status NEW; this method sets no other status.
            accountingTransactionDto.StatusCode = Constants.RMSAccountTransactionStatus.NEW;
            return accountingTransactionDto;
        }
    }
}
