/*
 * Backs out logged changes to account history and supplement rows by reconciling up to three
 * copies of a row: the current database row, the logged after image and, for updates, the logged
 * before image. Each backOut method parses the log entry's row image text into a DTO and fetches
 * the current row by that image's keys. A marge...Dto method then fills a new DTO field by field
 * through margeData and reports a collision when chosen fields of the database row differ from the
 * after image. The data table is changed and the log entry is marked through
 * _transLogDao.updateTransLog only when no collision is reported; the result is 0 when handled or
 * not applicable and 1 on a collision, and errors are logged and rethrown wrapped.
 */
using System;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using Microsoft.AspNetCore.Hosting;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Util;
#pragma warning disable CS0168
#pragma warning disable 108
#pragma warning disable 162

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// Fills newDto by passing each field's database, after and before values to margeData.
        /// Returns true when account number, fleet number, expiry year, expiry month or service
        /// timestamp differs between the database row and the after image. A collision does not
        /// stop the merge, so newDto is filled either way. Example: a database FltExpMonth of 3
        /// against an after value of 4 sets the flag and appends [FltExpMonth] to collisionColumn.
        /// </summary>
        private bool margeFleetHistDto(FleetHistDto dbFleetHistDto, FleetHistDto transAfterFleetHistDto, FleetHistDto transBeforeFleetHistDto, FleetHistDto newDto)
        {
            bool isCollisionOccured = false;
            string collisionColumn = "";

            if (!StringUtil.isEqual(dbFleetHistDto.getAccountNumber(), transAfterFleetHistDto.getAccountNumber()))
            {
                isCollisionOccured = true;
                collisionColumn += "[AccountNumber]";
            }
            newDto.setAccountNumber(margeData(dbFleetHistDto.getAccountNumber(), transAfterFleetHistDto.getAccountNumber(), transBeforeFleetHistDto.getAccountNumber()));

            if (!StringUtil.isEqual(dbFleetHistDto.getFleetNumber(), transAfterFleetHistDto.getFleetNumber()))
            {
                isCollisionOccured = true;
                collisionColumn += "[FleetNumber]";
            }
            newDto.setFleetNumber(margeData(dbFleetHistDto.getFleetNumber(), transAfterFleetHistDto.getFleetNumber(), transBeforeFleetHistDto.getFleetNumber()));

            if (!StringUtil.isEqual(dbFleetHistDto.getFltExpYear(), transAfterFleetHistDto.getFltExpYear()))
            {
                isCollisionOccured = true;
                collisionColumn += "[FltExpYear]";
            }
            newDto.setFltExpYear(margeData(dbFleetHistDto.getFltExpYear(), transAfterFleetHistDto.getFltExpYear(), transBeforeFleetHistDto.getFltExpYear()));

            if (!StringUtil.isEqual(dbFleetHistDto.getFltExpMonth(), transAfterFleetHistDto.getFltExpMonth()))
            {
                isCollisionOccured = true;
                collisionColumn += "[FltExpMonth]";
            }
            newDto.setFltExpMonth(margeData(dbFleetHistDto.getFltExpMonth(), transAfterFleetHistDto.getFltExpMonth(), transBeforeFleetHistDto.getFltExpMonth()));


            // The service timestamp is the one collision check made with SqlDateTime.Equals rather
            // than StringUtil.isEqual.
            if (!System.Data.SqlTypes.SqlDateTime.Equals(dbFleetHistDto.getFleetServiseTs(), transAfterFleetHistDto.getFleetServiseTs()))
            {
                isCollisionOccured = true;
                collisionColumn += "[FleetServiseTs]";
            }
            newDto.setFleetServiseTs(margeData(dbFleetHistDto.getFleetServiseTs(), transAfterFleetHistDto.getFleetServiseTs(), transBeforeFleetHistDto.getFleetServiseTs()));

            // From here on fields are merged with no collision check, so a difference in any of
            // them is settled by margeData alone and never sets the flag.
            newDto.setFleetEffectiveDate(margeData(dbFleetHistDto.getFleetEffectiveDate(), transAfterFleetHistDto.getFleetEffectiveDate(), transBeforeFleetHistDto.getFleetEffectiveDate()));
            newDto.setFltExpDay(margeData(dbFleetHistDto.getFltExpDay(), transAfterFleetHistDto.getFltExpDay(), transBeforeFleetHistDto.getFltExpDay()));
            newDto.setFleetType(margeData(dbFleetHistDto.getFleetType(), transAfterFleetHistDto.getFleetType(), transBeforeFleetHistDto.getFleetType()));
            newDto.setCommodityClass(margeData(dbFleetHistDto.getCommodityClass(), transAfterFleetHistDto.getCommodityClass(), transBeforeFleetHistDto.getCommodityClass()));
            newDto.setDba(margeData(dbFleetHistDto.getDba(), transAfterFleetHistDto.getDba(), transBeforeFleetHistDto.getDba()));
            newDto.setFleetStatus(margeData(dbFleetHistDto.getFleetStatus(), transAfterFleetHistDto.getFleetStatus(), transBeforeFleetHistDto.getFleetStatus()));
            newDto.setStatusEffectiveDate(margeData(dbFleetHistDto.getStatusEffectiveDate(), transAfterFleetHistDto.getStatusEffectiveDate(), transBeforeFleetHistDto.getStatusEffectiveDate()));
            newDto.setBondHolder(margeData(dbFleetHistDto.getBondHolder(), transAfterFleetHistDto.getBondHolder(), transBeforeFleetHistDto.getBondHolder()));
            newDto.setNextYearBondF(margeData(dbFleetHistDto.getNextYearBondF(), transAfterFleetHistDto.getNextYearBondF(), transBeforeFleetHistDto.getNextYearBondF()));
            newDto.setWyIntraStF(margeData(dbFleetHistDto.getWyIntraStF(), transAfterFleetHistDto.getWyIntraStF(), transBeforeFleetHistDto.getWyIntraStF()));

            newDto.setIftaMileage( margeData(dbFleetHistDto.getIftaMileage(), transAfterFleetHistDto.getIftaMileage(), transBeforeFleetHistDto.getIftaMileage()));

            newDto.setAllocatedFltF(margeData(dbFleetHistDto.getAllocatedFltF(),
                transAfterFleetHistDto.getAllocatedFltF(), transBeforeFleetHistDto.getAllocatedFltF()));
            newDto.setContactPerson(margeData(dbFleetHistDto.getContactPerson(), transAfterFleetHistDto.getContactPerson(), transBeforeFleetHistDto.getContactPerson()));
            newDto.setPhoneNumber(margeData(dbFleetHistDto.getPhoneNumber(), transAfterFleetHistDto.getPhoneNumber(), transBeforeFleetHistDto.getPhoneNumber()));
            newDto.setExtension(margeData(dbFleetHistDto.getExtension(), transAfterFleetHistDto.getExtension(), transBeforeFleetHistDto.getExtension()));
            newDto.setFaxNumber(margeData(dbFleetHistDto.getFaxNumber(), transAfterFleetHistDto.getFaxNumber(), transBeforeFleetHistDto.getFaxNumber()));
            newDto.setDbaAcronym(margeData(dbFleetHistDto.getDbaAcronym(), transAfterFleetHistDto.getDbaAcronym(), transBeforeFleetHistDto.getDbaAcronym()));
            newDto.setComment(margeData(dbFleetHistDto.getComment(), transAfterFleetHistDto.getComment(), transBeforeFleetHistDto.getComment()));
            newDto.setUsdotNumber(margeData(dbFleetHistDto.getUsdotNumber(), transAfterFleetHistDto.getUsdotNumber(), transBeforeFleetHistDto.getUsdotNumber()));
            
            newDto.setTinNumber(margeData(dbFleetHistDto.getTinNumber(), transAfterFleetHistDto.getTinNumber(), transBeforeFleetHistDto.getTinNumber()));
            newDto.setTinType(margeData(dbFleetHistDto.getTinType(), transAfterFleetHistDto.getTinType(), transBeforeFleetHistDto.getTinType()));

            newDto.setRegistrationName(margeData(dbFleetHistDto.getRegistrationName(), transAfterFleetHistDto.getRegistrationName(), transBeforeFleetHistDto.getRegistrationName()));
            newDto.setRegAcronym(margeData(dbFleetHistDto.getRegAcronym(), transAfterFleetHistDto.getRegAcronym(), transBeforeFleetHistDto.getRegAcronym()));
            newDto.setRenewalRecvD(margeData(dbFleetHistDto.getRenewalRecvD(), transAfterFleetHistDto.getRenewalRecvD(), transBeforeFleetHistDto.getRenewalRecvD()));
            newDto.setEFillerF(margeData(dbFleetHistDto.getEFillerF(), transAfterFleetHistDto.getEFillerF(), transBeforeFleetHistDto.getEFillerF()));
            newDto.setGraceD(margeData(dbFleetHistDto.getGraceD(), transAfterFleetHistDto.getGraceD(), transBeforeFleetHistDto.getGraceD()));
            newDto.setEmailAddress(margeData(dbFleetHistDto.getEmailAddress(), transAfterFleetHistDto.getEmailAddress(), transBeforeFleetHistDto.getEmailAddress()));
            newDto.setUserId(margeData(dbFleetHistDto.getUserId(), transAfterFleetHistDto.getUserId(), transBeforeFleetHistDto.getUserId()));
            newDto.setLastUpdTs(margeData(dbFleetHistDto.getLastUpdTs(), transAfterFleetHistDto.getLastUpdTs(), transBeforeFleetHistDto.getLastUpdTs()));
            newDto.setAbrInd(margeData(dbFleetHistDto.getAbrInd(), transAfterFleetHistDto.getAbrInd(), transBeforeFleetHistDto.getAbrInd()));
            newDto.setOldAccountNbr(margeData(dbFleetHistDto.getOldAccountNbr(), transAfterFleetHistDto.getOldAccountNbr(), transBeforeFleetHistDto.getOldAccountNbr()));
            newDto.setOldFltNbr(margeData(dbFleetHistDto.getOldFltNbr(), transAfterFleetHistDto.getOldFltNbr(), transBeforeFleetHistDto.getOldFltNbr()));
            newDto.setFirstOperationDate(margeData(dbFleetHistDto.getFirstOperationDate(), transAfterFleetHistDto.getFirstOperationDate(), transBeforeFleetHistDto.getFirstOperationDate()));
            newDto.setLastAuditDate(margeData(dbFleetHistDto.getLastAuditDate(), transAfterFleetHistDto.getLastAuditDate(), transBeforeFleetHistDto.getLastAuditDate()));
            newDto.setAuditFlag(margeData(dbFleetHistDto.getAuditFlag(), transAfterFleetHistDto.getAuditFlag(), transBeforeFleetHistDto.getAuditFlag()));
            newDto.setNaicNbr(margeData(dbFleetHistDto.getNaicNbr(), transAfterFleetHistDto.getNaicNbr(), transBeforeFleetHistDto.getNaicNbr()));
            newDto.CredLangPref = margeData(dbFleetHistDto.CredLangPref, transAfterFleetHistDto.CredLangPref, transBeforeFleetHistDto.CredLangPref);
            newDto.FlRin = margeData(dbFleetHistDto.FlRin, transAfterFleetHistDto.FlRin, transBeforeFleetHistDto.FlRin);
            newDto.FlGratisDbaCustId = margeData(dbFleetHistDto.FlGratisDbaCustId, transAfterFleetHistDto.FlGratisDbaCustId, transBeforeFleetHistDto.FlGratisDbaCustId);


            newDto.EmailAddress = margeData(dbFleetHistDto.EmailAddress, transAfterFleetHistDto.EmailAddress,
                transBeforeFleetHistDto.EmailAddress);
            newDto.WorkstationId = margeData(dbFleetHistDto.WorkstationId, transAfterFleetHistDto.WorkstationId,
    transBeforeFleetHistDto.WorkstationId);

            return isCollisionOccured;
        }

        /// <summary>
        /// Undoes a logged account-history insert by deleting the history row, found by the
        /// session's account number and the after image's Uid, when the merge reports no collision.
        /// Returns 1 on a collision and 0 otherwise, including for entries that are not after-image
        /// inserts.
        /// </summary>
        private int backOutClientHist(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            AccountHistDto accountDtoBf = null;
            AccountHistDto accountDtoTA = new AccountHistDto();
            int result = 0;
            logger.debug("Entering TransLog.backOutClientHist()");
            try
            {
                // The after image is rebuilt from the log entry's row image text; its Uid keys the
                // lookup below.
                accountDtoTA.setObject(transLogDto.getRowImageText());
                // The lookup uses the session's account number, not one from the image. If it
                // yields null, the next line throws and the catch wraps the error.
                accountDtoBf = _accountHistDao.fetchHistAccounts(irpContext.AccountNumber, accountDtoTA.Uid);
                // The delete below uses the account number from the database row, converted to
                // int.
                int accountNumber = Convert.ToInt32(accountDtoBf.AccountNbr);
                // Only the first character of the indicator is read; an empty indicator string
                // throws, and the catch wraps it.
                char tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I':

                        // Only after images ('A') are handled; any other image type returns 0 and
                        // leaves the log entry unmarked.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            AccountHistDto accountNewDto = new AccountHistDto();
                            AccountHistDto accountTransBefEmpty = new AccountHistDto();
                            // An insert has no before image, so an empty DTO is passed as the
                            // before side; margeAccountHistDto reports a collision only on Uid.
                            bool isCollisionOccured = margeAccountHistDto(accountDtoBf, accountDtoTA, accountTransBefEmpty, accountNewDto);
                            if (!isCollisionOccured)
                            {
                                // The row is removed before the log entry is marked, so if the
                                // removal throws, the entry stays unmarked.
                                _accountHistDao.removeHistAccounts(accountNumber, accountDtoTA.Uid);

                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                result = 1;  //data collision happened
                            }
                        }
                        break;
                    // Account-history updates and deletes are not reversed here; they return 0
                    // with the log entry unmarked.
                    case 'U':
                        break;
                    case 'D':
                        break;
                }
            }
            catch (Exception ex)
            {
                // The method leaves by throwing, so callers get the wrapped exception, with the
                // original as its inner exception, instead of a result code.
                logger.fatal("Error TransLog.backOutClientHist():" + ex?.ToString());
                result = 3;
                throw new Exception("Exception in TransLog.backOutClientHist() :" + ex.Message, ex);
            }
            logger.debug("Exit from TransLog.backOutClientHist()");
            return result;
        }

        /// <summary>
        /// Builds newDto from the database row, the after image and the before image one field at a
        /// time through margeData. Returns true only when Uid differs between the database row and
        /// the after image; every other field is merged without a check.
        /// </summary>
        private bool margeAccountHistDto(AccountHistDto dbAccountHistDto, AccountHistDto transAfterAccountHistDto, AccountHistDto transBeforeAccountHistDto, AccountHistDto newDto)
        {
            bool isCollisionOccured = false;
            string collisionColumn = "";

            // Collision is detected on Uid.
            newDto.AccountNbr = margeData(dbAccountHistDto.AccountNbr, transAfterAccountHistDto.AccountNbr, transBeforeAccountHistDto.AccountNbr);
            newDto.Can = margeData(dbAccountHistDto.Can, transAfterAccountHistDto.Can, transBeforeAccountHistDto.Can);

            if (!StringUtil.isEqual(dbAccountHistDto.Uid, transAfterAccountHistDto.Uid))
            {
                isCollisionOccured = true;
                collisionColumn+="[Uid]";
            }
            newDto.Uid = margeData(dbAccountHistDto.Uid, transAfterAccountHistDto.Uid, transBeforeAccountHistDto.Uid);

            newDto.AcStatusInd = margeData(dbAccountHistDto.AcStatusInd, transAfterAccountHistDto.AcStatusInd, transBeforeAccountHistDto.AcStatusInd);
            newDto.AcStatEffDt = margeData(dbAccountHistDto.AcStatEffDt, transAfterAccountHistDto.AcStatEffDt, transBeforeAccountHistDto.AcStatEffDt);

            newDto.FeeCompInd = margeData(dbAccountHistDto.FeeCompInd, transAfterAccountHistDto.FeeCompInd, transBeforeAccountHistDto.FeeCompInd);
            newDto.AcPrivacyInd = margeData(dbAccountHistDto.AcPrivacyInd, transAfterAccountHistDto.AcPrivacyInd, transBeforeAccountHistDto.AcPrivacyInd);
            newDto.Comment = margeData(dbAccountHistDto.Comment, transAfterAccountHistDto.Comment, transBeforeAccountHistDto.Comment);
            newDto.LastUpdTs = margeData(dbAccountHistDto.LastUpdTs, transAfterAccountHistDto.LastUpdTs, transBeforeAccountHistDto.LastUpdTs);
            newDto.LastUpdUserId = margeData(dbAccountHistDto.LastUpdUserId, transAfterAccountHistDto.LastUpdUserId, transBeforeAccountHistDto.LastUpdUserId);
            newDto.AuditLockF = margeData(dbAccountHistDto.AuditLockF, transAfterAccountHistDto.AuditLockF, transBeforeAccountHistDto.AuditLockF);
            newDto.AcCvor = margeData(dbAccountHistDto.AcCvor, transAfterAccountHistDto.AcCvor, transBeforeAccountHistDto.AcCvor);
            newDto.AcParentRinInd = margeData(dbAccountHistDto.AcParentRinInd, transAfterAccountHistDto.AcParentRinInd, transBeforeAccountHistDto.AcParentRinInd);
            newDto.AcRin = margeData(dbAccountHistDto.AcRin, transAfterAccountHistDto.AcRin, transBeforeAccountHistDto.AcRin);
            newDto.AcOtherLockF = margeData(dbAccountHistDto.AcOtherLockF, transAfterAccountHistDto.AcOtherLockF, transBeforeAccountHistDto.AcOtherLockF);
            newDto.CashOnlyLastDt = margeData(dbAccountHistDto.CashOnlyLastDt, transAfterAccountHistDto.CashOnlyLastDt, transBeforeAccountHistDto.CashOnlyLastDt);

            newDto.CredLangPref = margeData(dbAccountHistDto.CredLangPref, transAfterAccountHistDto.CredLangPref,
                transBeforeAccountHistDto.CredLangPref);
            newDto.CashOnlyF = margeData(dbAccountHistDto.CashOnlyF, transAfterAccountHistDto.CashOnlyF,
    transBeforeAccountHistDto.CashOnlyF);

            newDto.NoSplitYear = margeData(dbAccountHistDto.NoSplitYear, transAfterAccountHistDto.NoSplitYear, transBeforeAccountHistDto.NoSplitYear);
            newDto.NoTear = margeData(dbAccountHistDto.NoTear, transAfterAccountHistDto.NoTear, transBeforeAccountHistDto.NoTear);
            newDto.OfficeId = margeData(dbAccountHistDto.OfficeId, transAfterAccountHistDto.OfficeId, transBeforeAccountHistDto.OfficeId);
            newDto.PrismOos = margeData(dbAccountHistDto.PrismOos, transAfterAccountHistDto.PrismOos, transBeforeAccountHistDto.PrismOos);

            newDto.BatchRenewalF = margeData(dbAccountHistDto.BatchRenewalF,
                transAfterAccountHistDto.BatchRenewalF, transBeforeAccountHistDto.BatchRenewalF);

            newDto.DestroyPlateInd = margeData(dbAccountHistDto.DestroyPlateInd,
                            transAfterAccountHistDto.DestroyPlateInd, transBeforeAccountHistDto.DestroyPlateInd);

            newDto.EmailInd = margeData(dbAccountHistDto.EmailInd, transAfterAccountHistDto.EmailInd, transBeforeAccountHistDto.EmailInd);
            newDto.ClientSrvcTs = margeData(dbAccountHistDto.ClientSrvcTs, transAfterAccountHistDto.ClientSrvcTs, transBeforeAccountHistDto.ClientSrvcTs);

            newDto.NoLockF = margeData(dbAccountHistDto.NoLockF, transAfterAccountHistDto.NoLockF, transBeforeAccountHistDto.NoLockF);
            newDto.SuspensionF = margeData(dbAccountHistDto.SuspensionF, transAfterAccountHistDto.SuspensionF, transBeforeAccountHistDto.SuspensionF);
            newDto.TearSusF = margeData(dbAccountHistDto.TearSusF, transAfterAccountHistDto.TearSusF, transBeforeAccountHistDto.TearSusF);
            newDto.TearSusDate = margeData(dbAccountHistDto.TearSusDate, transAfterAccountHistDto.TearSusDate, transBeforeAccountHistDto.TearSusDate);
            newDto.ContactSupervisorF = margeData(dbAccountHistDto.ContactSupervisorF, transAfterAccountHistDto.ContactSupervisorF, transBeforeAccountHistDto.ContactSupervisorF);
            newDto.NoPurgeF = margeData(dbAccountHistDto.NoPurgeF, transAfterAccountHistDto.NoPurgeF, transBeforeAccountHistDto.NoPurgeF);
            newDto.ReturnDate = margeData(dbAccountHistDto.ReturnDate, transAfterAccountHistDto.ReturnDate, transBeforeAccountHistDto.ReturnDate);
            newDto.WorkStationId = margeData(dbAccountHistDto.WorkStationId, transAfterAccountHistDto.WorkStationId, transBeforeAccountHistDto.WorkStationId);

            return isCollisionOccured;
        }

        /// <summary>
        /// Undoes a logged supplement insert or update. An insert is undone by deleting the row or
        /// marking it "D". An update is undone by writing back the merge of the current row, the
        /// after image and the before image, which is read from the next log entry. Returns 0
        /// when handled or not applicable and 1 on a collision, unless an exception is thrown.
        /// </summary>
        private int backOutSupplement(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {

            // supplementBf starts as an empty DTO and keeps that value when the key check below
            // skips the fetch.
            var supplementAf = new SupplementDto();
            var supplementBf = new SupplementDto();
            var result = 0;
            logger.debug("Entering TransLog.backOutSupplement()");
            try
            {
                supplementAf.setObject(transLogDto.getRowImageText());
                // The account number comes from the session, while fleet, expiry and supplement
                // number come from the after image.
                int accountNumber = irpContext.getAccountNumber();
                var fleetNumber = supplementAf.getFltNbr();
                var cc = supplementAf.getFltExpCcYy();
                var mm = supplementAf.getFltExpMm();
                var suppNumber = supplementAf.getSuppNbr();

                // The current row is fetched only when account, fleet, expiry year and month are
                // nonzero and the supplement number is not negative. Example: supplement 0 with
                // fleet 5 fetches; fleet 0 leaves supplementBf empty, and the merge runs against
                // that empty DTO.
                if (accountNumber != 0 && fleetNumber != 0 && mm != 0 && cc != 0 && !(suppNumber < 0))
                {
                    supplementBf = _supplementDao.getSupplement(accountNumber, fleetNumber, cc, mm, suppNumber);
                }
                // As in backOutClientHist, only the indicator's first character decides the case,
                // and an empty string throws into the catch.
                switch (transLogDto.getTableActionInd()[0])
                {
                    case 'I':


                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            var supplementNewDto = new SupplementDto();
                            // An insert has no before image, so a fresh empty DTO is passed as the
                            // before side and only the returned collision flag decides what
                            // happens.
                            bool isCollisionOccured = margeSupplementDto(supplementBf, supplementAf, new SupplementDto(), supplementNewDto);
                            if (!isCollisionOccured)
                            {
                                // When searchFutureSupplements returns any rows for these keys,
                                // the row is kept and set to state "D", effective today. When it
                                // returns none, the row is deleted outright.
                                SupplementDto[] futureSupplements = _supplementDao.searchFutureSupplements(accountNumber, fleetNumber, cc, mm, suppNumber);
                                if (futureSupplements.Length != 0)
                                {
                                    supplementBf.setSuppStateInd("D");
                                    // DateTime.Now.Date drops the time of day for the effective
                                    // date, while LastUpdTs gets the full current time.
                                    supplementBf.setSuppEffDate(DateTime.Now.Date);
                                    supplementBf.setLastUpdTs(DateTime.Now);
                                    supplementBf.setLastUpdUserId(irpContext.getUserId());
                                    _supplementDao.updateSupplementFor(supplementBf);
                                }
                                else
                                {
                                    _supplementDao.deleteSupplement(accountNumber, fleetNumber, cc, mm, suppNumber);
                                }

                                // The log entry is marked only when the insert was undone. On a
                                // collision nothing is written and result is 1, so the entry
                                // remains unhandled.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                result = 1;  //data collision happened
                            }
                        }
                        break;
                    case 'U':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            var beforeTransLogs = tlogDtos;
                            // The before image is read from the entry right after the current one
                            // in tlogDtos. The pre-increment also advances the caller's ref
                            // counter past that entry. If the current entry is the last one, the
                            // index throws and the catch wraps it.
                            TransLogDto beforeTransLogDto = beforeTransLogs[++locTransLogCounter];
                            SupplementDto transBeforeDto = new SupplementDto();
                            transBeforeDto.setObject(beforeTransLogDto.getRowImageText());
                            SupplementDto transNewDto = new SupplementDto();
                            bool isCollisionOccured = margeSupplementDto(supplementBf, supplementAf, transBeforeDto, transNewDto);
                            // These stamps are set after the merge, so they replace whatever
                            // margeData chose for timestamp, user and office.
                            transNewDto.setLastUpdTs(DateTime.Now);
                            transNewDto.setLastUpdUserId(irpContext.getUserId());
                            transNewDto.OfficeId = irpContext.OfficeId;
                            if (!isCollisionOccured)
                            {
                                _supplementDao.updateSupplementFor(transNewDto);
                                // Both the after-image entry and the before-image entry it was
                                // paired with are marked, under the same service transaction id.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), beforeTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                result = 1;  //data collision happened
                            }
                        }

                        break;
                    // Supplement deletes are not reversed; the entry stays unmarked and the result
                    // stays 0.
                    case 'D':

                        break;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Error While TransLog.backOutSupplement:" + ex?.ToString());
                // Setting 3 before rethrowing makes the finally block log 3 for a failed call; the
                // caller receives the wrapped exception, not the value.
                result = 3;
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs on every exit, including the throw above, and logs the final result code
                // appended directly to the method name.
                logger.debug("TransLog.backOutSupplement" + result.ToString());
            }
            return result;
        }
    }
}
