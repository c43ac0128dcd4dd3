/*
 * Reverses single translog entries of a service transaction for three tables: corrected registrant
 * owner addresses, corrected vehicle supplemental fees, and carrier address changes. Each back-out
 * method parses the entry's logged row image, reads the current row by its keys, and branches on
 * the table action indicator. An insert is undone by deleting the row, an update by writing a
 * merge of current, after and before images, and a delete by inserting the before image again.
 * Updates use two neighbouring entries of the shared tlogDtos list, after image then before image,
 * and advance the caller's ref counter past both. Failures are logged and rethrown wrapped.
 */
using System;
using Unity;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.ErrorCorrection.Dao;

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        ///  This method to Back Out Mcs Ir Correct Reg Owner Address for Individual transaction
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto"></param>
        /// <param name="locTransLogCounter"></param>
        /// <returns></returns>
        private int backOutCorrRegistrantOwnerAddr(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tblActionInd;
            McsIrCorRegOwnerAddrDto mcsIrCorRegOwnerAddrDto = new McsIrCorRegOwnerAddrDto();
            McsIrCorRegOwnerAddrDto transAfterMcsIrCorRegOwnerAddrDto = new McsIrCorRegOwnerAddrDto();
            int returnCode = 0;
            logger.debug("Entering TransLog.backOutCorrRegistrantOwnerAddr()");

            try
            {
                // The logged image is parsed first because its key fields drive both the lookup of
                // the current row and any later delete or insert.
                mcsIrCorRegOwnerAddrDto.setObject(transLogDto.getRowImageText());
                // The current row is found by AddressType and RegId only. Unlike the other two
                // back-out methods, this one has no null check on the result before the merge uses
                // it.
                transAfterMcsIrCorRegOwnerAddrDto = _mcsIrCorRegOwnerAddrDao.getMcsIrCorRegOwnerAddrDto(mcsIrCorRegOwnerAddrDto.AddressType, mcsIrCorRegOwnerAddrDto.RegId);

                // Only the first character of the indicator is used. An empty indicator throws an
                // index exception here, which the catch below wraps.
                tblActionInd = transLogDto.getTableActionInd()[0];
                switch (tblActionInd)
                {
                    // An insert is only undone from its after image; an 'I' entry with any other
                    // image type does nothing and returns 0.
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool retVal = false;

                            McsIrCorRegOwnerAddrDto newDto = new McsIrCorRegOwnerAddrDto();
                            // Arguments go current row, logged after image, then an empty before
                            // image, because an insert has no earlier state to restore.
                            bool isModified = mergeCorOwnerRegAddrDto(transAfterMcsIrCorRegOwnerAddrDto, mcsIrCorRegOwnerAddrDto,
                                                    new McsIrCorRegOwnerAddrDto(), newDto);

                            // If data not modified then, go ahead delete entry.
                            if (!isModified)
                            {
                                // The delete key adds CorUid to the AddressType and RegId used for
                                // the lookup, so only the row of this correction is removed.
                                _mcsIrCorRegOwnerAddrDao.deleteMcsIrCorRegOwnerAddrDto(mcsIrCorRegOwnerAddrDto.AddressType,
                                    mcsIrCorRegOwnerAddrDto.CorUid, mcsIrCorRegOwnerAddrDto.RegId);
                                // Marking the entry through updateTransLog records it as backed
                                // out, keyed by service transaction id and translog uid.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                  transLogDto.getTransLogUid(), irpContext.getUserId());
                                retVal = true;
                            }

                            // A reported modification means the row changed after this insert, so
                            // nothing is deleted or marked and the caller gets 1.
                            if (!retVal)
                            {
                                returnCode = 1;
                            }
                        }
                        break;

                    // Only the after image starts an update back-out; a 'U' entry with the before
                    // image does nothing here, since it is read as the partner of its after image.
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool retVal = false;
                            // The before image must be the entry right after the after image. The
                            // counter is a ref and moves even when nothing is written, so the
                            // caller skips the before entry, e.g. after image at 5, before image
                            // read at 6, next pass starts after 6.
                            TransLogDto transLogDto1 = tlogDtos[++locTransLogCounter];
                            McsIrCorRegOwnerAddrDto transBeforeMcsIrCorRegOwnerAddrDto = new McsIrCorRegOwnerAddrDto();
                            transBeforeMcsIrCorRegOwnerAddrDto.setObject(transLogDto1.getRowImageText());

                            McsIrCorRegOwnerAddrDto newDto = new McsIrCorRegOwnerAddrDto();
                            bool isModified = mergeCorOwnerRegAddrDto(transAfterMcsIrCorRegOwnerAddrDto, mcsIrCorRegOwnerAddrDto,
                                                transBeforeMcsIrCorRegOwnerAddrDto, newDto);

                            // The audit fields are stamped after the merge, so they replace
                            // whatever the merge put in them, before the check decides whether the
                            // row is written at all.
                            newDto.LastUpdTs = DateTime.Now;
                            newDto.LastUpdUserid = irpContext.getUserId();
                            newDto.OfficeId = irpContext.OfficeId;

                            if (!isModified)
                            {
                                // The merged row is written in place, and then both entries of the
                                // pair are marked as backed out.
                                _mcsIrCorRegOwnerAddrDao.updateMcsIrCorRegOwnerAddrDto(newDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                  transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                  transLogDto1.getTransLogUid(), irpContext.getUserId());
                                retVal = true;
                            }

                            if (!retVal)
                            {
                                returnCode = 1;
                            }
                        }
                        break;

                    case 'D':
                        // A delete is undone from its before image by inserting the logged row
                        // again with fresh audit fields. No check is made here whether the row
                        // already exists.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            mcsIrCorRegOwnerAddrDto.LastUpdTs = DateTime.Now;
                            mcsIrCorRegOwnerAddrDto.LastUpdUserid = irpContext.getUserId();
                            _mcsIrCorRegOwnerAddrDao.insertMcsIrCorRegOwnerAddrDto(mcsIrCorRegOwnerAddrDto);
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                              transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Setting returnCode before the throw has no effect on the caller, who sees the
                // wrapped exception with the original as inner exception.
                logger.fatal("Error While BackoutRegistrant Back Out TransLog.backOutCorrRegistrantOwnerAddr():" + e);
                returnCode = 4;
                throw new Exception("Exception in TransLog.backOutCorrRegistrantOwnerAddr() :" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutCorrRegistrantOwnerAddr()");
            // Returns 0 when the entry was backed out or needed no action, and 1 when the row was
            // modified after the logged change and was left as it is.
            return returnCode;
        }

        /// <summary>
        ///  This method is to Merge Corrected Vehicle Supplemental Fee
        /// </summary>
        /// <param name="CorrectionVehSuppFee"></param>
        /// <param name="transAfterCorrectionVehSuppFee"></param>
        /// <param name="transBeforeCorrectionVehSuppFee"></param>
        /// <param name="newDto"></param>
        /// <returns></returns>
        private bool mergeCorVehSuppFee(CorrectionVehicleSuppFeeDto CorrectionVehSuppFee,
                                            CorrectionVehicleSuppFeeDto transAfterCorrectionVehSuppFee, CorrectionVehicleSuppFeeDto transBeforeCorrectionVehSuppFee,
                                            CorrectionVehicleSuppFeeDto newDto)
        {
            bool retVal = false;
            string modFieldName = "";

            // Callers pass the current row first and the logged after image second. Only these
            // seven key fields are compared; any difference makes the result true, which callers
            // read as a change made after the logged one.
            if (!StringUtil.isEqual(CorrectionVehSuppFee.AccountNbr, transAfterCorrectionVehSuppFee.AccountNbr))
            {
                retVal = true;
                modFieldName += "[AccountNbr]";
            }
            if (!StringUtil.isEqual(CorrectionVehSuppFee.FltNbr, transAfterCorrectionVehSuppFee.FltNbr))
            {
                retVal = true;
                modFieldName += "[FltNbr]";

            }
            if (!StringUtil.isEqual(CorrectionVehSuppFee.FltExpCcyy, transAfterCorrectionVehSuppFee.FltExpCcyy))
            {
                retVal = true;
                modFieldName += "[FltExpCcyy]";

            }
            if (!StringUtil.isEqual(CorrectionVehSuppFee.FltExpMm, transAfterCorrectionVehSuppFee.FltExpMm))
            {
                retVal = true;
                modFieldName += "[FltExpMm]";

            }
            if (!StringUtil.isEqual(CorrectionVehSuppFee.SuppNbr, transAfterCorrectionVehSuppFee.SuppNbr))
            {
                retVal = true;
                modFieldName += "[SuppNbr]";

            }
            if (!StringUtil.isEqual(CorrectionVehSuppFee.VehicleId, transAfterCorrectionVehSuppFee.VehicleId))
            {
                retVal = true;
                modFieldName += "[VehicleId]";

            }
            if (!StringUtil.isEqual(CorrectionVehSuppFee.AdmFeeType, transAfterCorrectionVehSuppFee.AdmFeeType))
            {
                retVal = true;
                modFieldName += "[AdmFeeType]";
            }

            // Every field of newDto, keys and non-key fields alike, is taken from margeData
            // applied to that field's current, after and before values, whatever the comparison
            // above returned.
            newDto.AccountNbr = margeData(CorrectionVehSuppFee.AccountNbr, transAfterCorrectionVehSuppFee.AccountNbr, transBeforeCorrectionVehSuppFee.AccountNbr);
            newDto.FltNbr = margeData(CorrectionVehSuppFee.FltNbr, transAfterCorrectionVehSuppFee.FltNbr, transBeforeCorrectionVehSuppFee.FltNbr);
            newDto.FltExpCcyy = margeData(CorrectionVehSuppFee.FltExpCcyy, transAfterCorrectionVehSuppFee.FltExpCcyy, transBeforeCorrectionVehSuppFee.FltExpCcyy);
            newDto.FltExpMm = margeData(CorrectionVehSuppFee.FltExpMm, transAfterCorrectionVehSuppFee.FltExpMm, transBeforeCorrectionVehSuppFee.FltExpMm);
            newDto.SuppNbr = margeData(CorrectionVehSuppFee.SuppNbr, transAfterCorrectionVehSuppFee.SuppNbr, transBeforeCorrectionVehSuppFee.SuppNbr);
            newDto.VehicleId = margeData(CorrectionVehSuppFee.VehicleId, transAfterCorrectionVehSuppFee.VehicleId, transBeforeCorrectionVehSuppFee.VehicleId);
            newDto.AdmFeeType = margeData(CorrectionVehSuppFee.AdmFeeType, transAfterCorrectionVehSuppFee.AdmFeeType, transBeforeCorrectionVehSuppFee.AdmFeeType);
            newDto.AdmFeeM = margeData(CorrectionVehSuppFee.AdmFeeM, transAfterCorrectionVehSuppFee.AdmFeeM, transBeforeCorrectionVehSuppFee.AdmFeeM);
            newDto.OrigAdmFeeM = margeData(CorrectionVehSuppFee.OrigAdmFeeM, transAfterCorrectionVehSuppFee.OrigAdmFeeM, transBeforeCorrectionVehSuppFee.OrigAdmFeeM);
            newDto.WaiveFlag = margeData(CorrectionVehSuppFee.WaiveFlag, transAfterCorrectionVehSuppFee.WaiveFlag, transBeforeCorrectionVehSuppFee.WaiveFlag);
            // The merged audit values are overwritten by the update back-out before the row is
            // written.
            newDto.LastUpdTs = margeData(CorrectionVehSuppFee.LastUpdTs, transAfterCorrectionVehSuppFee.LastUpdTs, transBeforeCorrectionVehSuppFee.LastUpdTs);
            newDto.LastUpdUserid = margeData(CorrectionVehSuppFee.LastUpdUserid, transAfterCorrectionVehSuppFee.LastUpdUserid, transBeforeCorrectionVehSuppFee.LastUpdUserid);
            newDto.OfficeId = margeData(CorrectionVehSuppFee.OfficeId, transAfterCorrectionVehSuppFee.OfficeId, transBeforeCorrectionVehSuppFee.OfficeId);
            // CorUid is read and set through accessor methods instead of a property, but goes
            // through the same three-way merge.
            newDto.setCorUid(margeData(CorrectionVehSuppFee.getCorUid(), transAfterCorrectionVehSuppFee.getCorUid(), transBeforeCorrectionVehSuppFee.getCorUid()));
            newDto.WorkStationId = margeData(CorrectionVehSuppFee.WorkStationId, transAfterCorrectionVehSuppFee.WorkStationId, transBeforeCorrectionVehSuppFee.WorkStationId);

            // True when any of the seven compared fields differs, false when all match.
            return retVal;
        }

        /// <summary>
        ///  This method to Back Out Corrected Vehicle Supplemental Fee for Individual transaction
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto"></param>
        /// <param name="locTransLogCounter"></param>
        /// <returns></returns>
        private int backOutCorrVehicleSuppFee(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tblActionInd;
            CorrectionVehicleSuppFeeDto correctionVehicleSuppFeeDto = new CorrectionVehicleSuppFeeDto();

            CorrectionVehicleSuppFeeDto transAfterCorrectionVehicleSuppFeeDto = new CorrectionVehicleSuppFeeDto();
            int returnCode = 0;
            logger.debug("Entering TransLog.backOutCorrVehicleSuppFee()");

            try
            {
                // The lookup key comes from the logged image. VehicleId is converted to int for
                // the read, so a value that is not numeric throws a FormatException, which the
                // catch wraps.
                correctionVehicleSuppFeeDto.setObject(transLogDto.getRowImageText());

                transAfterCorrectionVehicleSuppFeeDto = _correctionVehicleSuppFeeDao.getCorrVehicleSupplementFee(correctionVehicleSuppFeeDto.AccountNbr,
                    correctionVehicleSuppFeeDto.FltNbr, correctionVehicleSuppFeeDto.FltExpCcyy, correctionVehicleSuppFeeDto.FltExpMm,
                    correctionVehicleSuppFeeDto.SuppNbr, Convert.ToInt32(correctionVehicleSuppFeeDto.VehicleId), correctionVehicleSuppFeeDto.AdmFeeType, correctionVehicleSuppFeeDto.getCorUid());

                // When there is no current row, an insert or update has nothing to compare against
                // or reverse, so the entry is left unmarked and treated as success.
                if (transAfterCorrectionVehicleSuppFeeDto == null && transLogDto.getTableActionInd()[0] != 'D')
                    return 0;

                // The null check above also covers a current row that vanished, so in the switch
                // only the 'D' branch can see a null current row.
                tblActionInd = transLogDto.getTableActionInd()[0];
                switch (tblActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool retVal = false;

                            CorrectionVehicleSuppFeeDto newDto = new CorrectionVehicleSuppFeeDto();
                            // Same argument order as in the owner address back-out: current row,
                            // logged after image, empty before image.
                            bool isModified = mergeCorVehSuppFee(transAfterCorrectionVehicleSuppFeeDto, correctionVehicleSuppFeeDto,
                                                    new CorrectionVehicleSuppFeeDto(), newDto);

                            // If data not modified then, go ahead delete entry.
                            if (!isModified)
                            {
                                // The delete passes VehicleId as it is, without the int conversion
                                // used for the lookup, along with all other key fields and CorUid.
                                _correctionVehicleSuppFeeDao.deleteCorrVehSuppFeeDto(correctionVehicleSuppFeeDto.AccountNbr,
                                    correctionVehicleSuppFeeDto.FltNbr, correctionVehicleSuppFeeDto.FltExpCcyy, correctionVehicleSuppFeeDto.FltExpMm,
                                    correctionVehicleSuppFeeDto.SuppNbr, correctionVehicleSuppFeeDto.VehicleId,
                                    correctionVehicleSuppFeeDto.AdmFeeType, correctionVehicleSuppFeeDto.getCorUid());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                  transLogDto.getTransLogUid(), irpContext.getUserId());
                                retVal = true;
                            }

                            // A changed row keeps the insert in place, leaves the entry unmarked
                            // and makes the caller get 1.
                            if (!retVal)
                            {
                                returnCode = 1;
                            }
                        }
                        break;

                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool retVal = false;
                            // Reads the paired before image from the next entry and advances the
                            // caller's counter, the same rule as in the owner address back-out.
                            TransLogDto transLogDto1 = tlogDtos[++locTransLogCounter];
                            CorrectionVehicleSuppFeeDto transBeforeCorrectionVehicleSuppFeeDto = new CorrectionVehicleSuppFeeDto();
                            transBeforeCorrectionVehicleSuppFeeDto.setObject(transLogDto1.getRowImageText());

                            CorrectionVehicleSuppFeeDto newDto = new CorrectionVehicleSuppFeeDto();
                            bool isModified = mergeCorVehSuppFee(transAfterCorrectionVehicleSuppFeeDto, correctionVehicleSuppFeeDto,
                                                transBeforeCorrectionVehicleSuppFeeDto, newDto);

                            // Audit fields are set from the session before the check, so the
                            // inserted row carries the back-out time, user and office instead of
                            // merged values.
                            newDto.LastUpdTs = DateTime.Now;
                            newDto.LastUpdUserid = irpContext.getUserId();
                            newDto.OfficeId = irpContext.OfficeId;

                            if (!isModified)
                            {
                                // When the row is unchanged since the update, the merged row is
                                // written back (the DAO has no update, so by delete and insert) and
                                // both entries of the pair are marked.
                                _correctionVehicleSuppFeeDao.deleteCorrVehSuppFeeDto(correctionVehicleSuppFeeDto.AccountNbr, correctionVehicleSuppFeeDto.FltNbr, correctionVehicleSuppFeeDto.FltExpCcyy, correctionVehicleSuppFeeDto.FltExpMm,
                                    correctionVehicleSuppFeeDto.SuppNbr, correctionVehicleSuppFeeDto.VehicleId, correctionVehicleSuppFeeDto.AdmFeeType, correctionVehicleSuppFeeDto.getCorUid());
                                _correctionVehicleSuppFeeDao.insertCorrVehicleSupplementFee(newDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                  transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                  transLogDto1.getTransLogUid(), irpContext.getUserId());
                                retVal = true;
                            }

                            if (!retVal)
                            {
                                returnCode = 1;
                            }
                        }
                        break;

                    case 'D':
                        // Only the before image of a delete is acted on. The removed row is
                        // inserted back if it is missing, and the entry is marked as handled.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            // The timestamp and user are set even when the row still exists and no
                            // insert follows.
                            correctionVehicleSuppFeeDto.LastUpdTs = DateTime.Now;
                            correctionVehicleSuppFeeDto.LastUpdUserid = irpContext.getUserId();
                            if (transAfterCorrectionVehicleSuppFeeDto == null)
                                _correctionVehicleSuppFeeDao.insertCorrVehicleSupplementFee(correctionVehicleSuppFeeDto);
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                              transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // The caller never sees return code 4; it receives the wrapped exception.
                logger.fatal("Error While in TransLog.backOutCorrVehicleSuppFee():" + e);
                returnCode = 4;
                throw new Exception("Exception in TransLog.backOutCorrVehicleSuppFee() :" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutCorrVehicleSuppFee()");
            // 0 means handled or nothing to do, 1 means the row was modified after the logged
            // change and left as it is.
            return returnCode;
        }

        /// <summary>
        ///  This method is to Merge Mcs Ir Audit Percentage
        /// </summary>
        /// <param name="mcsIrAuditPercnt"></param>
        /// <param name="transAfterMcsIrAuditPercnt"></param>
        /// <param name="transBeforeMcsIrAuditPercnt"></param>
        /// <param name="newDto"></param>
        /// <returns></returns>
        private bool mergeMcsIrAuditPercnt(McsIrClientAuditPercentDto mcsIrAuditPercnt,
                                                McsIrClientAuditPercentDto transAfterMcsIrAuditPercnt, McsIrClientAuditPercentDto transBeforeMcsIrAuditPercnt,
                                                McsIrClientAuditPercentDto newDto)
        {
            bool retVal = false;

            // Each of the eight fields is taken from margeData applied to the three images'
            // values, in the same order as the other merges.
            newDto.AccountNbr = margeData(mcsIrAuditPercnt.AccountNbr, transAfterMcsIrAuditPercnt.AccountNbr, transBeforeMcsIrAuditPercnt.AccountNbr);
            newDto.FlNbr = margeData(mcsIrAuditPercnt.FlNbr, transAfterMcsIrAuditPercnt.FlNbr, transBeforeMcsIrAuditPercnt.FlNbr);
            newDto.FlExpCcyy = margeData(mcsIrAuditPercnt.FlExpCcyy, transAfterMcsIrAuditPercnt.FlExpCcyy, transBeforeMcsIrAuditPercnt.FlExpCcyy);
            newDto.FlExpMm = margeData(mcsIrAuditPercnt.FlExpMm, transAfterMcsIrAuditPercnt.FlExpMm, transBeforeMcsIrAuditPercnt.FlExpMm);
            newDto.InvoiceDt = margeData(mcsIrAuditPercnt.InvoiceDt, transAfterMcsIrAuditPercnt.InvoiceDt, transBeforeMcsIrAuditPercnt.InvoiceDt);
            newDto.PercentAssessed = margeData(mcsIrAuditPercnt.PercentAssessed, transAfterMcsIrAuditPercnt.PercentAssessed, transBeforeMcsIrAuditPercnt.PercentAssessed);
            newDto.Uid = margeData(mcsIrAuditPercnt.Uid, transAfterMcsIrAuditPercnt.Uid, transBeforeMcsIrAuditPercnt.Uid);
            newDto.UiStatus = margeData(mcsIrAuditPercnt.UiStatus, transAfterMcsIrAuditPercnt.UiStatus, transBeforeMcsIrAuditPercnt.UiStatus);

            // retVal is never set to true, so the result is false on every call and a caller
            // treats the row as unchanged whatever the images hold.
            return retVal;
        }

        /// <summary>
        /// Backs out one translog entry for a carrier address change. It uses the same return codes
        /// and the same after-then-before pairing for updates, and returns 0 without marking
        /// anything when the current row of an insert or update is gone.
        /// </summary>
        private int backOutUsdotAddrChangeDto(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            string tblActionInd;
            UsdotAddrChangeDto _UsdotAddrChangeDto = new UsdotAddrChangeDto();
            UsdotAddrChangeDto _TransAfterUsdotAddrDto = new UsdotAddrChangeDto();
            int returnCode = 0;
            logger.debug("Entering TransLog.backOutUsdotAddrChangeDto()");

            try
            {
                // The logged image supplies the six key fields used for the lookup, the delete,
                // and the insert of a deleted row.
                _UsdotAddrChangeDto.setObject(transLogDto.getRowImageText());
                _TransAfterUsdotAddrDto = _usdotAddrChangeDao.getMcsIrUsdotAddrChangeDto(_UsdotAddrChangeDto.AccountNbr,
                    _UsdotAddrChangeDto.FlExpCcyy, _UsdotAddrChangeDto.FlExpMm, _UsdotAddrChangeDto.FlNbr,
                    _UsdotAddrChangeDto.SupNbr, _UsdotAddrChangeDto.UsdotNbr);

                // The indicator is compared as a whole string here, not by its first character as
                // in the other two back-out methods.
                if (_TransAfterUsdotAddrDto == null && transLogDto.Table_Action_Ind != "D")
                {
                    return 0;
                }

                tblActionInd = transLogDto.Table_Action_Ind;
                // Only an indicator of exactly "I", "U" or "D" selects a branch; any other value,
                // e.g. "I " with a trailing space, does nothing and returns 0.
                switch (tblActionInd)
                {
                    case "I":
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool retVal = false;

                            UsdotAddrChangeDto newUsdotAddrChgDto = new UsdotAddrChangeDto();

                            // The merge gets the current row, the logged after image and an empty
                            // before image, the same order as for the other tables.
                            bool isModified = mergeUsdotAddrChangeDto(_TransAfterUsdotAddrDto, _UsdotAddrChangeDto, new UsdotAddrChangeDto(), newUsdotAddrChgDto);

                            if (!isModified)
                            {
                                // The delete uses the same six keys as the lookup, so it removes
                                // the row that was compared.
                                _usdotAddrChangeDao.deleteMcsIrUsdotAddrChangeDto(_UsdotAddrChangeDto.AccountNbr,
                                     _UsdotAddrChangeDto.FlExpCcyy, _UsdotAddrChangeDto.FlExpMm, _UsdotAddrChangeDto.FlNbr,
                                     _UsdotAddrChangeDto.SupNbr, _UsdotAddrChangeDto.UsdotNbr);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                  transLogDto.getTransLogUid(), irpContext.getUserId());
                                retVal = true;
                            } if (!retVal)
                            {
                                returnCode = 1;
                            }
                        }
                        break;

                    case "U":
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool retVal = false;
                            // The before image is read from the next entry and the caller's
                            // counter advances whether or not the merge reports a change.
                            TransLogDto transLogDto1 = tlogDtos[++locTransLogCounter];
                            UsdotAddrChangeDto transBeforeMcsIrUsdotAddrChangeDto = new UsdotAddrChangeDto();
                            transBeforeMcsIrUsdotAddrChangeDto.setObject(transLogDto1.getRowImageText());

                            UsdotAddrChangeDto newUsdotAddrChangeDto = new UsdotAddrChangeDto();
                            bool isModified = mergeUsdotAddrChangeDto(_TransAfterUsdotAddrDto, _UsdotAddrChangeDto,
                                                transBeforeMcsIrUsdotAddrChangeDto, newUsdotAddrChangeDto);

                            if (!isModified)
                            {
                                // Unlike the other update back-outs, audit fields are stamped only
                                // when the row will be written, and the workstation id from the
                                // session is set as well.
                                newUsdotAddrChangeDto.LastUpdTs = DateTime.Now;
                                newUsdotAddrChangeDto.LastUpdUserid = irpContext.getUserId();
                                newUsdotAddrChangeDto.OfficeId = irpContext.OfficeId;
                                newUsdotAddrChangeDto.WorkStationId = irpContext.WorkstationId;

                                // The merged row is written in place, then both the after and
                                // before entries are marked.
                                _usdotAddrChangeDao.updateMcsIrUsdotAddrChangeDto(newUsdotAddrChangeDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                  transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                  transLogDto1.getTransLogUid(), irpContext.getUserId());
                                retVal = true;
                            }
                            if (!retVal)
                            {
                                returnCode = 1;
                            }
                        }
                        break;

                    case "D":
                        // Only the before image of a delete is acted on. The removed row is
                        // inserted back if it is missing, and the entry is marked as handled.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            // The before image is inserted back only when the row is missing,
                            // without new audit fields, and the entry is marked either way.
                            if (_TransAfterUsdotAddrDto == null)
                                _usdotAddrChangeDao.insertMcsIrUsdotAddrChangeDto(_UsdotAddrChangeDto);
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                              transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Error While in TransLog.backOutUsdotAddrChangeDto():" + e);
                returnCode = 4;
                // The caller receives the wrapped exception with the original inside; return code
                // 4 never reaches it.
                throw new Exception("Exception in TransLog.backOutUsdotAddrChangeDto() :" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutUsdotAddrChangeDto()");
            // The same codes as the other back-outs: 0 for handled or nothing to do, 1 for a row
            // changed after the logged change.
            return returnCode;
        }
    }
}
