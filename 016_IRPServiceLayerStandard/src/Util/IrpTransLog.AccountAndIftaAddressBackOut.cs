/*
 * Undoes logged changes to an account record and to fleet address records by comparing three
 * versions of each row: the current database row, the logged row image, and an earlier image. For
 * each field, the merge helpers choose the earlier value only if the current value still equals
 * the logged one, so edits made after the log was written survive. backOutAccount and
 * backOutIftaFleetAddress read one transaction-log row and branch on its action code. For an 'U'
 * row they also consume the next row in tlogDtos through the shared ref counter. Each returns 0
 * when the back-out is applied and a non-zero code when the record has moved on. Any exception is
 * wrapped and rethrown.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : TransLog
    {
        #region Backout Account Delete Transaction
        /// <summary>
        /// This function is used to back out an Account transaction.
        /// 
        /// For an inserted account, if the current account number is the same as in the
        /// row image and the record has not been modified by another user, the account
        /// and its history are deleted and the transaction log is updated.
        /// 
        /// For an updated account, the before image is merged with the current record
        /// and restored if the record has not been modified since; both transaction
        /// log rows are updated.
        /// </summary>
        /// <param name="irpContext">session context</param>
        /// <param name="transLogDto">transaction dto</param>
        /// <param name="locTransLogCounter">index of the current transaction log row</param>
        /// <returns>0 on success, otherwise a failure code</returns>
        private int backOutAccount(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            // acctDto is the live database row; transBeforeAccountDto is filled from this log
            // row's text image and is compared against it.
            AccountDto acctDto = null;
            AccountDto transBeforeAccountDto = new AccountDto();
            int totalFaild = 0;
            logger.debug("Entering TransLog.backOutAccount()");
            try
            {

                acctDto = _accountDao.fetchAccount((long)irpContext.getAccountNumber());
                transBeforeAccountDto.setObject(transLogDto.getRowImageText());

                // Both numbers are read before the switch, so a null fetch result throws here,
                // before any delete or update, and lands in the catch below.
                int currAccountNo = acctDto.AccountNbr;
                int account_nbr = transBeforeAccountDto.AccountNbr;

                // Only the first character of the action and image-type indicators is examined; an
                // action code that matches no case leaves totalFaild at 0 and does nothing.
                switch (transLogDto.getTableActionInd()[0])
                {

                    case 'I':
                        // Only an 'A' row image is acted on for 'I'; any other image type falls
                        // through with a 0 result.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            AccountDto tranBeforeAccountDto = new AccountDto();
                            // Here the merge runs only for its change flag, which compares the
                            // live account number with the image's; the merged DTO it fills is not
                            // used afterwards.
                            bool isChanged = margeAccountDto(acctDto,
                                transBeforeAccountDto, new AccountDto(), tranBeforeAccountDto);
                            // Deletion needs both the live and logged account numbers to match, so
                            // a record renumbered since the log was written is left alone and
                            // reported as failure 1.
                            if (currAccountNo == account_nbr && !isChanged)
                            {
                                // Order matters for a maintainer: history rows are removed first,
                                // then the account row, and the log row is updated only after both
                                // succeed, so a failure part way leaves the log row untouched.
                                _accountHistDao.removeHistAllAccounts(currAccountNo);
                                _accountDao.deleteAccount(currAccountNo);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                // 1 means the 'I' back-out was refused because the live account no
                                // longer matches the logged one.
                                totalFaild = 1;
                            }
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // A 'U' log entry is followed by a second row holding the other image.
                            // The pre-increment moves the caller's counter past that row through
                            // ref, so the caller does not process it again. This happens whether
                            // or not the back-out later succeeds.
                            TransLogDto beforeTransLogDto = tlogDtos[++locTransLogCounter];
                            AccountDto trAfteracctDto = new AccountDto();
                            // Row image of the paired log entry; it supplies the values restored
                            // for fields still unchanged since the logged update.
                            trAfteracctDto.setObject(beforeTransLogDto.getRowImageText());
                            AccountDto trBeforeAccountDto = new AccountDto();

                            // Three-way merge into trBeforeAccountDto: for each field, if the live
                            // value equals this row's image, the paired row's value is restored;
                            // otherwise the live value is kept. Example: live Comment "X", logged
                            // "X", paired "Y" gives "Y"; live "Z" keeps "Z".
                            bool isChanged = margeAccountDto(acctDto,
                                transBeforeAccountDto, trAfteracctDto, trBeforeAccountDto);
                            // These stamps are set after the merge, so they replace whatever
                            // LastUpdTs, LastUpdUserId and OfficeId the merge chose and record who
                            // performed the back-out.
                            trBeforeAccountDto.LastUpdTs = DateTime.Now;
                            trBeforeAccountDto.LastUpdUserId = irpContext.UserId;
                            trBeforeAccountDto.OfficeId = irpContext.OfficeId;

                            // The change flag only reflects the account-number comparison, so
                            // differences in other fields do not block the update; those fields
                            // are kept per field by the merge rule instead.
                            if (!isChanged)
                            {
                                // The merged DTO is written, so changes made after the log entry
                                // on other fields are preserved.
                                _accountDao.updateAccount(trBeforeAccountDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                transLogDto.getTransLogUid(), irpContext.getUserId());
                                // Both log rows of the pair are updated with the same service
                                // transaction id, so the pair stays consistent.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                beforeTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                // 2 means the 'U' back-out was refused because the account number
                                // changed since the log entry.
                                totalFaild = 2;
                            }
                        }
                        break;
                    // A 'D' row with a 'B' image only has its log row updated; no account data is
                    // touched here.
                    case 'D':
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        break;
                }
            }

            catch (Exception e)
            {
                // The original exception is logged and then kept as the inner exception of the
                // rethrown one, so callers get an exception rather than a return code.
                logger.fatal("Error While Account Back Out TransLog.backOutAccount():" + e);
                totalFaild = 3;
                throw new Exception("Exception in TransLog.backOutAccount() :" + e.Message, e);
            }

            logger.debug("Exit from TransLog.backOutAccount()");
            // Reached only when no exception occurred: 0 = applied or nothing to do, 1 = 'I'
            // refused, 2 = 'U' refused.
            return totalFaild;
        }

        // Method to merge Current DTO and Previous DTO
        private bool margeAccountDto(AccountDto dbAccountDto,
            AccountDto transAfterAccountDto, AccountDto transBeforeAccountDto, AccountDto newDto)
        {

            // Parameters play these roles: dbAccountDto is the live row, transAfterAccountDto is
            // compared against it, transBeforeAccountDto supplies restore values, and newDto
            // receives the result. Only the account number decides the returned flag. Every other
            // field is merged silently by the margeData overload that matches its declared type.
            bool foundChanged = false;
            string strChanged = "";
            // Account number compared through StringUtil.isEqual; a mismatch marks the record as
            // changed and blocks the caller's back-out.
            if (!StringUtil.isEqual(dbAccountDto.AccountNbr, transAfterAccountDto.AccountNbr))
            {
                foundChanged = true;
                strChanged += "[accountNo]";
            }
            // The result for the account number is still merged, so newDto gets a value even when
            // the flag is set.
            newDto.AccountNbr = margeData(dbAccountDto.AccountNbr, transAfterAccountDto.AccountNbr, transBeforeAccountDto.AccountNbr);
            newDto.Can = margeData(dbAccountDto.Can, transAfterAccountDto.Can, transBeforeAccountDto.Can);
            newDto.FeeCompInd = margeData(dbAccountDto.FeeCompInd, transAfterAccountDto.FeeCompInd, transBeforeAccountDto.FeeCompInd);
            newDto.AcStatusInd = margeData(dbAccountDto.AcStatusInd, transAfterAccountDto.AcStatusInd, transBeforeAccountDto.AcStatusInd);
            newDto.AcStatEffDt = margeData(dbAccountDto.AcStatEffDt, transAfterAccountDto.AcStatEffDt, transBeforeAccountDto.AcStatEffDt);
            newDto.FeeCompInd = margeData(dbAccountDto.FeeCompInd, transAfterAccountDto.FeeCompInd, transBeforeAccountDto.FeeCompInd);
            newDto.AcPrivacyInd = margeData(dbAccountDto.AcPrivacyInd, transAfterAccountDto.AcPrivacyInd, transBeforeAccountDto.AcPrivacyInd);
            newDto.Comment = margeData(dbAccountDto.Comment, transAfterAccountDto.Comment, transBeforeAccountDto.Comment);
            newDto.DestroyPlateInd = margeData(dbAccountDto.DestroyPlateInd, transAfterAccountDto.DestroyPlateInd, transBeforeAccountDto.DestroyPlateInd);
            // The merged stamp and user are overwritten by the 'U' path in backOutAccount right
            // after this returns.
            newDto.LastUpdTs = margeData(dbAccountDto.LastUpdTs, transAfterAccountDto.LastUpdTs, transBeforeAccountDto.LastUpdTs);
            newDto.LastUpdUserId = margeData(dbAccountDto.LastUpdUserId, transAfterAccountDto.LastUpdUserId, transBeforeAccountDto.LastUpdUserId);
            newDto.EmailInd = margeData(dbAccountDto.EmailInd, transAfterAccountDto.EmailInd, transBeforeAccountDto.EmailInd);
            newDto.BatchRenewalF = margeData(dbAccountDto.BatchRenewalF, transAfterAccountDto.BatchRenewalF, transBeforeAccountDto.BatchRenewalF);
            newDto.NoSplitYear = margeData(dbAccountDto.NoSplitYear, transAfterAccountDto.NoSplitYear, transBeforeAccountDto.NoSplitYear);
            newDto.PrismOos = margeData(dbAccountDto.PrismOos, transAfterAccountDto.PrismOos, transBeforeAccountDto.PrismOos);
            newDto.NoTear = margeData(dbAccountDto.NoTear, transAfterAccountDto.NoTear, transBeforeAccountDto.NoTear);
            newDto.AcLockF = margeData(dbAccountDto.AcLockF, transAfterAccountDto.AcLockF, transBeforeAccountDto.AcLockF);
            newDto.AuditLockF = margeData(dbAccountDto.AuditLockF, transAfterAccountDto.AuditLockF, transBeforeAccountDto.AuditLockF);
            newDto.AcCvor = margeData(dbAccountDto.AcCvor, transAfterAccountDto.AcCvor, transBeforeAccountDto.AcCvor);
            newDto.AcParentRinInd = margeData(dbAccountDto.AcParentRinInd, transAfterAccountDto.AcParentRinInd, transBeforeAccountDto.AcParentRinInd);
            newDto.AcRin = margeData(dbAccountDto.AcRin, transAfterAccountDto.AcRin, transBeforeAccountDto.AcRin);
            newDto.AcOtherLockF = margeData(dbAccountDto.AcOtherLockF, transAfterAccountDto.AcOtherLockF, transBeforeAccountDto.AcOtherLockF);
            newDto.CashOnlyLastDt = margeData(dbAccountDto.CashOnlyLastDt, transAfterAccountDto.CashOnlyLastDt, transBeforeAccountDto.CashOnlyLastDt);
            newDto.CredLangPref = margeData(dbAccountDto.CredLangPref, transAfterAccountDto.CredLangPref, transBeforeAccountDto.CredLangPref);
            newDto.CashOnlyF = margeData(dbAccountDto.CashOnlyF, transAfterAccountDto.CashOnlyF, transBeforeAccountDto.CashOnlyF);
            newDto.OfficeId = margeData(dbAccountDto.OfficeId, transAfterAccountDto.OfficeId, transBeforeAccountDto.OfficeId);
            newDto.NoLockF = margeData(dbAccountDto.NoLockF, transAfterAccountDto.NoLockF, transBeforeAccountDto.NoLockF);
            newDto.SuspensionF = margeData(dbAccountDto.SuspensionF, transAfterAccountDto.SuspensionF, transBeforeAccountDto.SuspensionF);
            newDto.TearSusF = margeData(dbAccountDto.TearSusF, transAfterAccountDto.TearSusF, transBeforeAccountDto.TearSusF);
            newDto.TearSusDate = margeData(dbAccountDto.TearSusDate, transAfterAccountDto.TearSusDate, transBeforeAccountDto.TearSusDate);
            newDto.ContactSupervisorF = margeData(dbAccountDto.ContactSupervisorF, transAfterAccountDto.ContactSupervisorF, transBeforeAccountDto.ContactSupervisorF);
            newDto.NoPurgeF = margeData(dbAccountDto.NoPurgeF, transAfterAccountDto.NoPurgeF, transBeforeAccountDto.NoPurgeF);
            newDto.ReturnDate = margeData(dbAccountDto.ReturnDate, transAfterAccountDto.ReturnDate, transBeforeAccountDto.ReturnDate);
            newDto.IFTAAccountNo = margeData(dbAccountDto.IFTAAccountNo, transAfterAccountDto.IFTAAccountNo, transBeforeAccountDto.IFTAAccountNo);
            newDto.ReturnNoticeType = margeData(dbAccountDto.ReturnNoticeType, transAfterAccountDto.ReturnNoticeType, transBeforeAccountDto.ReturnNoticeType);
            newDto.AccountLockLatePF = margeData(dbAccountDto.AccountLockLatePF, transAfterAccountDto.AccountLockLatePF, transBeforeAccountDto.AccountLockLatePF);
            newDto.AccountLockPaymentPlanF = margeData(dbAccountDto.AccountLockPaymentPlanF, transAfterAccountDto.AccountLockPaymentPlanF, transBeforeAccountDto.AccountLockPaymentPlanF);
            newDto.NsfF = margeData(dbAccountDto.NsfF, transAfterAccountDto.NsfF, transBeforeAccountDto.NsfF);
            newDto.BadCheckLastDt = margeData(dbAccountDto.BadCheckLastDt, transAfterAccountDto.BadCheckLastDt, transBeforeAccountDto.BadCheckLastDt);


            // Every field in the list uses the same rule; a field added to AccountDto but not
            // listed here stays at newDto's default and would be written that way by
            // updateAccount.
            newDto.WorkStationId = margeData(dbAccountDto.WorkStationId, transAfterAccountDto.WorkStationId, transBeforeAccountDto.WorkStationId);
            return foundChanged;
        }

        #region Private Method for Margin Data

        /// <summary>
        /// Nullable form: lifted == treats two nulls as equal, so current null with logged null
        /// returns the restore value, while null against a value keeps current. Example: (5, 5, 3)
        /// returns 3; (7, 5, 3) returns 7.
        /// </summary>
        private int? margeData(int? currStr, int? tranStrAf, int? transStrBe)
        {
            int? retStr = currStr;
            if (retStr == tranStrAf)
                return transStrBe;

            return currStr;
        }

        /// <summary>
        /// Same rule for nullable decimals, compared exactly with no rounding, unlike mergeData's
        /// decimal form further down.
        /// </summary>
        private decimal? margeData(decimal? currStr, decimal? tranStrAf, decimal? transStrBe)
        {
            decimal? retStr = currStr;
            if (retStr == tranStrAf)
                return transStrBe;

            return currStr;
        }

        /// <summary>
        /// Value-type overloads (int, short, float, decimal, long, char) share one rule: equal to
        /// the logged value gives the restore value, otherwise current. The float form uses exact
        /// equality, so values that differ only by tiny rounding count as changed.
        /// </summary>
        private int margeData(int currStr, int tranStrAf, int transStrBe)
        {
            if (currStr == tranStrAf)
                return transStrBe;
            else
                return currStr;
        }

        private short margeData(short currStr, short tranStrAf, short transStrBe)
        {
            if (currStr == tranStrAf)
                return transStrBe;
            else
                return currStr;
        }

        private float margeData(float currStr, float tranStrAf, float transStrBe)
        {
            if (currStr == tranStrAf)
                return transStrBe;
            else
                return currStr;
        }

        private decimal margeData(decimal currStr, decimal tranStrAf, decimal transStrBe)
        {
            if (currStr == tranStrAf)
                return transStrBe;
            else
                return currStr;
        }

        private long margeData(long currStr, long tranStrAf, long transStrBe)
        {
            if (currStr == tranStrAf)
                return transStrBe;
            else
                return currStr;
        }

        /// <summary>
        /// String form defers to StringUtil.isEqual for the comparison, unlike the mergeData string
        /// form, which compares case-insensitively itself.
        /// </summary>
        private string margeData(string currStr, string tranStrAf, string transStrBe)
        {
            if (StringUtil.isEqual(currStr, tranStrAf))
                return transStrBe;
            else
                return currStr;
        }

        /// <summary>
        /// DateTime.MinValue is treated as an unset date. An unset live date with a set logged date
        /// stays unset. If both are unset, the restore value is returned. Otherwise the normal
        /// equality rule applies. Example: (Min, 2020-01-01, x) gives Min; (Min, Min, x) gives x.
        /// </summary>
        private DateTime margeData(DateTime currStr, DateTime tranStrAf, DateTime transStrBe)
        {
            if (currStr == DateTime.MinValue && tranStrAf != DateTime.MinValue)
                return currStr;
            else if (currStr == DateTime.MinValue && tranStrAf == DateTime.MinValue)
                return transStrBe;
            else if (currStr.Equals(tranStrAf))
                return transStrBe;
            else
                return currStr;
        }

        private char margeData(char currStr, char tranStrAf, char transStrBe)
        {
            if (currStr == tranStrAf)
                return transStrBe;
            else
                return currStr;
        }
        #endregion

        #endregion

        #region Backout Fleet Delete Transaction
        /// <summary>
        /// Backs out one fleet address log row. The "before" row here is fetched from address
        /// history by timestamp rather than taken from a paired log row. Return codes: 0 = applied
        /// or nothing to do, 1 = refused.
        /// </summary>
        private int backOutIftaFleetAddress(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableIndicator;
            AddressDto transAfteraddrDto = new AddressDto();
            AddressDto transBeforeAddrDto = new AddressDto();
            int totalFaild = 0;
            try
            {
                // The log row's text image becomes the address whose keys drive both the history
                // lookup and the later delete.
                transAfteraddrDto.setObject(transLogDto.getRowImageText());
                // The history lookup uses the image's account number as a string, with the fleet
                // number cast to int. Its result replaces the empty AddressDto created above and
                // serves as the "current" side of the merges below.
                transBeforeAddrDto = _addressDao.getHistAddressByTimestamp(
                    transAfteraddrDto.AccountNbr.ToString(), transAfteraddrDto.AppInd, transAfteraddrDto.TypeInd,
                    transAfteraddrDto.Uid1, (int)transAfteraddrDto.FltNbr
                    , transAfteraddrDto.FltExpYear);
                // As in backOutAccount, only the first character of the action code picks the
                // branch.
                tableIndicator = transLogDto.getTableActionInd()[0];

                switch (tableIndicator)
                {
                    #region  I

                    case 'I':
                        // Only an 'A' image is handled for 'I'; other image types leave the result
                        // at 0.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isUpd = false;
                            AddressDto tranBeforeFleetAddrDto = new AddressDto();
                            // The history row is compared with the log image; only the account
                            // number, type indicator and service timestamp can set the flag, and
                            // the merged DTO is discarded.
                            bool isChanged = mergeIftaAddressDto(transBeforeAddrDto,
                                transAfteraddrDto, new AddressDto(), tranBeforeFleetAddrDto);
                            // When those keys agree, the address row identified by the image's
                            // keys is deleted and the log row is updated. Otherwise nothing is
                            // written and code 1 is returned.
                            if (!isChanged)
                            {
                                _addressDao.deleteAddress(
                                    transAfteraddrDto.AccountNbr, transAfteraddrDto.AppInd, transAfteraddrDto.TypeInd,
                                    transAfteraddrDto.Uid1, (int)transAfteraddrDto.FltNbr
                                    , transAfteraddrDto.FltExpYear);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                                                   transLogDto.getTransLogUid(), irpContext.getUserId());
                                isUpd = true;
                            }
                            // isUpd is true only after the delete and log update both returned
                            // without throwing.
                            if (!isUpd)
                            {
                                // set status as fail
                                totalFaild = 1;
                            }
                        }
                        break;

                    #endregion

                    #region  U
                    // Unlike the account path, 'U' here does not check the image-type indicator
                    // before acting.
                    case 'U':
                        bool isUpd2 = false;
                        // Consumes the paired log row and advances the caller's counter through
                        // ref, as in backOutAccount, even if the merge later reports a change.
                        TransLogDto beforesTransLogDto = tlogDtos[++locTransLogCounter];
                        AddressDto trAfteraddrDto = new AddressDto();
                        // The paired row's image supplies the values restored for fields whose
                        // history value still equals this row's image.
                        trAfteraddrDto.setObject(beforesTransLogDto.getRowImageText());
                        AddressDto trBeforeAddrDto = new AddressDto();
                        // Merged result goes into trBeforeAddrDto, which becomes the row inserted
                        // below.
                        bool isChanged2 = mergeIftaAddressDto(transBeforeAddrDto,
                            transAfteraddrDto, trAfteraddrDto, trBeforeAddrDto);
                        // Stamped after the merge so the re-inserted row records the back-out's
                        // time and user, not the merged values.
                        trBeforeAddrDto.LastUpdTs = DateTime.Now;
                        trBeforeAddrDto.LastUpdUserId = irpContext.UserId;

                        if (!isChanged2)
                        {
                            // The address is replaced by delete then insert rather than updated in
                            // place. The delete is keyed by the session's account number and by
                            // the fleet expiry year converted to short.
                            _addressDao.deleteAddress(irpContext.AccountNumber, 
                                transAfteraddrDto.AppInd, transAfteraddrDto.TypeInd,
                            transAfteraddrDto.Uid1, (int)transAfteraddrDto.FltNbr
                            , Convert.ToInt16(transAfteraddrDto.FltExpYear));
                            // The merged DTO is inserted, so its key fields come from the merge
                            // result, not necessarily from the deleted row's keys.
                            _addressDao.insertAddress(trBeforeAddrDto);
                            // Both log rows of the pair are updated, and only after the insert
                            // succeeded.
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                               transLogDto.getTransLogUid(), irpContext.getUserId());
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                               beforesTransLogDto.getTransLogUid(), irpContext.getUserId());
                            isUpd2 = true;
                        }
                        // 1 means the key comparison found a difference, so no address or log row
                        // was written.
                        if (!isUpd2)
                        {
                            totalFaild = 1;
                        }
                        break;
                    #endregion

                    // 'D' rows are left as they are and return 0.
                    case 'D':
                        break;
                }
            }
            catch (Exception e)
            {
                // Like the account path, the cause is kept as the inner exception so callers see
                // the original failure.
                totalFaild = 4;
                throw new Exception("Error in TransLog.backOutIftaFleetAddress :" + e.Message, e);
            }

            return totalFaild;
        }


        /// <summary>
        /// Roles match margeAccountDto: first argument is the current row, second is compared
        /// against it, third supplies restore values, fourth receives the result. Three fields can
        /// set the returned flag; all others are merged with the mergeData rules.
        /// </summary>
        private bool mergeIftaAddressDto(AddressDto dbDistributeDto, AddressDto transAfterDistributeDto, AddressDto transBeforeDistributeDto, AddressDto newDto)
        {
            bool foundChanged = false;
            string strChanged = "";
            // AccountNbr and TypeInd are compared through StringUtil.isEqual before their merged
            // values are taken.
            if (!StringUtil.isEqual(dbDistributeDto.AccountNbr, transAfterDistributeDto.AccountNbr))
            {
                foundChanged = true;
                strChanged += "[AccountNbr]";
            }
            newDto.AccountNbr = mergeData(dbDistributeDto.AccountNbr, transAfterDistributeDto.AccountNbr, transBeforeDistributeDto.AccountNbr);
            if (!StringUtil.isEqual(dbDistributeDto.TypeInd, transAfterDistributeDto.TypeInd))
            {
                foundChanged = true;
                strChanged += "[TypeInd]";
            }
            newDto.TypeInd = mergeData(dbDistributeDto.TypeInd, transAfterDistributeDto.TypeInd, transBeforeDistributeDto.TypeInd);
            newDto.AppInd = mergeData(dbDistributeDto.AppInd, transAfterDistributeDto.AppInd, transBeforeDistributeDto.AppInd);
            // Service timestamps are compared by their ToString text, so two values that print the
            // same count as unchanged even if they differ below the printed precision.
            if (dbDistributeDto.ServiceTs.ToString() != transAfterDistributeDto.ServiceTs.ToString())
            {
                foundChanged = true;
                strChanged += "[ServiceTs]";
            }
            newDto.ServiceTs = mergeData(dbDistributeDto.ServiceTs, transAfterDistributeDto.ServiceTs, transBeforeDistributeDto.ServiceTs);
            // From here on every field is merged without affecting the flag; the overload used
            // depends on each property's declared type.
            newDto.FltExpYear = mergeData(dbDistributeDto.FltExpYear, transAfterDistributeDto.FltExpYear, transBeforeDistributeDto.FltExpYear);
            newDto.FltExpMonth = mergeData(dbDistributeDto.FltExpMonth, transAfterDistributeDto.FltExpMonth, transBeforeDistributeDto.FltExpMonth);
            newDto.Line1 = mergeData(dbDistributeDto.Line1, transAfterDistributeDto.Line1, transBeforeDistributeDto.Line1);
            newDto.Line2 = mergeData(dbDistributeDto.Line2, transAfterDistributeDto.Line2, transBeforeDistributeDto.Line2);
            newDto.CityCd = mergeData(dbDistributeDto.CityCd, transAfterDistributeDto.CityCd, transBeforeDistributeDto.CityCd);
            newDto.CityDesc = mergeData(dbDistributeDto.CityDesc, transAfterDistributeDto.CityDesc, transBeforeDistributeDto.CityDesc);
            newDto.JUR = mergeData(dbDistributeDto.JUR, transAfterDistributeDto.JUR, transBeforeDistributeDto.JUR);
            newDto.ZIP = mergeData(dbDistributeDto.ZIP, transAfterDistributeDto.ZIP, transBeforeDistributeDto.ZIP);
            newDto.FltNbr = mergeData(dbDistributeDto.FltNbr, transAfterDistributeDto.FltNbr, transBeforeDistributeDto.FltNbr);
            newDto.CountyCode = mergeData(dbDistributeDto.CountyCode, transAfterDistributeDto.CountyCode, transBeforeDistributeDto.CountyCode);
            newDto.CountyDesc = mergeData(dbDistributeDto.CountyDesc, transAfterDistributeDto.CountyDesc, transBeforeDistributeDto.CountyDesc);
            newDto.Country = mergeData(dbDistributeDto.Country, transAfterDistributeDto.Country, transBeforeDistributeDto.Country);
            newDto.ValidAddressInd = mergeData(dbDistributeDto.ValidAddressInd, transAfterDistributeDto.ValidAddressInd, transBeforeDistributeDto.ValidAddressInd);
            newDto.LastUpdTs = mergeData(dbDistributeDto.LastUpdTs, transAfterDistributeDto.LastUpdTs, transBeforeDistributeDto.LastUpdTs);
            newDto.LastUpdUserId = mergeData(dbDistributeDto.LastUpdUserId, transAfterDistributeDto.LastUpdUserId, transBeforeDistributeDto.LastUpdUserId);
            newDto.Uid1 = mergeData(dbDistributeDto.Uid1, transAfterDistributeDto.Uid1, transBeforeDistributeDto.Uid1);
            newDto.OfficeId = mergeData(dbDistributeDto.OfficeId, transAfterDistributeDto.OfficeId, transBeforeDistributeDto.OfficeId);
            newDto.WorkStationId = mergeData(dbDistributeDto.WorkStationId, transAfterDistributeDto.WorkStationId, transBeforeDistributeDto.WorkStationId);
            // A true result makes both callers in backOutIftaFleetAddress return 1 without
            // writing.
            return foundChanged;
        }

        // Method to merge Current DTO and Previous DTO
        private bool mergeIfClientAddressDto(EntClientAddressDto dbDistributeDto, EntClientAddressDto transAfterDistributeDto, EntClientAddressDto transBeforeDistributeDto, EntClientAddressDto newDto)
        {
            // Client-address variant: only the Uid comparison can set the flag; every other field
            // is merged with the mergeData rules.
            bool foundChanged = false;
            string strChanged = "";
            if (!StringUtil.isEqual(dbDistributeDto.getUid(), transAfterDistributeDto.getUid()))
            {
                foundChanged = true;
                strChanged += "[UID]";
            }
            // Uid is merged even when it differed, so newDto always gets a Uid value.
            newDto.setUid(mergeData(dbDistributeDto.getUid(), transAfterDistributeDto.getUid(), transBeforeDistributeDto.getUid()));
            newDto.setCan(mergeData(dbDistributeDto.getCan(), transAfterDistributeDto.getCan(), transBeforeDistributeDto.getCan()));
            newDto.setAppTypeInd(mergeData(dbDistributeDto.getAppTypeInd(), transAfterDistributeDto.getAppTypeInd(), transBeforeDistributeDto.getAppTypeInd()));
            newDto.setAddrType(mergeData(dbDistributeDto.getAddrType(), transAfterDistributeDto.getAddrType(), transBeforeDistributeDto.getAddrType()));
            newDto.setAddrlineOne(mergeData(dbDistributeDto.getAddrlineOne(), transAfterDistributeDto.getAddrlineOne(), transBeforeDistributeDto.getAddrlineOne()));
            newDto.setAddrlineTwo(mergeData(dbDistributeDto.getAddrlineTwo(), transAfterDistributeDto.getAddrlineTwo(), transBeforeDistributeDto.getAddrlineTwo()));
            newDto.setCity(mergeData(dbDistributeDto.getCity(), transAfterDistributeDto.getCity(), transBeforeDistributeDto.getCity()));
            newDto.setJuris(mergeData(dbDistributeDto.getJuris(), transAfterDistributeDto.getJuris(), transBeforeDistributeDto.getJuris()));
            newDto.setZip(mergeData(dbDistributeDto.getZip(), transAfterDistributeDto.getZip(), transBeforeDistributeDto.getZip()));
            newDto.setCityCd(mergeData(dbDistributeDto.getCityCd(), transAfterDistributeDto.getCityCd(), transBeforeDistributeDto.getCityCd()));
            newDto.setZipDelPoint(mergeData(dbDistributeDto.getZipDelPoint(), transAfterDistributeDto.getZipDelPoint(), transBeforeDistributeDto.getZipDelPoint()));
            newDto.setCountry(mergeData(dbDistributeDto.getCountry(), transAfterDistributeDto.getCountry(), transBeforeDistributeDto.getCountry()));
            newDto.setLastUpdTs(mergeData(dbDistributeDto.getLastUpdTs(), transAfterDistributeDto.getLastUpdTs(), transBeforeDistributeDto.getLastUpdTs()));
            newDto.setLastUpdUserId(mergeData(dbDistributeDto.getLastUpdUserId(), transAfterDistributeDto.getLastUpdUserId(), transBeforeDistributeDto.getLastUpdUserId()));
            newDto.setCounty(mergeData(dbDistributeDto.getCounty(), transAfterDistributeDto.getCounty(), transBeforeDistributeDto.getCounty()));
            newDto.setAddEffDate(mergeData(dbDistributeDto.getAddEffDate(), transAfterDistributeDto.getAddEffDate(), transBeforeDistributeDto.getAddEffDate()));
            newDto.setAddExpDate(mergeData(dbDistributeDto.getAddExpDate(), transAfterDistributeDto.getAddExpDate(), transBeforeDistributeDto.getAddExpDate()));
            // OfficeId and WorkStationId are properties rather than getter/setter pairs, but they
            // follow the same merge rule.
            newDto.OfficeId = mergeData(dbDistributeDto.OfficeId, transAfterDistributeDto.OfficeId, transBeforeDistributeDto.OfficeId);
            newDto.WorkStationId = mergeData(dbDistributeDto.WorkStationId, transAfterDistributeDto.WorkStationId, transBeforeDistributeDto.WorkStationId);
            return foundChanged;
        }

        #region Private Method for Margin Data

        /// <summary>
        /// mergeData mirrors the margeData value-type rule; the decimal, bool, DateTime and string
        /// forms below differ in detail.
        /// </summary>
        private int mergeData(int currStr, int tranStrAf, int transStrBe)
        {
            if (currStr == tranStrAf)
                return transStrBe;
            else
                return currStr;
        }

        private short mergeData(short currStr, short transStrAf, short transStrBe)
        {
            if (currStr == transStrAf)
                return transStrBe;
            else
                return currStr;
        }

        private float mergeData(float currStr, float transStrAf, float transStrBe)
        {
            if (currStr == transStrAf)
                return transStrBe;
            else
                return currStr;
        }

        /// <summary>
        /// Decimals are compared after rounding to two places with Math.Round's default to-even
        /// rule. Example: 10.004 and 10.001 both become 10.00 and count as equal, and 2.345 rounds
        /// to 2.34. Only the comparison is rounded; the value returned is never rounded.
        /// </summary>
        private decimal mergeData(decimal currStr, decimal transStrAf, decimal transStrBe)
        {
            if (Math.Round(currStr, 2) == Math.Round(transStrAf, 2))
                return transStrBe;
            else
                return currStr;
        }

        private long mergeData(long currStr, long transStrAf, long transStrBe)
        {
            if (currStr == transStrAf)
                return transStrBe;
            else
                return currStr;
        }

        /// <summary>
        /// bool form: if the flag still equals the logged flag, the earlier flag is restored.
        /// Example: (true, true, false) gives false; (false, true, x) keeps false.
        /// </summary>
        private bool mergeData(bool currflg, bool transflg, bool transflgBe)
        {
            if (currflg == transflg)
                return transflgBe;
            else
                return currflg;
        }

        /// <summary>
        /// An unset current date with a set logged date is kept unset. When both are MinValue,
        /// Equals matches them, so the restore value is returned, giving the same results as the
        /// margeData DateTime form.
        /// </summary>
        private DateTime mergeData(DateTime currStr, DateTime transStrAf, DateTime transStrBe)
        {
            if (currStr == DateTime.MinValue && transStrAf != DateTime.MinValue)
                return currStr;
            else if (currStr.Equals(transStrAf))
                return transStrBe;
            else
                return currStr;
        }

        /// <summary>
        /// Case-insensitive compare via ToUpper: live "main st" against logged "MAIN ST" returns
        /// the restore value.
        /// </summary>
        private string mergeData(string currStr, string transStrAf, string transStrBe)
        {
            // When both strings are non-null, the case-insensitive comparison applies.
            if (currStr != null && transStrAf != null)
            {
                if (currStr.ToUpper() == transStrAf.ToUpper())
                {
                    return transStrBe;
                }
                else
                {
                    return currStr;
                }
            }
            else if (currStr == transStrAf)
                return transStrBe;
            else
                return currStr;
        }
        #endregion

        #region Private Method for Margin Data
        // Method to merge Current DTO and Previous DTO
        private bool mergeEntPayCollectionDto(EntPayCollectionDto dbPaymentDto, EntPayCollectionDto transAfterPaymentDto, EntPayCollectionDto transBeforePaymentDto, EntPayCollectionDto newDto)
        {
            // Payment variant: PaymentId and InvoiceNo can set the flag. The remaining fields mix
            // mergeData and margeData, so the string and decimal compare rules differ by field.
            bool foundChanged = false;
            string strChanged = "";

            // PaymentId and InvoiceNo are compared through StringUtil.isEqual, then merged
            // regardless of the result.
            if (!StringUtil.isEqual(dbPaymentDto.getPaymentId(), transAfterPaymentDto.getPaymentId()))
            {
                foundChanged = true;
                strChanged += "[PaymentId]";
            }
            newDto.setPaymentId(mergeData(dbPaymentDto.getPaymentId(), transAfterPaymentDto.getPaymentId(), transBeforePaymentDto.getPaymentId()));
            if (!StringUtil.isEqual(dbPaymentDto.getInvoiceNo(), transAfterPaymentDto.getInvoiceNo()))
            {
                foundChanged = true;
                strChanged += "[InvoiceNo]";
            }
            newDto.setInvoiceNo(mergeData(dbPaymentDto.getInvoiceNo(), transAfterPaymentDto.getInvoiceNo(), transBeforePaymentDto.getInvoiceNo()));
            newDto.setFinancialTrans(mergeData(dbPaymentDto.getFinancialTrans(), transAfterPaymentDto.getFinancialTrans(), transBeforePaymentDto.getFinancialTrans()));
            newDto.setStatus(mergeData(dbPaymentDto.getStatus(), transAfterPaymentDto.getStatus(), transBeforePaymentDto.getStatus()));
            // From here the margeData family is used, so any decimal amount is compared exactly
            // rather than to two decimal places, and strings go through StringUtil.isEqual.
            newDto.setActualPaidM(margeData(dbPaymentDto.getActualPaidM(), transAfterPaymentDto.getActualPaidM(), transBeforePaymentDto.getActualPaidM()));
            newDto.setEnterprisePayment(margeData(dbPaymentDto.getEnterprisePayment(), transAfterPaymentDto.getEnterprisePayment(), transBeforePaymentDto.getEnterprisePayment()));
            newDto.setEscrowM(margeData(dbPaymentDto.getEscrowM(), transAfterPaymentDto.getEscrowM(), transBeforePaymentDto.getEscrowM()));
            newDto.setEscrowUid(margeData(dbPaymentDto.getEscrowUid(), transAfterPaymentDto.getEscrowUid(), transBeforePaymentDto.getEscrowUid()));
            newDto.setMcsComment(margeData(dbPaymentDto.getMcsComment(), transAfterPaymentDto.getMcsComment(), transBeforePaymentDto.getMcsComment()));
            newDto.setSrvcTransId(margeData(dbPaymentDto.getSrvcTransId(), transAfterPaymentDto.getSrvcTransId(), transBeforePaymentDto.getSrvcTransId()));
            // Update stamp and user switch back to the mergeData family.
            newDto.setLastUpdTs(mergeData(dbPaymentDto.getLastUpdTs(), transAfterPaymentDto.getLastUpdTs(), transBeforePaymentDto.getLastUpdTs()));
            newDto.setLastUpdUserId(mergeData(dbPaymentDto.getLastUpdUserId(), transAfterPaymentDto.getLastUpdUserId(), transBeforePaymentDto.getLastUpdUserId()));
            newDto.WorkStationId = mergeData(dbPaymentDto.WorkStationId, transAfterPaymentDto.WorkStationId, transBeforePaymentDto.WorkStationId);
            return foundChanged;
        }
        #endregion
        #endregion

        #region MargeAddrDtoNew
        // Method to merge Current DTO and Previous DTO
        private bool margeAddrDto(AddressDto dbAddressDto, AddressDto transAfterAddressDto, AddressDto transBeforeAddressDto, AddressDto newDto)
        {
            // Address merge using the margeData rules. It covers only the address lines, city,
            // county, jurisdiction, ZIP, update stamp, user and workstation. Key fields such as
            // account number, type and fleet number are not copied, so they stay at newDto's
            // defaults.
            bool foundChanged = false;
            string strChanged = "";
            // Each field keeps its live value if it changed since the logged image and otherwise
            // takes the earlier image's value.
            newDto.Line1 = margeData(dbAddressDto.Line1, transAfterAddressDto.Line1, transBeforeAddressDto.Line1);
            newDto.Line2 = margeData(dbAddressDto.Line2, transAfterAddressDto.Line2, transBeforeAddressDto.Line2);
            newDto.CityCd = margeData(dbAddressDto.CityCd, transAfterAddressDto.CityCd, transBeforeAddressDto.CityCd);
            newDto.CityDesc = margeData(dbAddressDto.CityDesc, transAfterAddressDto.CityDesc, transBeforeAddressDto.CityDesc);
            newDto.CountyCode = margeData(dbAddressDto.CountyCode, transAfterAddressDto.CountyCode, transBeforeAddressDto.CountyCode);
            newDto.CountyDesc = margeData(dbAddressDto.CountyDesc, transAfterAddressDto.CountyDesc, transBeforeAddressDto.CountyDesc);
            newDto.JUR = margeData(dbAddressDto.JUR, transAfterAddressDto.JUR, transBeforeAddressDto.JUR);
            newDto.ZIP = margeData(dbAddressDto.ZIP, transAfterAddressDto.ZIP, transBeforeAddressDto.ZIP);
            newDto.LastUpdTs = margeData(dbAddressDto.LastUpdTs, transAfterAddressDto.LastUpdTs, transBeforeAddressDto.LastUpdTs);
            newDto.LastUpdUserId = margeData(dbAddressDto.LastUpdUserId, transAfterAddressDto.LastUpdUserId, transBeforeAddressDto.LastUpdUserId);
            newDto.JUR = margeData(dbAddressDto.JUR, transAfterAddressDto.JUR, transBeforeAddressDto.JUR);
            newDto.WorkStationId = margeData(dbAddressDto.WorkStationId, transAfterAddressDto.WorkStationId, transBeforeAddressDto.WorkStationId);
            // The debug line prints the change list gathered in strChanged.
            logger.debug("IrpTransLog.margeAddrDto(): Changed field in AddressDto :"
                                + strChanged);
            return foundChanged;
        }
        #endregion

    }
}
