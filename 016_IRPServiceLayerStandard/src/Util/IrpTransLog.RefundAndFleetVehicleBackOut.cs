/*
 * Reverses logged changes to refund transaction, fleet vehicle and fleet history rows while
 * backing out a service transaction. Each back-out method parses the logged row image, reads the
 * matching stored row, and branches on the first character of the table action indicator. For
 * inserts and updates it calls a marge method that compares key fields of the stored row with a
 * logged image and builds the row to write. It writes or deletes only when no key field differs,
 * then marks the consumed log entries through updateTransLog. Update handling reads the following
 * log entry as the after image and advances the shared counter by reference so the caller does not
 * process that entry again.
 */
using System;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// Returns 0 when the entry was backed out or needed no action, 1 when an inserted row was
        /// kept because a key differed, and 2 when an update was skipped for the same reason.
        /// Failures are rethrown rather than returned as a code.
        /// </summary>
        private int backOutRefundTrans(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            McsRefundTransDto transBeforeRefundTransDto = new McsRefundTransDto();
            McsRefundTransDto dbRefundTransDto = new McsRefundTransDto();
            var rtnCode = 0;
            logger.debug("Entering TransLog.backOutRefundTrans()");
            try
            {
                // The logged row image of the current entry is parsed into a DTO and serves as the
                // source of the refund key and of the values compared against the stored row.
                transBeforeRefundTransDto.setObject(transLogDto.getRowImageText());
                // The stored row is looked up by the refund transaction key taken from the logged
                // image, so the comparison below runs against the row as it is now.
                dbRefundTransDto = _mcsRefundTransDao.getMcsRefundTransDto(transBeforeRefundTransDto.getRefundTrans());

                var tableActionInd = transLogDto.getTableActionInd();
                // Only the first character of the indicator is tested. An indicator value outside
                // I, U and D falls through with code 0 and nothing written, and an empty indicator
                // makes the index throw into the catch below.
                switch (tableActionInd[0])
                {
                    case 'I':
                        // Only the after image ('A') of an insert is acted on, and any other image
                        // type returns 0 without touching the table.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool recordRemoved = false;
                            McsRefundTransDto newDto = new McsRefundTransDto();
                            // The logged image goes in as the compared argument and an empty DTO
                            // as the third margeData argument. The result is true only when the
                            // stored RefundTrans key differs from the logged one.
                            bool updateFlag = margeRefundTransDto(dbRefundTransDto, transBeforeRefundTransDto, new McsRefundTransDto(), newDto);
                            if (!updateFlag)
                            {
                                // The keys match, so the row this entry inserted is deleted by its
                                // refund key, which reverses the insert.
                                _mcsRefundTransDao.deleteMcsRefundTransDto(transBeforeRefundTransDto.getRefundTrans());
                                // The log entry is marked only after the delete succeeds, so a
                                // failed delete leaves the entry unmarked.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                recordRemoved = true;
                            }

                            // Code 1 tells the caller that the inserted row was left in place
                            // because its key no longer matched the log.
                            if (!recordRemoved)
                                rtnCode = 1;
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // An update is logged as a pair, and the after image is read from the
                            // entry directly after this one. The counter is pre-incremented
                            // through ref so the caller skips that entry, and this happens only
                            // for an 'A' entry.
                            TransLogDto transLogAfter = tlogDtos[++locTransLogCounter];
                            McsRefundTransDto transAfterRefundTransDto = new McsRefundTransDto();
                            transAfterRefundTransDto.setObject(transLogAfter.getRowImageText());

                            McsRefundTransDto newDto = new McsRefundTransDto();
                            // The current entry's image is the compared argument and the following
                            // entry's image is the third argument to each field's margeData call.
                            // Only RefundTrans decides the returned flag.
                            bool updateFlag = margeRefundTransDto(dbRefundTransDto, transBeforeRefundTransDto, transAfterRefundTransDto, newDto);

                            // The audit fields are set after the merge, so whatever margeData
                            // produced for LastUpdTs, LastUpdUserid and OfficeId is replaced by
                            // the current time and the session's user and office.
                            newDto.setLastUpdTs(DateTime.Now);
                            newDto.setLastUpdUserid(irpContext.getUserId());
                            newDto.OfficeId = irpContext.OfficeId;

                            // Example: the stored RefundTrans is "R1" and the log holds "R1", so
                            // the flag is false and the merged row is written. If the stored key
                            // were "R2", no write happens and code 2 is returned.
                            if (!updateFlag)
                            {
                                _mcsRefundTransDao.updateMcsRefundTransDto(newDto);
                                // Both entries of the pair are marked, the current one and the
                                // after entry that was consumed through the counter.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogAfter.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                                rtnCode = 2;
                        }
                        break;
                    case 'D':
                        // A delete entry raises an exception here, which the catch wraps and
                        // rethrows, so deleted refund rows are not restored by this method.
                        throw new Exception("Not implemented");
                }

            }
            catch (Exception e)
            {
                logger.fatal("Error While Backout TransLog.backOutRefundTrans:" + e);
                rtnCode = 4;
                // The original exception is kept as InnerException. The caller sees an exception,
                // and the code set on the line before is not what the caller receives.
                throw new Exception("Exception in TransLog.backOutRefundTrans() :" + e.Message, e);
            }

            logger.debug("Exiting TransLog.backOutRefundTrans()");
            return rtnCode;
        }

        /// <summary>
        /// Builds newDto field by field from margeData over the stored row, the second argument and
        /// the third argument. Only RefundTrans is compared, using StringUtil.isEqual against the
        /// second argument, and the method reports true when it differs. Nothing is written to the
        /// database here.
        /// </summary>
        private bool margeRefundTransDto(McsRefundTransDto dbRefundTransDto, McsRefundTransDto transAfterRefundTransDto, McsRefundTransDto transBeforeRefundTransDto, McsRefundTransDto newDto)
        {
            bool isChanged = false;
            String changeFlds = "";

            // The listed field names are collected in changeFlds, but no log line reports them in
            // this method.
            if (!StringUtil.isEqual(dbRefundTransDto.getRefundTrans(), transAfterRefundTransDto.getRefundTrans()))
            {
                isChanged = true;
                changeFlds = changeFlds + "[RefundTrans]";
            }
            // Every field, including the key, goes through margeData, so newDto holds a value for
            // every column the update writes.
            newDto.setRefundTrans(margeData(dbRefundTransDto.getRefundTrans(), transAfterRefundTransDto.getRefundTrans(), transBeforeRefundTransDto.getRefundTrans()));
            newDto.setFinancialTrans(margeData(dbRefundTransDto.getFinancialTrans(), transAfterRefundTransDto.getFinancialTrans(), transBeforeRefundTransDto.getFinancialTrans()));
            newDto.setFlExpCcyy(margeData(dbRefundTransDto.getFlExpCcyy(), transAfterRefundTransDto.getFlExpCcyy(), transBeforeRefundTransDto.getFlExpCcyy()));
            newDto.setFlExpMm(margeData(dbRefundTransDto.getFlExpMm(), transAfterRefundTransDto.getFlExpMm(), transBeforeRefundTransDto.getFlExpMm()));
            newDto.setRefundM(margeData(dbRefundTransDto.getRefundM(), transAfterRefundTransDto.getRefundM(), transBeforeRefundTransDto.getRefundM()));
            newDto.setPlateType(margeData(dbRefundTransDto.getPlateType(), transAfterRefundTransDto.getPlateType(), transBeforeRefundTransDto.getPlateType()));
            newDto.setTaxId(margeData(dbRefundTransDto.getTaxId(), transAfterRefundTransDto.getTaxId(), transBeforeRefundTransDto.getTaxId()));
            newDto.setRefundAppvUserid(margeData(dbRefundTransDto.getRefundAppvUserid(), transAfterRefundTransDto.getRefundAppvUserid(), transBeforeRefundTransDto.getRefundAppvUserid()));
            newDto.setCarrierAcNbr(margeData(dbRefundTransDto.getCarrierAcNbr(), transAfterRefundTransDto.getCarrierAcNbr(), transBeforeRefundTransDto.getCarrierAcNbr()));
            newDto.setFltNbr(margeData(dbRefundTransDto.getFltNbr(), transAfterRefundTransDto.getFltNbr(), transBeforeRefundTransDto.getFltNbr()));
            newDto.setSupNbr(margeData(dbRefundTransDto.getSupNbr(), transAfterRefundTransDto.getSupNbr(), transBeforeRefundTransDto.getSupNbr()));
            newDto.setUnitNbr(margeData(dbRefundTransDto.getUnitNbr(), transAfterRefundTransDto.getUnitNbr(), transBeforeRefundTransDto.getUnitNbr()));
            newDto.setPlateNbr(margeData(dbRefundTransDto.getPlateNbr(), transAfterRefundTransDto.getPlateNbr(), transBeforeRefundTransDto.getPlateNbr()));
            newDto.setWarrantNbr(margeData(dbRefundTransDto.getWarrantNbr(), transAfterRefundTransDto.getWarrantNbr(), transBeforeRefundTransDto.getWarrantNbr()));
            newDto.setRefundTypeInd(margeData(dbRefundTransDto.getRefundTypeInd(), transAfterRefundTransDto.getRefundTypeInd(), transBeforeRefundTransDto.getRefundTypeInd()));
            newDto.setRefundStatusInd(margeData(dbRefundTransDto.getRefundStatusInd(), transAfterRefundTransDto.getRefundStatusInd(), transBeforeRefundTransDto.getRefundStatusInd()));
            newDto.setVinInd(margeData(dbRefundTransDto.getVinInd(), transAfterRefundTransDto.getVinInd(), transBeforeRefundTransDto.getVinInd()));
            newDto.setDocTypeInd(margeData(dbRefundTransDto.getDocTypeInd(), transAfterRefundTransDto.getDocTypeInd(), transBeforeRefundTransDto.getDocTypeInd()));
            newDto.setRefundStatusDt(margeData(dbRefundTransDto.getRefundStatusDt(), transAfterRefundTransDto.getRefundStatusDt(), transBeforeRefundTransDto.getRefundStatusDt()));
            newDto.setPlateReturnDt(margeData(dbRefundTransDto.getPlateReturnDt(), transAfterRefundTransDto.getPlateReturnDt(), transBeforeRefundTransDto.getPlateReturnDt()));
            newDto.setClaimReceiptDt(margeData(dbRefundTransDto.getClaimReceiptDt(), transAfterRefundTransDto.getClaimReceiptDt(), transBeforeRefundTransDto.getClaimReceiptDt()));
            newDto.setCreateTs(margeData(dbRefundTransDto.getCreateTs(), transAfterRefundTransDto.getCreateTs(), transBeforeRefundTransDto.getCreateTs()));
            newDto.setCreateUserid(margeData(dbRefundTransDto.getCreateUserid(), transAfterRefundTransDto.getCreateUserid(), transBeforeRefundTransDto.getCreateUserid()));
            newDto.setLastUpdTs(margeData(dbRefundTransDto.getLastUpdTs(), transAfterRefundTransDto.getLastUpdTs(), transBeforeRefundTransDto.getLastUpdTs()));
            newDto.setLastUpdUserid(margeData(dbRefundTransDto.getLastUpdUserid(), transAfterRefundTransDto.getLastUpdUserid(), transBeforeRefundTransDto.getLastUpdUserid()));
            newDto.OfficeId = margeData(dbRefundTransDto.OfficeId, transAfterRefundTransDto.OfficeId, transBeforeRefundTransDto.OfficeId);
            // Like the other fields, RefundMUsd and WorkStationId take the third image as the
            // third margeData argument.
            newDto.RefundMUsd = margeData(dbRefundTransDto.RefundMUsd, transAfterRefundTransDto.RefundMUsd, transBeforeRefundTransDto.RefundMUsd);
            newDto.WorkStationId = margeData(dbRefundTransDto.WorkStationId, transAfterRefundTransDto.WorkStationId, transBeforeRefundTransDto.WorkStationId);

            return isChanged;
        }

        /// <summary>
        /// Works the same way as the refund merge but for InventryDto. Three fields, ProdCntlNbr,
        /// ProdType and ProdCcyy, are compared between the stored row and the second argument, and
        /// any difference makes the result true.
        /// </summary>
        private bool margeInventryDto(InventryDto dbInventryDto, InventryDto transAfterInventryDto, InventryDto transBeforeInventryDto, InventryDto newDto)
        {
            bool isChanged = false;
            String changeFlds = "";

            // Each compared field is checked before its value is merged, and a difference in any
            // one of the three is enough to set isChanged.
            if (!StringUtil.isEqual(dbInventryDto.getProdCntlNbr(), transAfterInventryDto.getProdCntlNbr()))
            {
                isChanged = true;
                changeFlds = changeFlds + "[ProdCntlNbr]";
            }
            newDto.setProdCntlNbr(margeData(dbInventryDto.getProdCntlNbr(), transAfterInventryDto.getProdCntlNbr(), transBeforeInventryDto.getProdCntlNbr()));
            if (!StringUtil.isEqual(dbInventryDto.getProdType(), transAfterInventryDto.getProdType()))
            {
                isChanged = true;
                changeFlds = changeFlds + "[ProdType]";
            }
            newDto.setProdType(margeData(dbInventryDto.getProdType(), transAfterInventryDto.getProdType(), transBeforeInventryDto.getProdType()));
            if (!StringUtil.isEqual(dbInventryDto.getProdCcyy(), transAfterInventryDto.getProdCcyy()))
            {
                isChanged = true;
                changeFlds = changeFlds + "[ProdCcyy]";
            }
            newDto.setProdCcyy(margeData(dbInventryDto.getProdCcyy(), transAfterInventryDto.getProdCcyy(), transBeforeInventryDto.getProdCcyy()));
            // The remaining fields are merged without being compared, so differences in them never
            // block a write.
            newDto.setUserIdInv(margeData(dbInventryDto.getUserIdInv(), transAfterInventryDto.getUserIdInv(), transBeforeInventryDto.getUserIdInv()));
            newDto.setFlExpCcyy(margeData(dbInventryDto.getFlExpCcyy(), transAfterInventryDto.getFlExpCcyy(), transBeforeInventryDto.getFlExpCcyy()));
            newDto.setFlExpMm(margeData(dbInventryDto.getFlExpMm(), transAfterInventryDto.getFlExpMm(), transBeforeInventryDto.getFlExpMm()));
            newDto.setVehId(margeData(dbInventryDto.getVehId(), transAfterInventryDto.getVehId(), transBeforeInventryDto.getVehId()));
            newDto.setCarrierAcNbr(margeData(dbInventryDto.getCarrierAcNbr(), transAfterInventryDto.getCarrierAcNbr(), transBeforeInventryDto.getCarrierAcNbr()));
            newDto.setFlNbr(margeData(dbInventryDto.getFlNbr(), transAfterInventryDto.getFlNbr(), transBeforeInventryDto.getFlNbr()));
            newDto.setSupNbr(margeData(dbInventryDto.getSupNbr(), transAfterInventryDto.getSupNbr(), transBeforeInventryDto.getSupNbr()));
            newDto.setProdStatusInd(margeData(dbInventryDto.getProdStatusInd(), transAfterInventryDto.getProdStatusInd(), transBeforeInventryDto.getProdStatusInd()));
            newDto.setPlateIssueLocInd(margeData(dbInventryDto.getPlateIssueLocInd(), transAfterInventryDto.getPlateIssueLocInd(), transBeforeInventryDto.getPlateIssueLocInd()));
            newDto.setUnitNbrInd(margeData(dbInventryDto.getUnitNbrInd(), transAfterInventryDto.getUnitNbrInd(), transBeforeInventryDto.getUnitNbrInd()));
            newDto.setProdIssueDt(margeData(dbInventryDto.getProdIssueDt(), transAfterInventryDto.getProdIssueDt(), transBeforeInventryDto.getProdIssueDt()));
            newDto.setStatusEffDt(margeData(dbInventryDto.getStatusEffDt(), transAfterInventryDto.getStatusEffDt(), transBeforeInventryDto.getStatusEffDt()));
            newDto.setPlateClass(margeData(dbInventryDto.getPlateClass(), transAfterInventryDto.getPlateClass(), transBeforeInventryDto.getPlateClass()));
            newDto.setCreateTs(margeData(dbInventryDto.getCreateTs(), transAfterInventryDto.getCreateTs(), transBeforeInventryDto.getCreateTs()));
            newDto.setOfficeId(margeData(dbInventryDto.getOfficeId(), transAfterInventryDto.getOfficeId(), transBeforeInventryDto.getOfficeId()));
            newDto.setWorkStationId(margeData(dbInventryDto.getWorkStationId(), transAfterInventryDto.getWorkStationId(), transBeforeInventryDto.getWorkStationId()));
            newDto.setLastUpdTs(margeData(dbInventryDto.getLastUpdTs(), transAfterInventryDto.getLastUpdTs(), transBeforeInventryDto.getLastUpdTs()));
            newDto.setLastUpdUserid(margeData(dbInventryDto.getLastUpdUserid(), transAfterInventryDto.getLastUpdUserid(), transBeforeInventryDto.getLastUpdUserid()));

            return isChanged;
        }

        /// <summary>
        /// Returns 0 when the entry was backed out or needed no action, and 1 when an insert or
        /// update was skipped because a key field differed. As in the refund method, failures are
        /// rethrown and not returned.
        /// </summary>
        private int backOutFleetVehicle(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            FleetVehicleDto trnBfrFltVehDto = new FleetVehicleDto();
            FleetVehicleDto dbFltVehDto = new FleetVehicleDto();
            var rtnCode = 0;
            logger.debug("Entering TransLog.backOutFleetVehicle()");
            try
            {
                trnBfrFltVehDto.setObject(transLogDto.getRowImageText());

                // The stored vehicle is looked up with the session's account number plus the fleet
                // number, expiry year, expiry month and vehicle id from the logged image.
                dbFltVehDto = _fleetVehicleDao.get(irpContext.getAccountNumber(), trnBfrFltVehDto.getFltNbr(), trnBfrFltVehDto.getFltExpCcYy(), trnBfrFltVehDto.getFltExpMm(), trnBfrFltVehDto.getVehId());

                var tableActionInd = transLogDto.getTableActionInd();
                switch (tableActionInd[0])
                {
                    case 'I'://REJECTED (I)NSERTED DATA, DELETE IT  AND RESTORE REMAIN RECORDS
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool recordRemoved = false;
                            FleetVehicleDto newDto = new FleetVehicleDto();

                            // The logged image is compared with the stored row, with an empty DTO
                            // as the third argument. Any difference in account, fleet number,
                            // expiry, vehicle id or sequence number returns true.
                            bool updateFlag = margeFltVehicleDto(dbFltVehDto, trnBfrFltVehDto, new FleetVehicleDto(), newDto);
                            if (!updateFlag)
                            {
                                // The delete key takes the account, fleet number and expiry from
                                // the session context, while the vehicle id and sequence number
                                // come from the logged image.
                                _fleetVehicleDao.remove(irpContext.getAccountNumber(), irpContext.getFleetNumber(), irpContext.getFleetExpCcYy(), irpContext.getFleetExpMm(), trnBfrFltVehDto.getVehId(), trnBfrFltVehDto.getSeqNo());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                recordRemoved = true;
                            }

                            // The inserted vehicle row stays in place and the log entry stays
                            // unmarked when any compared key differs.
                            if (!recordRemoved)
                                rtnCode = 1;
                        }
                        break;
                    case 'U'://UPDATE - I) INTERMEDIATE RECORDS  TRANS LOG. 2) REJECT (B) BEFORE RECORDS.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool recordUpdated = false;
                            // As with refunds, the following entry is consumed as the after image
                            // and the shared counter moves past it.
                            TransLogDto transLogAfter = tlogDtos[++locTransLogCounter];
                            FleetVehicleDto transAfterFltVehDto = new FleetVehicleDto();
                            transAfterFltVehDto.setObject(transLogAfter.getRowImageText());

                            FleetVehicleDto newDto = new FleetVehicleDto();
                            // The current image is compared with the stored row, and the following
                            // image supplies the third margeData argument for each field.
                            bool updateFlag = margeFltVehicleDto(dbFltVehDto, trnBfrFltVehDto, transAfterFltVehDto, newDto);

                            // The audit fields are overwritten after the merge with the current
                            // time and the session's user and office.
                            newDto.setLastUpdTs(System.DateTime.Now);
                            newDto.setLastUpdUserId(irpContext.getUserId());
                            newDto.OfficeId = irpContext.OfficeId;

                            if (!updateFlag)
                            {
                                // The merged row is written before either log entry is marked, so
                                // a failed update leaves both entries unmarked.
                                _fleetVehicleDao.update(newDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogAfter.getTransLogUid(), irpContext.getUserId());
                                recordUpdated = true;
                            }

                            // Here a skipped update returns 1, the same code as a skipped insert,
                            // whereas the refund method returns 2 for a skipped update.
                            if (!recordUpdated)
                                rtnCode = 1;
                        }
                        break;
                    case 'D':
                        // For deletes only the before image ('B') is handled, and it only marks
                        // the log entry. No fleet vehicle row is inserted or changed on this path.
                        if (transLogDto.getRowImageTyeInd() [0]== 'B')
                        {
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;

                }

            }
            catch (Exception e)
            {
                // As in the refund method, the failure is logged at fatal level and rethrown
                // wrapped, so the code assigned on the next line is not returned.
                logger.fatal("Error While TransLog.backOutFleetVehicle() fleet Vehicle Back Out:" + e);
                rtnCode = 4;
                throw new Exception("Exception in TransLog.backOutFleetVehicle() :" + e.Message, e);
            }
            logger.debug("Entering TransLog.backOutFleetVehicle()");
            return rtnCode;
        }
        /// <summary>
        /// Compares six fields of the stored row with the second argument: AccountNo, FltNbr,
        /// FltExpCcYy, FltExpMm, VehId and SeqNo. It returns true if any of them differs, and fills
        /// newDto with margeData for every field.
        /// </summary>
        private bool margeFltVehicleDto(FleetVehicleDto dbFltVehDto, FleetVehicleDto tlFltVehDto, FleetVehicleDto transBeforeAddressDto, FleetVehicleDto newDto)
        {
            bool isChanged = false;
            String changeFlds = "";

            // Example: the stored row has FltNbr "2" and the logged image has "3" while the other
            // keys match. isChanged becomes true and changeFlds ends as "[FltNbr]", so the caller
            // skips the write.
            if (!StringUtil.isEqual(dbFltVehDto.getAccountNo(), tlFltVehDto.getAccountNo()))
            {
                isChanged = true;
                changeFlds = changeFlds + "[AccountNo]";
            }
            newDto.setAccountNo(margeData(dbFltVehDto.getAccountNo(), tlFltVehDto.getAccountNo(), transBeforeAddressDto.getAccountNo()));
            if (!StringUtil.isEqual(dbFltVehDto.getFltNbr(), tlFltVehDto.getFltNbr()))
            {
                isChanged = true;
                changeFlds = changeFlds + "[FltNbr]";
            }
            newDto.setFltNbr(margeData(dbFltVehDto.getFltNbr(), tlFltVehDto.getFltNbr(), transBeforeAddressDto.getFltNbr()));
            if (!StringUtil.isEqual(dbFltVehDto.getFltExpCcYy(), tlFltVehDto.getFltExpCcYy()))
            {
                isChanged = true;
                changeFlds = changeFlds + "[FltExpCcYy]";
            }
            newDto.setFltExpCcYy(margeData(dbFltVehDto.getFltExpCcYy(), tlFltVehDto.getFltExpCcYy(), transBeforeAddressDto.getFltExpCcYy()));
            if (!StringUtil.isEqual(dbFltVehDto.getFltExpMm(), tlFltVehDto.getFltExpMm()))
            {
                isChanged = true;
                changeFlds = changeFlds + "[FltExpMm]";
            }
            newDto.setFltExpMm(margeData(dbFltVehDto.getFltExpMm(), tlFltVehDto.getFltExpMm(), transBeforeAddressDto.getFltExpMm()));
            if (!StringUtil.isEqual(dbFltVehDto.getVehId(), tlFltVehDto.getVehId()))
            {
                isChanged = true;
                changeFlds = changeFlds + "[VehId]";
            }
            newDto.setVehId(margeData(dbFltVehDto.getVehId(), tlFltVehDto.getVehId(), transBeforeAddressDto.getVehId()));
            // Status, service time, update stamps, RegId, OfficeId and WorkStationId are merged
            // without comparison, so they never block the back-out.
            newDto.setVehStsInd(margeData(dbFltVehDto.getVehStsInd(), tlFltVehDto.getVehStsInd(), transBeforeAddressDto.getVehStsInd()));
            newDto.setVehSrvcTs(margeData(dbFltVehDto.getVehSrvcTs(), tlFltVehDto.getVehSrvcTs(), transBeforeAddressDto.getVehSrvcTs()));
            newDto.setLastUpdTs(margeData(dbFltVehDto.getLastUpdTs(), tlFltVehDto.getLastUpdTs(), transBeforeAddressDto.getLastUpdTs()));
            newDto.setLastUpdUserId(margeData(dbFltVehDto.getLastUpdUserId(), tlFltVehDto.getLastUpdUserId(), transBeforeAddressDto.getLastUpdUserId()));
            if (!StringUtil.isEqual(dbFltVehDto.getSeqNo(), tlFltVehDto.getSeqNo()))
            {
                isChanged = true;
                changeFlds = changeFlds + "[SeqNo]";
            }
            newDto.setSeqNo(margeData(dbFltVehDto.getSeqNo(), tlFltVehDto.getSeqNo(), transBeforeAddressDto.getSeqNo()));


            newDto.setRegId(margeData(dbFltVehDto.getRegId(), tlFltVehDto.getRegId(), transBeforeAddressDto.getRegId()));


            newDto.OfficeId = margeData(dbFltVehDto.OfficeId, tlFltVehDto.OfficeId, transBeforeAddressDto.OfficeId);
            newDto.WorkStationId = margeData(dbFltVehDto.WorkStationId, tlFltVehDto.WorkStationId, transBeforeAddressDto.WorkStationId);

            // Unlike the refund and inventory merges, this one logs the collected changed-field
            // list at debug level. The list is empty when all six keys match.
            logger.debug("IrpTransLog.margeFltVehicleDto(): Changed field in Fleet vehicle :" + changeFlds);
            return isChanged;
        }



        /// <summary>
        /// Handles inserts only. Any other table action, or an image type other than 'A', returns 0
        /// without writing. A match removes the inserted history row, and a mismatch returns 1.
        /// </summary>
        private int backOutFleetHist(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            FleetHistDto dbFleetHistDto = null;
            FleetHistDto trnBfrFleetHistDto = new FleetHistDto();
            var rtnCode = 0;
            logger.debug("Entering TransLog.backOutFleetHist()");
            try
            {
                trnBfrFleetHistDto.setObject(transLogDto.getRowImageText());
                // The stored history row is found with the session's account, fleet number and
                // expiry, plus the service timestamp from the logged image.
                dbFleetHistDto = _fleetHistDao.getFleetHistry(irpContext.getAccountNumber(), irpContext.getFleetNumber(), irpContext.getFleetExpCcYy(), irpContext.getFleetExpMm(), trnBfrFleetHistDto.getFleetServiseTs());

                var tableActionInd = transLogDto.getTableActionInd();
                switch (tableActionInd[0])
                {
                    case 'I'://REJECTED (I)NSERTED DATA, DELETE IT  AND RESTORE REMAIN RECORDS
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool recordRemoved = false;
                            FleetHistDto newDto = new FleetHistDto();
                            // The same argument pattern as the other insert back-outs: stored row,
                            // logged image, an empty DTO, then the output DTO.
                            bool updateFlag = margeFleetHistDto(dbFleetHistDto, trnBfrFleetHistDto, new FleetHistDto(), newDto);

                            if (!updateFlag)
                            {
                                // The delete uses the same key as the lookup, so the row removed
                                // is the one that was compared.
                                _fleetHistDao.removeFleetHist(irpContext.getAccountNumber(), irpContext.getFleetNumber(), irpContext.getFleetExpCcYy(), irpContext.getFleetExpMm(), trnBfrFleetHistDto.getFleetServiseTs());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                recordRemoved = true;
                            }

                            if (!recordRemoved)
                                rtnCode = 1;
                        }
                        // No update or delete branch exists here, so those entries are neither
                        // backed out nor marked, and the counter is never advanced.
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Error While Fleet Hist Back Out TransLog.backOutFleetHist():" + e);
                // This method assigns 3 before rethrowing, while the other two back-outs assign 4.
                // In every case the exception is what reaches the caller.
                rtnCode = 3;
                throw new Exception("Exception in TransLog.backOutFleetHist() :" + e.Message, e);
            }
            logger.debug("Exit from TransLog.backOutFleetHist()");
            return rtnCode;
        }
    }
}
