/*
 * Reverses logged changes to permit supplement, permit, permit owner address and permit client
 * rows, one transaction-log entry at a time, inside the partial class TransLog. Each backOut
 * method parses the entry's row image into a DTO, reads the current database row by key values
 * taken from that image, and then acts on the entry's table action character: it deletes the row
 * for an insert and, for three of the four tables, rebuilds and updates it for an update through
 * the matching marge method. Each marge method fills a new DTO field by field with mergeData over
 * the database, after and before values. An update reversal consumes two consecutive entries of
 * the shared tlogDtos collection, the current one as the after image and the next one as the
 * before image, and moves the caller's ref counter onto the second. Entries are marked through
 * _TransLogDao.updateTransLog only after the data change returns, and any exception is logged and
 * rethrown wrapped with the method name.
 */
using System;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Util
{
    /// <summary>
    /// Class <c>TransLog</c>Back out transaction on as input <c>TransLogDto</c>
    /// </summary>
    public partial class TransLog
    {
        /// <summary>
        /// Returns 0 when it finishes, including the cases that change nothing, and 2 when the
        /// merge reports that an operator message is needed. Failures never come back as a code;
        /// they leave through the catch as an exception. locTransLogCounter is the caller's
        /// position in tlogDtos, and only the update reversal moves it.
        /// </summary>
        private int backOutPermitSup(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char actionInd;
            PermitSuppDto dbDto = new PermitSuppDto();
            PermitSuppDto transDto = new PermitSuppDto();
            int rtnCd = 0;
            logger.debug("Entering TransLog.backOutPermitSup()");
            try
            {
                // setObject fills transDto from the current entry's row image, which then supplies
                // both the lookup key and the after values, so this must run before anything reads
                // transDto.
                transDto.setObject(transLogDto.getRowImageText());
                // The current row is found by CAN, fleet expiry year, fleet number and supplement
                // number, all taken from the row image rather than from the database.
                dbDto = _PermitSuppDao.getPermitSuppDto(transDto.getCan(), transDto.getFleetExpCcyy(), transDto.getFleetNbr(), transDto.getSupNo());
                // Only the first character of the table action indicator picks the case; a
                // character with no matching case changes nothing and the method returns 0.
                actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I': //logical Reverse is same as physical Delete
                        {
                            // Only a row image of type 'A' is reversed; for any other type this
                            // case does nothing, the entry is not marked, and 0 is returned.
                            if (transLogDto.getRowImageTyeInd()[0] == 'A')//all fields
                            {
                                PermitSuppDto updatedDto = new PermitSuppDto();
                                // An insert has no before image, so a new empty PermitSuppDto is
                                // passed as the before argument; only the returned flag decides
                                // whether the delete runs.
                                bool mssgeToOperator = margePermitSupDto(dbDto, transDto, new PermitSuppDto(), updatedDto);
                                if (!mssgeToOperator)
                                {
                                    // The delete is keyed from the row image, with each key value
                                    // cast to short and passed as CAN, fleet number, fleet expiry
                                    // year and supplement number, in that order, which is not the
                                    // order the lookup above uses.
                                    _PermitSuppDao.deletePermitSupp(transDto.getCan(), (short)transDto.getFleetNbr(), (short)transDto.getFleetExpCcyy(), (short)transDto.getSupNo());
                                    // The entry is marked only after deletePermitSupp returns; if
                                    // the delete throws, control goes to the catch and the entry
                                    // stays unmarked.
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                }
                            }
                            break;
                        }
                    case 'U': //logical Reverse is same as physical Update
                        {
                            if (transLogDto.getRowImageTyeInd()[0] == 'A')//all fields
                            {
                                // The pre-increment reads the entry after the current one and
                                // leaves the caller's counter on it. With the counter at 4,
                                // tlogDtos[5] is read and the counter becomes 5, so that paired
                                // entry is consumed here. The before image must therefore sit
                                // directly after the after image, and it must exist.
                                TransLogDto transLogDto2 = tlogDtos[++locTransLogCounter];
                                PermitSuppDto transDto2 = new PermitSuppDto();
                                // The paired entry's row image becomes the before values for the
                                // merge.
                                transDto2.setObject(transLogDto2.getRowImageText());
                                PermitSuppDto updatedDto = new PermitSuppDto();
                                // The argument order carries meaning: dbDto is the current row,
                                // transDto is the after image from the current entry, and
                                // transDto2 is the before image from the paired entry.
                                bool mssgeToOperator = margePermitSupDto(dbDto, transDto, transDto2, updatedDto);
                                // These two setters replace whatever mergeData produced for
                                // LastUpdTs and LastUpdUserId. The rebuilt row therefore records
                                // the local clock time of the reversal and the session user.
                                updatedDto.setLastUpdTs(DateTime.Now);
                                updatedDto.setLastUpdUserId(irpContext.getUserId());
                                if (!mssgeToOperator)
                                {
                                    // updatePermitSupp receives the fully rebuilt DTO, and its key
                                    // fields also come out of mergeData.
                                    _PermitSuppDao.updatePermitSupp(updatedDto);
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                    // Both entries of the pair are marked, each by its own
                                    // TransLogUid, under the current entry's service transaction
                                    // ID.
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto2.getTransLogUid(), irpContext.getUserId());
                                }
                                else
                                {
                                    // No row is written and neither entry is marked on this path;
                                    // the caller sees code 2.
                                    rtnCd = 2; //message
                                }
                            }
                            break;
                        }
                    case 'D':
                        {
                            throw new Exception("Not implemented.");
                        }
                }
            }
            catch (Exception e)
            {
                // Any exception raised in the try, from parsing, the lookup, the merge or the DAO
                // writes, is logged as fatal with the exception object. It is then rethrown with
                // the method name prefixed and the original kept as inner exception.
                logger.fatal("Exception in TransLog.backOutPermitSup():" + e.Message, e);
                rtnCd = 3;//internal error
                throw new Exception("Exception in TransLog.backOutPermitSup():" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutPermitSup()");
            return rtnCd;
        }
        /// <summary>
        /// Fills the caller's newDto rather than returning a DTO, calling mergeData once per field
        /// with the database, after and before values, in that order. The returned flag starts as
        /// false and no statement here changes it, so the result is false for every input.
        /// </summary>
        private bool margePermitSupDto(PermitSuppDto dbDto, PermitSuppDto transAfterDto, PermitSuppDto transBeforeDto, PermitSuppDto newDto)
        {
            bool messToOperator = false;
            // Each line pairs the same getter on all three sources with the matching setter on
            // newDto. A field added to PermitSuppDto is not carried into the rebuilt row unless a
            // line is added here.
            newDto.setBillDt(mergeData(dbDto.getBillDt(), transAfterDto.getBillDt(), transBeforeDto.getBillDt()));
            newDto.setCan(mergeData(dbDto.getCan(), transAfterDto.getCan(), transBeforeDto.getCan()));
            newDto.setCreateTs(mergeData(dbDto.getCreateTs(), transAfterDto.getCreateTs(), transBeforeDto.getCreateTs()));
            newDto.setCreateUserId(mergeData(dbDto.getCreateUserId(), transAfterDto.getCreateUserId(), transBeforeDto.getCreateUserId()));
            newDto.setEndPermitNbr(mergeData(dbDto.getEndPermitNbr(), transAfterDto.getEndPermitNbr(), transBeforeDto.getEndPermitNbr()));
            newDto.setFinancialTrans(mergeData(dbDto.getFinancialTrans(), transAfterDto.getFinancialTrans(), transBeforeDto.getFinancialTrans()));
            newDto.setFleetExpCcyy(mergeData(dbDto.getFleetExpCcyy(), transAfterDto.getFleetExpCcyy(), transBeforeDto.getFleetExpCcyy()));
            newDto.setFleetNbr(mergeData(dbDto.getFleetNbr(), transAfterDto.getFleetNbr(), transBeforeDto.getFleetNbr()));
            newDto.setInvGeneratedF(mergeData(dbDto.getInvGeneratedF(), transAfterDto.getInvGeneratedF(), transBeforeDto.getInvGeneratedF()));
            newDto.setInvoiceDt(mergeData(dbDto.getInvoiceDt(), transAfterDto.getInvoiceDt(), transBeforeDto.getInvoiceDt()));
            newDto.setInvoiceNbr(mergeData(dbDto.getInvoiceNbr(), transAfterDto.getInvoiceNbr(), transBeforeDto.getInvoiceNbr()));
            newDto.setLastUpdTs(mergeData(dbDto.getLastUpdTs(), transAfterDto.getLastUpdTs(), transBeforeDto.getLastUpdTs()));
            newDto.setLastUpdUserId(mergeData(dbDto.getLastUpdUserId(), transAfterDto.getLastUpdUserId(), transBeforeDto.getLastUpdUserId()));
            newDto.setOrigInvDt(mergeData(dbDto.getOrigInvDt(), transAfterDto.getOrigInvDt(), transBeforeDto.getOrigInvDt()));
            newDto.setOrigInvNbr(mergeData(dbDto.getOrigInvNbr(), transAfterDto.getOrigInvNbr(), transBeforeDto.getOrigInvNbr()));
            newDto.setPaymentDt(mergeData(dbDto.getPaymentDt(), transAfterDto.getPaymentDt(), transBeforeDto.getPaymentDt()));
            newDto.setPermitCount(mergeData(dbDto.getPermitCount(), transAfterDto.getPermitCount(), transBeforeDto.getPermitCount()));
            newDto.setPermitType(mergeData(dbDto.getPermitType(), transAfterDto.getPermitType(), transBeforeDto.getPermitType()));
            newDto.setSessionNbr(mergeData(dbDto.getSessionNbr(), transAfterDto.getSessionNbr(), transBeforeDto.getSessionNbr()));
            newDto.setShipmentDt(mergeData(dbDto.getShipmentDt(), transAfterDto.getShipmentDt(), transBeforeDto.getShipmentDt()));
            newDto.setStartPermitNbr(mergeData(dbDto.getStartPermitNbr(), transAfterDto.getStartPermitNbr(), transBeforeDto.getStartPermitNbr()));
            newDto.setSupComment(mergeData(dbDto.getSupComment(), transAfterDto.getSupComment(), transBeforeDto.getSupComment()));
            newDto.setSupEffDt(mergeData(dbDto.getSupEffDt(), transAfterDto.getSupEffDt(), transBeforeDto.getSupEffDt()));
            newDto.setSupNo(mergeData(dbDto.getSupNo(), transAfterDto.getSupNo(), transBeforeDto.getSupNo()));
            newDto.setSupStatInd(mergeData(dbDto.getSupStatInd(), transAfterDto.getSupStatInd(), transBeforeDto.getSupStatInd()));
            newDto.setSupTypeInd(mergeData(dbDto.getSupTypeInd(), transAfterDto.getSupTypeInd(), transBeforeDto.getSupTypeInd()));
            newDto.setTripPermit(mergeData(dbDto.getTripPermit(), transAfterDto.getTripPermit(), transBeforeDto.getTripPermit()));
            // WorkStationId and OfficeId are properties rather than get and set methods, but they
            // are merged in the same way.
            newDto.WorkStationId = mergeData(dbDto.WorkStationId, transAfterDto.WorkStationId, transBeforeDto.WorkStationId);
            newDto.OfficeId = mergeData(dbDto.OfficeId, transAfterDto.OfficeId, transBeforeDto.OfficeId);
            return messToOperator;
        }
        /// <summary>
        /// Follows the same steps and return codes as the supplement reversal, for PermitDto rows.
        /// A deleted row comes from an insert entry of image type 'A', and an update entry of image
        /// type 'A' consumes the following tlogDtos entry as its before image.
        /// </summary>
        private int backOutPermit(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char actionInd;
            PermitDto dbDto = new PermitDto();
            PermitDto transDto = new PermitDto();
            int rtnCd = 0;
            logger.debug("Entering TransLog.backOutPermit()");
            try
            {
                // The row image must be parsed first, because the lookup key on the next line is
                // read from transDto.
                transDto.setObject(transLogDto.getRowImageText());
                // The permit is found by permit number, type and year together with CAN and
                // supplement number, all from the row image.
                dbDto = _PermitDao.getPermitDto(transDto.getPermitNbr(), transDto.getPermitType(), transDto.getPermitYear(), transDto.getCan(), transDto.getSupNo());
                actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I': //logical Reverse is same as physical Delete
                        {
                            if (transLogDto.getRowImageTyeInd()[0] == 'A')//all fields
                            {
                                PermitDto updatedDto = new PermitDto();
                                // An empty PermitDto is the before argument for an insert, since
                                // an insert entry has no earlier image.
                                bool mssgeToOperator = margePermitDto(dbDto, transDto, new PermitDto(), updatedDto);
                                if (!mssgeToOperator)
                                {
                                    // Unlike the supplement reversal, the delete receives the
                                    // whole row-image DTO rather than separate key values.
                                    _PermitDao.deletePermit(transDto);
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                }
                            }
                            break;
                        }
                    case 'U': //logical Reverse is same as physical Update
                        {
                            if (transLogDto.getRowImageTyeInd()[0] == 'A')//all fields
                            {
                                // This consumes the next entry as the before image and leaves the
                                // caller's counter on it, so the pair is handled as one reversal.
                                TransLogDto transLogDto2 = tlogDtos[++locTransLogCounter];
                                PermitDto transDto2 = new PermitDto();
                                transDto2.setObject(transLogDto2.getRowImageText());
                                PermitDto updatedDto = new PermitDto();
                                // dbDto, transDto and transDto2 are the current row, the after
                                // image and the before image, the same order as in the other
                                // update reversals.
                                bool mssgeToOperator = margePermitDto(dbDto, transDto, transDto2, updatedDto);
                                // These setters override the merged audit values with the reversal
                                // time and the session user before the update.
                                updatedDto.setLastUpdTs(DateTime.Now);
                                updatedDto.setLastUpdUserId(irpContext.getUserId());
                                if (!mssgeToOperator)
                                {
                                    // The two entries are marked only after updatePermit returns,
                                    // so a failed update leaves both unmarked.
                                    _PermitDao.updatePermit(updatedDto);
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto2.getTransLogUid(), irpContext.getUserId());
                                }
                                else
                                {
                                    // The update and both marks are skipped when the merge flag is
                                    // set, and the caller gets code 2.
                                    rtnCd = 2; //message
                                }
                            }
                            break;
                        }
                    case 'D':
                        {
                            throw new Exception("Not implemented.");
                        }
                }
            }
            catch (Exception e)
            {
                // The wrapped exception keeps the original as inner exception, so the caller can
                // still reach the DAO or parsing failure.
                logger.fatal("Exception in TransLog.backOutPermit():" + e.Message, e);
                rtnCd = 3;//internal error
                throw new Exception("Exception in TransLog.backOutPermit():" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutPermit()");
            return rtnCd;
        }
        /// <summary>
        /// Handles owner address rows, but only insert entries with image type 'A' change anything.
        /// The key mixes the account number from the session with fleet expiry year, supplement
        /// number and address type from the row image. The counter is passed in but never moved
        /// here.
        /// </summary>
        private int backOutPmtOwnerAddre(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char actionInd;
            McsPmtOwnerAddrDto dbDto = new McsPmtOwnerAddrDto();
            McsPmtOwnerAddrDto transDto = new McsPmtOwnerAddrDto();
            int rtnCd = 0;
            logger.debug("Entering TransLog.backOutPmtOwnerAddre()");
            try
            {
                transDto.setObject(transLogDto.getRowImageText());
                // Convert.ToChar turns the row image's AddrType into the single character the DAO
                // key takes; a value it cannot convert throws and ends in the catch.
                char addrType = Convert.ToChar(transDto.AddrType);
                // The account number comes from the session context, so the lookup and delete use
                // the session's account rather than any account value in the row image.
                int acctnum = irpContext.AccountNumber;
                short supNbr = transDto.SupNbr;
                short flExpCcyy = transDto.FlExpCcyy;
                // The key order here is account, fleet expiry year, supplement number and address
                // type, and the delete below uses the same four values in the same order.
                dbDto = _McsPmtOwnerAddrDao.getMcsPmtOwnerAddrDto(acctnum, flExpCcyy, supNbr, addrType);
                actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I': //logical Reverse is same as physical Delete
                        {
                            if (transLogDto.getRowImageTyeInd()[0] == 'A')//all fields
                            {
                                McsPmtOwnerAddrDto updatedDto = new McsPmtOwnerAddrDto();
                                // For an insert the before argument is a new empty
                                // McsPmtOwnerAddrDto, and only the returned flag decides whether
                                // the delete runs.
                                bool mssgeToOperator = margeAddrDto(dbDto, transDto, new McsPmtOwnerAddrDto(), updatedDto);
                                if (!mssgeToOperator)
                                {
                                    // The delete reuses the local key values computed before the
                                    // switch rather than reading them again from transDto.
                                    _McsPmtOwnerAddrDao.deleteMcsPmtOwnerAddrDto(acctnum, flExpCcyy, supNbr, addrType);
                                    // The entry is marked only after the delete returns.
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                }
                            }
                            break;
                        }
                    // An update or delete entry for this table reaches an empty case: the row and
                    // the entry stay unchanged and the method returns 0.
                    case 'U': //logical Reverse is same as physical Update
                    case 'D':
                        {
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                // The exception is concatenated into the message, so the logged text is the
                // exception's full string form rather than just its message.
                logger.fatal("Error While Account Back Out TransLog.backOutPmtOwnerAddre():" + e);
                rtnCd = 3;//internal error
                throw new Exception("Exception in TransLog.backOutPmtOwnerAddre() " + e.Message, e);
            }
            logger.debug("Entering TransLog.backOutPmtOwnerAddre()");
            return rtnCd;

        }
        /// <summary>
        /// Merges only the address lines, city code, city, country, Jur, Zip, ZipDpbc and the audit
        /// fields LastUpdTs, LastUpdUserid and WorkStationId. No key value such as AddrType, SupNbr
        /// or FlExpCcyy is copied into newDto. The returned flag starts false and is returned
        /// unchanged.
        /// </summary>
        private bool margeAddrDto(McsPmtOwnerAddrDto dbAddressDto, McsPmtOwnerAddrDto transAfterAddressDto, McsPmtOwnerAddrDto transBeforeAddressDto, McsPmtOwnerAddrDto newDto)
        {
            bool messToOperator = false;
            String fldName = "";
            newDto.AddrLine1 = mergeData(dbAddressDto.AddrLine1, transAfterAddressDto.AddrLine1, transBeforeAddressDto.AddrLine1);
            newDto.AddrLine2 = mergeData(dbAddressDto.AddrLine2, transAfterAddressDto.AddrLine2, transBeforeAddressDto.AddrLine2);
            newDto.CityCd = mergeData(dbAddressDto.CityCd, transAfterAddressDto.CityCd, transBeforeAddressDto.CityCd);
            newDto.City = mergeData(dbAddressDto.City, transAfterAddressDto.City, transBeforeAddressDto.City);
            newDto.Country = mergeData(dbAddressDto.Country, transAfterAddressDto.Country, transBeforeAddressDto.Country);

            newDto.Jur = mergeData(dbAddressDto.Jur, transAfterAddressDto.Jur, transBeforeAddressDto.Jur);
            newDto.Zip = mergeData(dbAddressDto.Zip, transAfterAddressDto.Zip, transBeforeAddressDto.Zip);
            newDto.ZipDpbc = mergeData(dbAddressDto.ZipDpbc, transAfterAddressDto.ZipDpbc, transBeforeAddressDto.ZipDpbc);
            newDto.LastUpdTs = mergeData(dbAddressDto.LastUpdTs, transAfterAddressDto.LastUpdTs, transBeforeAddressDto.LastUpdTs);
            newDto.LastUpdUserid = mergeData(dbAddressDto.LastUpdUserid, transAfterAddressDto.LastUpdUserid, transBeforeAddressDto.LastUpdUserid);
            newDto.WorkStationId = mergeData(dbAddressDto.WorkStationId, transAfterAddressDto.WorkStationId, transBeforeAddressDto.WorkStationId);
            logger.info("Changed field in McsPmtOwnerAddrDto :" + fldName);
            return messToOperator;
        }
        /// <summary>
        /// Rebuilds a PermitDto in the caller's newDto by calling mergeData on each field with the
        /// database, after and before values. Key fields such as permit number, type, year, CAN and
        /// supplement number are merged like the rest. The returned flag is always false.
        /// </summary>
        private bool margePermitDto(PermitDto dbDto, PermitDto transAfterDto, PermitDto transBeforeDto, PermitDto newDto)
        {
            bool messToOperator = false;
            newDto.setCan(mergeData(dbDto.getCan(), transAfterDto.getCan(), transBeforeDto.getCan()));
            newDto.setCreateTs(mergeData(dbDto.getCreateTs(), transAfterDto.getCreateTs(), transBeforeDto.getCreateTs()));
            newDto.setFleetExpCcyy(mergeData(dbDto.getFleetExpCcyy(), transAfterDto.getFleetExpCcyy(), transBeforeDto.getFleetExpCcyy()));
            newDto.setFleetNbr(mergeData(dbDto.getFleetNbr(), transAfterDto.getFleetNbr(), transBeforeDto.getFleetNbr()));
            newDto.setInvoiceNbr(mergeData(dbDto.getInvoiceNbr(), transAfterDto.getInvoiceNbr(), transBeforeDto.getInvoiceNbr()));
            newDto.setLastUpdTs(mergeData(dbDto.getLastUpdTs(), transAfterDto.getLastUpdTs(), transBeforeDto.getLastUpdTs()));
            newDto.setLastUpdUserId(mergeData(dbDto.getLastUpdUserId(), transAfterDto.getLastUpdUserId(), transBeforeDto.getLastUpdUserId()));
            newDto.setLessor(mergeData(dbDto.getLessor(), transAfterDto.getLessor(), transBeforeDto.getLessor()));
            newDto.setPermitEffDate(mergeData(dbDto.getPermitEffDate(), transAfterDto.getPermitEffDate(), transBeforeDto.getPermitEffDate()));
            newDto.setPermitExpDate(mergeData(dbDto.getPermitExpDate(), transAfterDto.getPermitExpDate(), transBeforeDto.getPermitExpDate()));
            newDto.setPermitIssueTs(mergeData(dbDto.getPermitIssueTs(), transAfterDto.getPermitIssueTs(), transBeforeDto.getPermitIssueTs()));
            newDto.setPermitNbr(mergeData(dbDto.getPermitNbr(), transAfterDto.getPermitNbr(), transBeforeDto.getPermitNbr()));
            newDto.setPermitType(mergeData(dbDto.getPermitType(), transAfterDto.getPermitType(), transBeforeDto.getPermitType()));
            newDto.setPermitYear(mergeData(dbDto.getPermitYear(), transAfterDto.getPermitYear(), transBeforeDto.getPermitYear()));
            newDto.setRequestor(mergeData(dbDto.getRequestor(), transAfterDto.getRequestor(), transBeforeDto.getRequestor()));
            newDto.setSupNo(mergeData(dbDto.getSupNo(), transAfterDto.getSupNo(), transBeforeDto.getSupNo()));
            newDto.setOrigin(mergeData(dbDto.getOrigin(), transAfterDto.getOrigin(), transBeforeDto.getOrigin()));
            newDto.setDestination(mergeData(dbDto.getDestination(), transAfterDto.getDestination(), transBeforeDto.getDestination()));
            newDto.setDuration(mergeData(dbDto.getDuration(), transAfterDto.getDuration(), transBeforeDto.getDuration()));
            newDto.setNumberOfPermits(mergeData(dbDto.getNumberOfPermits(), transAfterDto.getNumberOfPermits(), transBeforeDto.getNumberOfPermits()));
            newDto.setHandIssuedF(mergeData(dbDto.getHandIssuedF(), transAfterDto.getHandIssuedF(), transBeforeDto.getHandIssuedF()));
            newDto.setHandIssuedNbr(mergeData(dbDto.getHandIssuedNbr(), transAfterDto.getHandIssuedNbr(), transBeforeDto.getHandIssuedNbr()));
            newDto.setExemtionType(mergeData(dbDto.getExemtionType(), transAfterDto.getExemtionType(), transBeforeDto.getExemtionType()));
            newDto.setCommodity(mergeData(dbDto.getCommodity(), transAfterDto.getCommodity(), transBeforeDto.getCommodity()));
            newDto.setCitationNbr(mergeData(dbDto.getCitationNbr(), transAfterDto.getCitationNbr(), transBeforeDto.getCitationNbr()));
            newDto.setDriverName(mergeData(dbDto.getDriverName(), transAfterDto.getDriverName(), transBeforeDto.getDriverName()));
            newDto.setOverWeightAmt(mergeData(dbDto.getOverWeightAmt(), transAfterDto.getOverWeightAmt(), transBeforeDto.getOverWeightAmt()));
            newDto.setOverWeightType(mergeData(dbDto.getOverWeightType(), transAfterDto.getOverWeightType(), transBeforeDto.getOverWeightType()));
            newDto.setPermitStatus(mergeData(dbDto.getPermitStatus(), transAfterDto.getPermitStatus(), transBeforeDto.getPermitStatus()));
            newDto.setPreviousPermitNbr(mergeData(dbDto.getPreviousPermitNbr(), transAfterDto.getPreviousPermitNbr(), transBeforeDto.getPreviousPermitNbr()));
            newDto.setManifestNbr(mergeData(dbDto.getManifestNbr(), transAfterDto.getManifestNbr(), transBeforeDto.getManifestNbr()));
            newDto.setEpaNbr(mergeData(dbDto.getEpaNbr(), transAfterDto.getEpaNbr(), transBeforeDto.getEpaNbr()));
            newDto.setShippingName(mergeData(dbDto.getShippingName(), transAfterDto.getShippingName(), transBeforeDto.getShippingName()));
            newDto.setCreateUserId(mergeData(dbDto.getCreateUserId(), transAfterDto.getCreateUserId(), transBeforeDto.getCreateUserId()));
            // The merged BadgeNbr is passed through StringUtil.ConvertToInt before assignment; it
            // is the only field here converted after merging.
            newDto.BadgeNbr = StringUtil.ConvertToInt(mergeData(dbDto.BadgeNbr, transAfterDto.BadgeNbr, transBeforeDto.BadgeNbr));
            newDto.PermitLocId = mergeData(dbDto.PermitLocId, transAfterDto.PermitLocId, transBeforeDto.PermitLocId);
            newDto.VendorF = mergeData(dbDto.VendorF, transAfterDto.VendorF, transBeforeDto.VendorF);
            newDto.OfficeId = mergeData(dbDto.OfficeId, transAfterDto.OfficeId, transBeforeDto.OfficeId);
            newDto.setIdViewed(mergeData(dbDto.getIdViewed(), transAfterDto.getIdViewed(), transBeforeDto.getIdViewed()));
            // IdentificationDetails, DisabledVehID, UsdotNo, EmailAddr and Fax are properties,
            // merged the same way as the fields set through methods.
            newDto.IdentificationDetails = mergeData(dbDto.IdentificationDetails, transAfterDto.IdentificationDetails, transBeforeDto.IdentificationDetails);
            newDto.DisabledVehID = mergeData(dbDto.DisabledVehID, transAfterDto.DisabledVehID, transBeforeDto.DisabledVehID);
            newDto.UsdotNo = mergeData(dbDto.UsdotNo, transAfterDto.UsdotNo, transBeforeDto.UsdotNo);
            newDto.EmailAddr = mergeData(dbDto.EmailAddr, transAfterDto.EmailAddr, transBeforeDto.EmailAddr);
            newDto.Fax = mergeData(dbDto.Fax, transAfterDto.Fax, transBeforeDto.Fax);
            newDto.WorkStationId = mergeData(dbDto.WorkStationId, transAfterDto.WorkStationId, transBeforeDto.WorkStationId);
            newDto.setWgtIncreasedTo(mergeData(dbDto.getWgtIncreasedTo(), transAfterDto.getWgtIncreasedTo(), transBeforeDto.getWgtIncreasedTo()));
            return messToOperator;
        }
        /// <summary>
        /// Rebuilds a PermitClientDto in the caller's newDto from the account sequence number,
        /// status effective date, status indicator, account type, CAN, comment and audit fields.
        /// Each one goes through mergeData with the database, after and before values, and the
        /// returned flag is always false.
        /// </summary>
        private bool margePermitClientDto(PermitClientDto dbDto, PermitClientDto transAfterDto, PermitClientDto transBeforeDto, PermitClientDto newDto)
        {
            bool messToOperator = false;
            newDto.setAcSeqNo(mergeData(dbDto.getAcSeqNo(), transAfterDto.getAcSeqNo(), transBeforeDto.getAcSeqNo()));
            newDto.setAcStatEffDt(mergeData(dbDto.getAcStatEffDt(), transAfterDto.getAcStatEffDt(), transBeforeDto.getAcStatEffDt()));
            newDto.setAcStatusInd(mergeData(dbDto.getAcStatusInd(), transAfterDto.getAcStatusInd(), transBeforeDto.getAcStatusInd()));
            newDto.setAcType(mergeData(dbDto.getAcType(), transAfterDto.getAcType(), transBeforeDto.getAcType()));
            newDto.setCan(mergeData(dbDto.getCan(), transAfterDto.getCan(), transBeforeDto.getCan()));
            newDto.setComment(mergeData(dbDto.getComment(), transAfterDto.getComment(), transBeforeDto.getComment()));
            newDto.setLastUpdTs(mergeData(dbDto.getLastUpdTs(), transAfterDto.getLastUpdTs(), transBeforeDto.getLastUpdTs()));
            newDto.setLastUpdUserId(mergeData(dbDto.getLastUpdUserId(), transAfterDto.getLastUpdUserId(), transBeforeDto.getLastUpdUserId()));
            newDto.WorkStationId = mergeData(dbDto.WorkStationId, transAfterDto.WorkStationId, transBeforeDto.WorkStationId);
            return messToOperator;
        }
        /// <summary>
        /// Reverses permit client rows with the same steps and return codes as the supplement and
        /// permit reversals. An update entry also consumes the following tlogDtos entry as its
        /// before image.
        /// </summary>
        private int backOutPermitClient(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char actionInd;
            PermitClientDto dbDto = new PermitClientDto();
            PermitClientDto transDto = new PermitClientDto();
            int rtnCd = 0;
            logger.debug("Entering TransLog.backOutPermitClient()");
            try
            {
                // The row image of the current entry supplies the CAN for the lookup and the after
                // values for the merge.
                transDto.setObject(transLogDto.getRowImageText());
                // The current row is found by CAN alone, while the delete below also uses the
                // account sequence number from the row image.
                dbDto = _PermitClientDao.getPermitClient(transDto.getCan());
                actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I': //logical Reverse is same as physical Delete
                        {
                            if (transLogDto.getRowImageTyeInd()[0] == 'A')//all fields
                            {
                                PermitClientDto updatedDto = new PermitClientDto();
                                // An empty PermitClientDto is the before argument, because an
                                // insert entry carries only the inserted values.
                                bool mssgeToOperator = margePermitClientDto(dbDto, transDto, new PermitClientDto(), updatedDto);
                                if (!mssgeToOperator)
                                {
                                    // The delete is keyed by the row image's CAN and account
                                    // sequence number, not by values from the database row.
                                    _PermitClientDao.deletePermitClnt(transDto.getCan(), transDto.getAcSeqNo());
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                }
                            }
                            break;
                        }
                    case 'U': //logical Reverse is same as physical Update
                        {
                            if (transLogDto.getRowImageTyeInd()[0] == 'A')//all fields
                            {
                                // With the counter at n, tlogDtos[n + 1] is read as the before
                                // image and the counter is left at n + 1, so that entry is
                                // consumed as part of this reversal.
                                TransLogDto transLogDto2 = tlogDtos[++locTransLogCounter];
                                PermitClientDto transDto2 = new PermitClientDto();
                                transDto2.setObject(transLogDto2.getRowImageText());
                                PermitClientDto updatedDto = new PermitClientDto();
                                bool mssgeToOperator = margePermitClientDto(dbDto, transDto, transDto2, updatedDto);
                                // The reversal time and the session user overwrite the merged
                                // audit values before updatePermitClnt runs.
                                updatedDto.setLastUpdTs(DateTime.Now);
                                updatedDto.setLastUpdUserId(irpContext.getUserId());
                                if (!mssgeToOperator)
                                {
                                    _PermitClientDao.updatePermitClnt(updatedDto);
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                    // The paired entry is marked under the current entry's service
                                    // transaction ID, the same as the first mark.
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto2.getTransLogUid(), irpContext.getUserId());
                                }
                                else
                                {
                                    // Neither the client row nor the two entries change when the
                                    // merge flag is set; the caller receives 2.
                                    rtnCd = 2; //message
                                }
                            }
                            break;
                        }
                    case 'D':
                        {
                            throw new Exception("Not implemented.");
                        }
                }
            }
            catch (Exception e)
            {
                // The rethrown exception carries the method name and the original message, with
                // the original exception as its inner exception.
                logger.fatal("Exception in TransLog.backOutPermitClient():" + e.Message, e);
                rtnCd = 3;//internal error
                throw new Exception("Exception in TransLog.backOutPermitClient():" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutPermitClient()");
            return rtnCd;
        }
    }
}
