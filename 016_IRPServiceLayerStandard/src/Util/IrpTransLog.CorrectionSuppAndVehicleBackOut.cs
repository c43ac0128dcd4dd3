/*
 * Backs out logged insert and update transactions for correction supplement, correction vehicle
 * and correction registrant rows, and provides a matching merge helper for correction rows. Each
 * backOut method parses the translog entry's row image text into an after-image DTO and fetches
 * the current database row by that image's key. It then calls a merge helper that compares key
 * fields and fills a scratch DTO from the database, after and before values. When the helper
 * reports no key difference, the row is deleted (insert) or rewritten (registrant update) and the
 * translog entry is stamped with the reversing user; otherwise the method returns 1. Registrant
 * updates also consume the next translog entry as the before image and advance the caller's
 * counter.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Errorcorrection;
using IRPDataLayer.ErrorCorrection.Dao;
using GenDataLayer.Standard.Dao;

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// Returns true when any of five fields (FltNbr, AccountNbr, FltExpCcYy, FltExpMm or
        /// CorUid) differs between the database row and the after image. Every other field is
        /// copied into newDto from the database, after and before values without affecting the
        /// result, so newDto should be a fresh instance owned by the caller. Example: database
        /// FltNbr "12" and after-image FltNbr "13" gives true even if every other field matches.
        /// </summary>
        private bool margeCorrectionDto(CorrectionDto dbCorrectionDto, CorrectionDto transAfterCorrectionDto, CorrectionDto transBeforeCorrectionDto, CorrectionDto newDto)
        {
            bool rc = false;
            string sDifferentFields = "";

            if (!StringUtil.isEqual(dbCorrectionDto.getFltNbr(), transAfterCorrectionDto.getFltNbr()))
            {
                rc = true;
                sDifferentFields += "[getFleetNumber]";
            }
            // Merging happens whether or not the field differed, so newDto is filled in full even
            // when the method will return true.
            newDto.setFltNbr(margeData(dbCorrectionDto.getFltNbr(), transAfterCorrectionDto.getFltNbr(), transBeforeCorrectionDto.getFltNbr()));

            if (!StringUtil.isEqual(dbCorrectionDto.getAccountNbr(), transAfterCorrectionDto.getAccountNbr()))
            {
                rc = true;
                sDifferentFields += "[getAccountNumber]";
            }
            newDto.setAccountNbr(margeData(dbCorrectionDto.getAccountNbr(), transAfterCorrectionDto.getAccountNbr(), transBeforeCorrectionDto.getAccountNbr()));
            if (!StringUtil.isEqual(dbCorrectionDto.getFltExpCcYy(), transAfterCorrectionDto.getFltExpCcYy()))
            {
                rc = true;
                sDifferentFields += "[getFltExpYear]";
            }
            newDto.setFltExpCcYy(margeData(dbCorrectionDto.getFltExpCcYy(), transAfterCorrectionDto.getFltExpCcYy(), transBeforeCorrectionDto.getFltExpCcYy()));
            if (!StringUtil.isEqual(dbCorrectionDto.getFltExpMm(), transAfterCorrectionDto.getFltExpMm()))
            {
                rc = true;
                sDifferentFields += "[getFltExpMonth]";
            }
            newDto.setFltExpMm(margeData(dbCorrectionDto.getFltExpMm(), transAfterCorrectionDto.getFltExpMm(), transBeforeCorrectionDto.getFltExpMm()));
            if (!StringUtil.isEqual(dbCorrectionDto.getCorUid(), transAfterCorrectionDto.getCorUid()))
            {
                rc = true;
                sDifferentFields += "[getCorUid]";
            }
            newDto.setCorUid(margeData(dbCorrectionDto.getCorUid(), transAfterCorrectionDto.getCorUid(), transBeforeCorrectionDto.getCorUid()));
            // From here on fields are merged but not compared, so a change in supplement number,
            // dates, flags or audit columns never makes the result true.
            newDto.setSuppNbr(margeData(dbCorrectionDto.getSuppNbr(), transAfterCorrectionDto.getSuppNbr(), transBeforeCorrectionDto.getSuppNbr()));
            newDto.setCorSuppNbr(margeData(dbCorrectionDto.getCorSuppNbr(), transAfterCorrectionDto.getCorSuppNbr(), transBeforeCorrectionDto.getCorSuppNbr()));
            newDto.setComment(margeData(dbCorrectionDto.getComment(), transAfterCorrectionDto.getComment(), transBeforeCorrectionDto.getComment()));
            newDto.setCorDt(margeData(dbCorrectionDto.getCorDt(), transAfterCorrectionDto.getCorDt(), transBeforeCorrectionDto.getCorDt()));
            newDto.setCorPerson(margeData(dbCorrectionDto.getCorPerson(), transAfterCorrectionDto.getCorPerson(), transBeforeCorrectionDto.getCorPerson()));
            newDto.setCorResultEntryDt(margeData(dbCorrectionDto.getCorResultEntryDt(), transAfterCorrectionDto.getCorResultEntryDt(), transBeforeCorrectionDto.getCorResultEntryDt()));
            newDto.setCorTypeInd(margeData(dbCorrectionDto.getCorTypeInd(), transAfterCorrectionDto.getCorTypeInd(), transBeforeCorrectionDto.getCorTypeInd()));
            newDto.setMlgFromDt(margeData(dbCorrectionDto.getMlgFromDt(), transAfterCorrectionDto.getMlgFromDt(), transBeforeCorrectionDto.getMlgFromDt()));
            newDto.setMlgToDt(margeData(dbCorrectionDto.getMlgToDt(), transAfterCorrectionDto.getMlgToDt(), transBeforeCorrectionDto.getMlgToDt()));
            newDto.setRecommendRefundF(margeData(dbCorrectionDto.getRecommendRefundF(), transAfterCorrectionDto.getRecommendRefundF(), transBeforeCorrectionDto.getRecommendRefundF()));
            newDto.setFullFeeF(margeData(dbCorrectionDto.getFullFeeF(), transAfterCorrectionDto.getFullFeeF(), transBeforeCorrectionDto.getFullFeeF()));
            newDto.setLastUpdTs(margeData(dbCorrectionDto.getLastUpdTs(), transAfterCorrectionDto.getLastUpdTs(), transBeforeCorrectionDto.getLastUpdTs()));
            newDto.setLastUpdUserId(margeData(dbCorrectionDto.getLastUpdUserId(), transAfterCorrectionDto.getLastUpdUserId(), transBeforeCorrectionDto.getLastUpdUserId()));
            newDto.setCreateUserId(margeData(dbCorrectionDto.getCreateUserId(), transAfterCorrectionDto.getCreateUserId(), transBeforeCorrectionDto.getCreateUserId()));
            newDto.setCreateTS(margeData(dbCorrectionDto.getCreateTS(), transAfterCorrectionDto.getCreateTS(), transBeforeCorrectionDto.getCreateTS()));
            newDto.setOperationType(margeData(dbCorrectionDto.getOperationType(), transAfterCorrectionDto.getOperationType(), transBeforeCorrectionDto.getOperationType()));
            newDto.setAuditRefundF(margeData(dbCorrectionDto.getAuditRefundF(), transAfterCorrectionDto.getAuditRefundF(), transBeforeCorrectionDto.getAuditRefundF()));
            newDto.setCaseNbr(margeData(dbCorrectionDto.getCaseNbr(), transAfterCorrectionDto.getCaseNbr(), transBeforeCorrectionDto.getCaseNbr()));
            // These four properties go through mergeData rather than margeData, with the same
            // argument order: database value, after value, before value.
            newDto.OfficeId = mergeData(dbCorrectionDto.OfficeId, transAfterCorrectionDto.OfficeId, transBeforeCorrectionDto.OfficeId);
            newDto.WorkStationId = mergeData(dbCorrectionDto.WorkStationId, transAfterCorrectionDto.WorkStationId, transBeforeCorrectionDto.WorkStationId);
            newDto.AuditApprovalDt = mergeData(dbCorrectionDto.AuditApprovalDt, transAfterCorrectionDto.AuditApprovalDt, transBeforeCorrectionDto.AuditApprovalDt);
            newDto.AuditApprovalF = mergeData(dbCorrectionDto.AuditApprovalF, transAfterCorrectionDto.AuditApprovalF, transBeforeCorrectionDto.AuditApprovalF);

            return rc;
        }

        /// <summary>
        /// Reverses one translog entry for a correction supplement row. Returns 0 when the entry
        /// was backed out or needed no action, and 1 when an insert after-image was found but the
        /// current row differs on a key field, so the row is left in place. Any failure is logged
        /// and rethrown, wrapped with the original as the inner exception. locTransLogCounter is
        /// neither read nor changed here.
        /// </summary>
        private int backOutCorrSupp(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableAction;
            int backOutResult = 0;
            // The first DTO is filled from the logged row image; the second is replaced by the DAO
            // lookup keyed on that image's six key fields.
            CorrectionSupplementDto transAfterCorrSuppDto = new CorrectionSupplementDto();
            CorrectionSupplementDto dbCurCorrSuppDto = new CorrectionSupplementDto();

            logger.debug("Entering TransLog.backOutCorrSupp()");

            try
            {
                //Instantiate CorrectionSupplementDto using transLog rowImageText
                transAfterCorrSuppDto.setObject(transLogDto.getRowImageText());

                //Get the CorrectionSupplementDto from the DB based on the new instance
                dbCurCorrSuppDto = _correctionSupplementDao.get(transAfterCorrSuppDto.getAccountNbr(), transAfterCorrSuppDto.getFltNbr(), transAfterCorrSuppDto.getFltExpCcYy(), transAfterCorrSuppDto.getFltExpMm(),
                    transAfterCorrSuppDto.getSuppNbr(), transAfterCorrSuppDto.getCorUid());

                // table action: [I]nsert, [U]pdate or [D]elete
                tableAction = transLogDto.getTableActionInd()[0];

                // Only the first character of the indicator is used, so an empty string throws
                // IndexOutOfRangeException, which the catch below wraps. A character other than I,
                // U or D matches no case and leaves the result at 0.
                switch (tableAction)
                {
                    // An insert is reversed by deleting the inserted row, but only for entries
                    // whose row image type is 'A'. Other image types skip the block and return 0
                    // with nothing changed.
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isDeleted = false;

                            // Receives the merged values, but only the flag returned by the merge
                            // drives the branch below.
                            CorrectionSupplementDto trans2BeforeCorrSuppDto = new CorrectionSupplementDto();

                            // An insert has no prior image, so an empty DTO is passed as the
                            // before image. The comparison covers the same six fields used for the
                            // lookup, so isModified is true only when the fetched row disagrees
                            // with the logged image on one of them.
                            bool isModified = margeCorrectionSupplementDto(dbCurCorrSuppDto, transAfterCorrSuppDto, new CorrectionSupplementDto(), trans2BeforeCorrSuppDto);

                            // Example: the image and the database row match on AccountNbr, FltNbr,
                            // FltExpCcYy, FltExpMm, SuppNbr and CorUid, so the row is deleted, the
                            // translog is stamped, isDeleted becomes true and the result is 0. A
                            // CorUid mismatch skips both writes and yields 1.
                            if (!isModified)
                            {
                                this._correctionSupplementDao.delete(transAfterCorrSuppDto.getAccountNbr(), transAfterCorrSuppDto.getFltNbr(), transAfterCorrSuppDto.getFltExpCcYy(), transAfterCorrSuppDto.getFltExpMm(),
                                    transAfterCorrSuppDto.getSuppNbr(), transAfterCorrSuppDto.getCorUid());

                                //Update the translog to set which user reversed the transaction
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                isDeleted = true;
                            }
                            // The translog entry is stamped only after the delete returns, so a
                            // delete that throws leaves the entry unmarked.
                            if (!isDeleted) backOutResult = 1;
                        }
                        break;
                    case 'U':
                        throw new Exception("Not implemented");
                    case 'D':
                        throw new Exception("Not implemented");
                }
            }
            catch (Exception ex)
            {
                // Failures from parsing, lookup, delete or the translog update all land here, and
                // callers see the cause through the wrapped exception's InnerException.
                logger.fatal("Error While TransLog.backOutCorrSupp() Back Out:" + ex);
                backOutResult = 4;
                throw new Exception("Exception in TransLog.backOutCorrSupp() :" + ex.Message, ex);
            }

            logger.debug("Entering TransLog.backOutCorrSupp()");

            return backOutResult;
        }

        /// <summary>
        /// Follows the same pattern as margeCorrectionDto for supplement rows. The comparison
        /// covers AccountNbr, FltNbr, FltExpCcYy, FltExpMm, SuppNbr and CorUid, exactly the key
        /// passed to _correctionSupplementDao.get and delete. The audit and workstation fields are
        /// merged into newDto without being compared.
        /// </summary>
        private bool margeCorrectionSupplementDto(CorrectionSupplementDto dbCorrSuppDto, CorrectionSupplementDto transAfterCorrectionSuppDto,
            CorrectionSupplementDto transBeforeCorrectionSuppDto, CorrectionSupplementDto newDto)
        {
            bool rc = false;
            string sDifferentFields = "";

            if (!StringUtil.isEqual(dbCorrSuppDto.getAccountNbr(), transAfterCorrectionSuppDto.getAccountNbr()))
            {
                rc = true;
                sDifferentFields += "[getAccountNumber]";
            }
            newDto.setAccountNbr(margeData(dbCorrSuppDto.getAccountNbr(), transAfterCorrectionSuppDto.getAccountNbr(), transBeforeCorrectionSuppDto.getAccountNbr()));

            if (!StringUtil.isEqual(dbCorrSuppDto.getFltNbr(), transAfterCorrectionSuppDto.getFltNbr()))
            {
                rc = true;
                sDifferentFields += "[getFleetNumber]";
            }
            newDto.setFltNbr(margeData(dbCorrSuppDto.getFltNbr(), transAfterCorrectionSuppDto.getFltNbr(), transBeforeCorrectionSuppDto.getFltNbr()));

            if (!StringUtil.isEqual(dbCorrSuppDto.getFltExpCcYy(), transAfterCorrectionSuppDto.getFltExpCcYy()))
            {
                rc = true;
                sDifferentFields += "[getFltExpYear]";
            }
            newDto.setFltExpCcYy(margeData(dbCorrSuppDto.getFltExpCcYy(), transAfterCorrectionSuppDto.getFltExpCcYy(), transBeforeCorrectionSuppDto.getFltExpCcYy()));

            if (!StringUtil.isEqual(dbCorrSuppDto.getFltExpMm(), transAfterCorrectionSuppDto.getFltExpMm()))
            {
                rc = true;
                sDifferentFields += "[getFltExpMonth]";
            }
            newDto.setFltExpMm(margeData(dbCorrSuppDto.getFltExpMm(), transAfterCorrectionSuppDto.getFltExpMm(), transBeforeCorrectionSuppDto.getFltExpMm()));

            if (!StringUtil.isEqual(dbCorrSuppDto.getSuppNbr(), transAfterCorrectionSuppDto.getSuppNbr()))
            {
                rc = true;
                sDifferentFields += "[getJur]";
            }
            newDto.setSuppNbr(margeData(dbCorrSuppDto.getSuppNbr(), transAfterCorrectionSuppDto.getSuppNbr(), transBeforeCorrectionSuppDto.getSuppNbr()));

            if (!StringUtil.isEqual(dbCorrSuppDto.getCorUid(), transAfterCorrectionSuppDto.getCorUid()))
            {
                rc = true;
                sDifferentFields += "[getCorUid]";
            }
            newDto.setCorUid(margeData(dbCorrSuppDto.getCorUid(), transAfterCorrectionSuppDto.getCorUid(), transBeforeCorrectionSuppDto.getCorUid()));

            // These four fields are merged but never compared, so a later change that touched only
            // them still lets the back-out proceed.
            newDto.setLastUpdTs(margeData(dbCorrSuppDto.getLastUpdTs(), transAfterCorrectionSuppDto.getLastUpdTs(), transBeforeCorrectionSuppDto.getLastUpdTs()));
            newDto.setLastUpdUserId(margeData(dbCorrSuppDto.getLastUpdUserId(), transAfterCorrectionSuppDto.getLastUpdUserId(), transBeforeCorrectionSuppDto.getLastUpdUserId()));
            newDto.WorkStationId = margeData(dbCorrSuppDto.WorkStationId, transAfterCorrectionSuppDto.WorkStationId, transBeforeCorrectionSuppDto.WorkStationId);
            newDto.CashDrawID = margeData(dbCorrSuppDto.CashDrawID, transAfterCorrectionSuppDto.CashDrawID, transBeforeCorrectionSuppDto.CashDrawID);

            return rc;
        }

        /// <summary>
        /// Vehicle counterpart of backOutCorrSupp, keyed by CorUid, VehId and SeqNo. It has the
        /// same return codes and error handling, and locTransLogCounter is again left untouched.
        /// </summary>
        private int backOutCorrVeh(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableAction;
            int backOutResult = 0;
            CorrectionVehicleDto transAfterCorrVehicleDto = new CorrectionVehicleDto();
            CorrectionVehicleDto dbCurCorrVehicleDto = new CorrectionVehicleDto();

            logger.debug("Entering TransLog.backOutCorrVeh()");

            try
            {
                //Instantiate CorrectionVehicleDto using transLog rowImageText
                transAfterCorrVehicleDto.setObject(transLogDto.getRowImageText());

                //Get the CorrectionVehicleDto from the DB based on the new instance
                dbCurCorrVehicleDto = _correctionVehicleDao.get(transAfterCorrVehicleDto.getCorUid(), transAfterCorrVehicleDto.getVehId(), transAfterCorrVehicleDto.getSeqNo());

                // table action: [I]nsert, [U]pdate or [D]elete
                tableAction = transLogDto.getTableActionInd()[0];

                // As with supplements, only the first indicator character is used. Update and
                // delete entries end in an exception that the catch wraps.
                switch (tableAction)
                {
                    case 'I':
                        // Only an after image ('A') of an insert is acted on; any other image type
                        // returns 0 with no database change.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isDeleted = false;

                            CorrectionVehicleDto trans2BeforeCorrVehicleDto = new CorrectionVehicleDto();

                            // An empty DTO serves as the before image because an insert has none.
                            // The merge reports a difference on any of the three key fields.
                            bool isModified = margeCorrectionVehicleDto(dbCurCorrVehicleDto, transAfterCorrVehicleDto, new CorrectionVehicleDto(), trans2BeforeCorrVehicleDto);
                            // Example: the image holds CorUid 5, VehId 7, SeqNo 1 and the fetched
                            // row matches all three, so isModified is false, the row is deleted,
                            // the translog is stamped and the result stays 0.
                            if (!isModified)
                            {
                                this._correctionVehicleDao.delete(transAfterCorrVehicleDto.getCorUid(), transAfterCorrVehicleDto.getVehId(), transAfterCorrVehicleDto.getSeqNo());
                                //Update the translog to set which user reversed the transaction
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                isDeleted = true;
                            }
                            // A differing key field leaves both the row and the translog entry
                            // unchanged and returns 1.
                            if (!isDeleted) backOutResult = 1;
                        }
                        break;
                    case 'U':
                        throw new Exception("Not implemented");
                    case 'D':
                        throw new Exception("Not implemented");
                }
            }
            catch (Exception ex)
            {
                // The wrapped exception keeps the original as its inner exception. The log line
                // and the message both name backOutCorrVeh so failures can be traced to the
                // vehicle path.
                logger.fatal("Error While backOutCorVeh Back Out TransLog.backOutCorrVeh():" + ex);
                backOutResult = 4;
                throw new Exception("Exception in TransLog.backOutCorrVeh() :" + ex.Message, ex);
            }

            logger.debug("Entering TransLog.backOutCorrVeh()");

            return backOutResult;
        }

        /// <summary>
        /// Compares only CorUid, VehId and SeqNo, the same three values that key the vehicle lookup
        /// and delete. LastUpdTs, LastUpdUserId and WorkStationId are merged into newDto without
        /// affecting the result.
        /// </summary>
        private bool margeCorrectionVehicleDto(CorrectionVehicleDto dbCorrVehDto, CorrectionVehicleDto transAfterCorrectionVehDto,
            CorrectionVehicleDto transBeforeCorrectionVehDto, CorrectionVehicleDto newDto)
        {
            bool rc = false;
            string sDifferentFields = "";

            if (!StringUtil.isEqual(dbCorrVehDto.getCorUid(), transAfterCorrectionVehDto.getCorUid()))
            {
                rc = true;
                sDifferentFields += "[getCorUid]";
            }
            newDto.setCorUid(margeData(dbCorrVehDto.getCorUid(), transAfterCorrectionVehDto.getCorUid(), transBeforeCorrectionVehDto.getCorUid()));

            if (!StringUtil.isEqual(dbCorrVehDto.getVehId(), transAfterCorrectionVehDto.getVehId()))
            {
                rc = true;
                sDifferentFields += "[getVehID]";
            }
            newDto.setVehId(margeData(dbCorrVehDto.getVehId(), transAfterCorrectionVehDto.getVehId(), transBeforeCorrectionVehDto.getVehId()));

            if (!StringUtil.isEqual(dbCorrVehDto.getSeqNo(), transAfterCorrectionVehDto.getSeqNo()))
            {
                rc = true;
                sDifferentFields += "[getSeqNo]";
            }
            newDto.setSeqNo(margeData(dbCorrVehDto.getSeqNo(), transAfterCorrectionVehDto.getSeqNo(), transBeforeCorrectionVehDto.getSeqNo()));

            newDto.setLastUpdTs(margeData(dbCorrVehDto.getLastUpdTs(), transAfterCorrectionVehDto.getLastUpdTs(), transBeforeCorrectionVehDto.getLastUpdTs()));
            newDto.setLastUpdUserId(margeData(dbCorrVehDto.getLastUpdUserId(), transAfterCorrectionVehDto.getLastUpdUserId(), transBeforeCorrectionVehDto.getLastUpdUserId()));
            newDto.WorkStationId = margeData(dbCorrVehDto.WorkStationId, transAfterCorrectionVehDto.WorkStationId, transBeforeCorrectionVehDto.WorkStationId);

            return rc;
        }

        /// <summary>
        /// Registrant counterpart keyed by CorUid and RegId, and the only back-out here that
        /// reverses updates as well as inserts. For an update it reads the before image from the
        /// following translog entry and advances locTransLogCounter by one, so the caller's counter
        /// ends on that consumed entry. Return codes and exception wrapping match backOutCorrSupp.
        /// </summary>
        private int backOutCorrReg(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableAction;
            int backOutResult = 0;
            CorrectionRegistrantDto transAfterCorrRegDto = new CorrectionRegistrantDto();
            CorrectionRegistrantDto dbCurCorrRegDto = new CorrectionRegistrantDto();

            logger.debug("Entering TransLog.backOutCorrReg()");

            try
            {
                //Instantiate CorrectionRegistrantDto using transLog rowImageText
                transAfterCorrRegDto.setObject(transLogDto.getRowImageText());

                //Get the CorrectionRegistrantDto from the DB based on the new instance
                dbCurCorrRegDto = _correctionRegistrantDao.get(transAfterCorrRegDto.getCorUid(), transAfterCorrRegDto.getRegId());

                // table action: [I]nsert, [U]pdate or [D]elete
                tableAction = transLogDto.getTableActionInd()[0];

                switch (tableAction)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isDeleted = false;

                            CorrectionRegistrantDto trans2BeforeCorrRegDto = new CorrectionRegistrantDto();

                            // Insert back-out merges with an empty before image.
                            // margeCorrectionRegistrantDto is declared elsewhere in the class; a
                            // true result here keeps the row.
                            bool isModified = margeCorrectionRegistrantDto(dbCurCorrRegDto, transAfterCorrRegDto,
                                new CorrectionRegistrantDto(), trans2BeforeCorrRegDto);
                           
                            if (!isModified)
                            {
                                // The delete uses the same two key values as the lookup, and the
                                // translog is stamped only after it returns.
                                this._correctionRegistrantDao.deleteMcsIrCorRegDto(transAfterCorrRegDto.getCorUid(), transAfterCorrRegDto.getRegId());
                                //Update the translog to set which user reversed the transaction
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                isDeleted = true;
                            }
                            if (!isDeleted) backOutResult = 1;
                        }
                        break;
                    case 'U':
                        // Update back-out restores the prior values instead of deleting, again
                        // only for row image type 'A'.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The next translog entry is reached by pre-incrementing the ref
                            // counter: a counter of 4 reads tlogDtos[5] and leaves the caller's
                            // variable at 5. If the after image is the last entry, the index is
                            // out of range and the catch wraps the exception.
                            bool isBack = false;
                            
                            //The next translog entry holds the image prior to the update
                            TransLogDto transLogSonDto = tlogDtos[++locTransLogCounter];

                            CorrectionRegistrantDto corRegSonDto = new CorrectionRegistrantDto();
                            // The before image is parsed from that next entry's row text in the
                            // same way as the after image.
                            corRegSonDto.setObject(transLogSonDto.getRowImageText());

                            CorrectionRegistrantDto trans1BeforeCorrRegDto = new CorrectionRegistrantDto();

                            // The merge writes into trans1BeforeCorrRegDto, combining database,
                            // after and before values; that DTO is the row written back below.
                            bool isModified = margeCorrectionRegistrantDto(dbCurCorrRegDto, transAfterCorrRegDto, corRegSonDto, trans1BeforeCorrRegDto);
                            
                            // These three stamps overwrite whatever the merge placed in LastUpdTs,
                            // LastUpdUserId and OfficeId. The rewritten row therefore records the
                            // local time from DateTime.Now, the reversing user and the session's
                            // office.
                            trans1BeforeCorrRegDto.setLastUpdTs(DateTime.Now);
                            trans1BeforeCorrRegDto.setLastUpdUserId(irpContext.getUserId());
                            trans1BeforeCorrRegDto.OfficeId = irpContext.OfficeId;

                            // Both translog entries, the after image and its before image, are
                            // stamped with the reversing user. Both calls pass the after entry's
                            // ServiceTransID, each with its own TransLogUid.
                            if (!isModified)
                            {
                                this._correctionRegistrantDao.updateMcsIrCorRegDto(trans1BeforeCorrRegDto);
                                //Update the translog to set which user reversed the transaction
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogSonDto.getTransLogUid(), irpContext.getUserId());
                                isBack = true;
                            }
                            // A key difference leaves the row untouched and returns 1, but the
                            // counter has already moved past the before entry.
                            if (!isBack) backOutResult = 1;
                        }
                        break;
                    case 'D':
                        throw new Exception("Not implemented");
                }
            }
            catch (Exception ex)
            {
                // The counter is a ref variable incremented before any later failure point, so an
                // exception in the update path still leaves the caller's counter advanced.
                logger.fatal("Error While backOutCorrReg Back Out TransLog.backOutCorrReg():" + ex);
                backOutResult = 4;
                throw new Exception("Exception in TransLog.backOutCorrReg() :" + ex.Message, ex);
            }

            logger.debug("Entering TransLog.backOutCorrReg()");

            return backOutResult;
        }
    }
}
