/*
 * Undoes logged changes to weight and weight group rows, and merges supplement and weight records
 * field by field for that purpose. Each back-out method reads one transaction log entry, rebuilds
 * a record from its row image text, looks up the stored row by that record's keys, and acts on the
 * first character of the table action. An insert with an after image is reversed by deleting the
 * stored row. An update with an after image is reversed by writing a record merged with the next
 * log entry's image, and a delete with a before image by inserting the image back. The update
 * branches advance the caller's counter into tlogDtos by reference to reach that paired entry, and
 * a true result from a merge leaves the row and the log entries untouched.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using System;
using System.Transactions;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// Builds newDto by passing each field of the three records, in argument order, to
        /// margeData and storing the result, so every field of newDto is written. Only account
        /// number, fleet number, fleet expiry year and month and supplement number are compared,
        /// and only between the first two arguments; the third feeds the merge but never the flag.
        /// Example: equal account numbers but fleet numbers 001 and 002 put [fltNbr] in the debug
        /// line and return true.
        /// </summary>
        private bool margeSupplementDto(SupplementDto dbFleetDto, SupplementDto transAfterFleetDto, SupplementDto transBeforeFleetDto, SupplementDto newDto)
        {
            bool chgsFlag = false;
            string changedFields = "";
            // Each key check runs before that field's merge, and a mismatch does not stop the
            // merge, so newDto is filled in full whatever the flag ends up being.
            if (!(StringUtil.isEqual(dbFleetDto.getAccountNbr(), transAfterFleetDto.getAccountNbr())))
            {
                chgsFlag = true;
                changedFields += "[accountNbr]";
            }
            newDto.setAccountNbr(margeData(dbFleetDto.getAccountNbr(), transAfterFleetDto.getAccountNbr(), transBeforeFleetDto.getAccountNbr()));
            if (!(StringUtil.isEqual(dbFleetDto.getFltNbr(), transAfterFleetDto.getFltNbr())))
            {
                chgsFlag = true;
                changedFields += "[fltNbr]";
            }
            newDto.setFltNbr(
                margeData(dbFleetDto.getFltNbr(), transAfterFleetDto.getFltNbr(), transBeforeFleetDto.getFltNbr()));
            if (!(StringUtil.isEqual(dbFleetDto.getFltExpCcYy(), transAfterFleetDto.getFltExpCcYy())))
            {
                chgsFlag = true;
                changedFields += "[fltExpCcYy]";
            }
            newDto.setFltExpCcYy(
                margeData(dbFleetDto.getFltExpCcYy(), transAfterFleetDto.getFltExpCcYy(),
                    transBeforeFleetDto.getFltExpCcYy()));
            if (!(StringUtil.isEqual(dbFleetDto.getFltExpMm(), transAfterFleetDto.getFltExpMm())))
            {
                chgsFlag = true;
                changedFields += "[fltExpMm]";
            }
            newDto.setFltExpMm(
                margeData(dbFleetDto.getFltExpMm(), transAfterFleetDto.getFltExpMm(),
                    transBeforeFleetDto.getFltExpMm()));
            if (!(StringUtil.isEqual(dbFleetDto.getSuppNbr(), transAfterFleetDto.getSuppNbr())))
            {
                chgsFlag = true;
                changedFields += "[suppNbr]";
            }
            newDto.setSuppNbr(
                margeData(dbFleetDto.getSuppNbr(), transAfterFleetDto.getSuppNbr(), transBeforeFleetDto.getSuppNbr()));
            // From here on fields are merged without any comparison, so a difference in them never
            // changes the returned flag.
            newDto.setSessionNbr(
                margeData(dbFleetDto.getSessionNbr(), transAfterFleetDto.getSessionNbr(),
                    transBeforeFleetDto.getSessionNbr()));
            newDto.setFinancialTrans(
                margeData(dbFleetDto.getFinancialTrans(), transAfterFleetDto.getFinancialTrans(),
                    transBeforeFleetDto.getFinancialTrans()));
            newDto.setSuppEffDate(
                margeData(dbFleetDto.getSuppEffDate(), transAfterFleetDto.getSuppEffDate(),
                    transBeforeFleetDto.getSuppEffDate()));
            newDto.setSuppTypeInd(
                margeData(dbFleetDto.getSuppTypeInd(), transAfterFleetDto.getSuppTypeInd(),
                    transBeforeFleetDto.getSuppTypeInd()));
            newDto.setSuppStateInd(
                margeData(dbFleetDto.getSuppStateInd(), transAfterFleetDto.getSuppStateInd(),
                    transBeforeFleetDto.getSuppStateInd()));
            newDto.setOldCarrierTypeInd(
                margeData(dbFleetDto.getOldCarrierTypeInd(), transAfterFleetDto.getOldCarrierTypeInd(),
                    transBeforeFleetDto.getOldCarrierTypeInd()));
            newDto.setOldCommdtClassInd(
                margeData(dbFleetDto.getOldCommdtClassInd(), transAfterFleetDto.getOldCommdtClassInd(),
                    transBeforeFleetDto.getOldCommdtClassInd()));
            newDto.setBaseTrlFeeM(
                margeData(dbFleetDto.getBaseTrlFeeM(), transAfterFleetDto.getBaseTrlFeeM(),
                    transBeforeFleetDto.getBaseTrlFeeM()));
            newDto.setRplFeeOverF(
                margeData(dbFleetDto.getRplFeeOverF(), transAfterFleetDto.getRplFeeOverF(),
                    transBeforeFleetDto.getRplFeeOverF()));
            newDto.setFirstHalfYrM(
                margeData(dbFleetDto.getFirstHalfYrM(), transAfterFleetDto.getFirstHalfYrM(),
                    transBeforeFleetDto.getFirstHalfYrM()));
            newDto.setSecondHaldYrM(
                margeData(dbFleetDto.getSecondHaldYrM(), transAfterFleetDto.getSecondHaldYrM(),
                    transBeforeFleetDto.getSecondHaldYrM()));
            newDto.setPayReceiptDt(
                margeData(dbFleetDto.getPayReceiptDt(), transAfterFleetDto.getPayReceiptDt(),
                    transBeforeFleetDto.getPayReceiptDt()));
            newDto.setBillReceiptD(
                margeData(dbFleetDto.getBillReceiptD(), transAfterFleetDto.getBillReceiptD(),
                    transBeforeFleetDto.getBillReceiptD()));
            newDto.setInvoiceNbrInd(
                margeData(dbFleetDto.getInvoiceNbrInd(), transAfterFleetDto.getInvoiceNbrInd(),
                    transBeforeFleetDto.getInvoiceNbrInd()));
            newDto.setInvoiceD(
                margeData(dbFleetDto.getInvoiceD(), transAfterFleetDto.getInvoiceD(),
                    transBeforeFleetDto.getInvoiceD()));
            newDto.setPaymentD(
                margeData(dbFleetDto.getPaymentD(), transAfterFleetDto.getPaymentD(),
                    transBeforeFleetDto.getPaymentD()));
            newDto.setRemmitedD(
                margeData(dbFleetDto.getRemmitedD(), transAfterFleetDto.getRemmitedD(),
                    transBeforeFleetDto.getRemmitedD()));
            newDto.setSuppNbrXref(
                margeData(dbFleetDto.getSuppNbrXref(), transAfterFleetDto.getSuppNbrXref(),
                    transBeforeFleetDto.getSuppNbrXref()));
            newDto.setPenaltyPercent(
                margeData(dbFleetDto.getPenaltyPercent(), transAfterFleetDto.getPenaltyPercent(),
                    transBeforeFleetDto.getPenaltyPercent()));
            newDto.setDelinLetterD(
                margeData(dbFleetDto.getDelinLetterD(), transAfterFleetDto.getDelinLetterD(),
                    transBeforeFleetDto.getDelinLetterD()));
            newDto.setMailF(
                margeData(dbFleetDto.getMailF(), transAfterFleetDto.getMailF(), transBeforeFleetDto.getMailF()));
            newDto.setBatchCredF(
                margeData(dbFleetDto.getBatchCredF(), transAfterFleetDto.getBatchCredF(),
                    transBeforeFleetDto.getBatchCredF()));
            newDto.setTempAuthF(
                margeData(dbFleetDto.getTempAuthF(), transAfterFleetDto.getTempAuthF(),
                    transBeforeFleetDto.getTempAuthF()));
            newDto.setMcs150F(
                margeData(dbFleetDto.getMcs150F(), transAfterFleetDto.getMcs150F(), transBeforeFleetDto.getMcs150F()));
            newDto.setFedVehUseTaxF(
                margeData(dbFleetDto.getFedVehUseTaxF(), transAfterFleetDto.getFedVehUseTaxF(),
                    transBeforeFleetDto.getFedVehUseTaxF()));
            newDto.setBatchFeeF(
                margeData(dbFleetDto.getBatchFeeF(), transAfterFleetDto.getBatchFeeF(),
                    transBeforeFleetDto.getBatchFeeF()));
            newDto.setVehQ(margeData(dbFleetDto.getVehQ(), transAfterFleetDto.getVehQ(), transBeforeFleetDto.getVehQ()));
            newDto.setVehDeleteQ(
                margeData(dbFleetDto.getVehDeleteQ(), transAfterFleetDto.getVehDeleteQ(),
                    transBeforeFleetDto.getVehDeleteQ()));
            newDto.setVehAmendQ(
                margeData(dbFleetDto.getVehAmendQ(), transAfterFleetDto.getVehAmendQ(),
                    transBeforeFleetDto.getVehAmendQ()));
            newDto.setMlgComment(
                margeData(dbFleetDto.getMlgComment(), transAfterFleetDto.getMlgComment(),
                    transBeforeFleetDto.getMlgComment()));
            newDto.setRprntComment(
                margeData(dbFleetDto.getRprntComment(), transAfterFleetDto.getRprntComment(),
                    transBeforeFleetDto.getRprntComment()));
            newDto.setCreateTS(
                margeData(dbFleetDto.getCreateTS(), transAfterFleetDto.getCreateTS(),
                    transBeforeFleetDto.getCreateTS()));
            newDto.setCreateUserId(
                margeData(dbFleetDto.getCreateUserId(), transAfterFleetDto.getCreateUserId(),
                    transBeforeFleetDto.getCreateUserId()));
            newDto.setVehFtfQ(
                margeData(dbFleetDto.getVehFtfQ(), transAfterFleetDto.getVehFtfQ(), transBeforeFleetDto.getVehFtfQ()));
            newDto.setTvrIssueD(
                margeData(dbFleetDto.getTvrIssueD(), transAfterFleetDto.getTvrIssueD(),
                    transBeforeFleetDto.getTvrIssueD()));
            newDto.setCabCardIssD(
                margeData(dbFleetDto.getCabCardIssD(), transAfterFleetDto.getCabCardIssD(),
                    transBeforeFleetDto.getCabCardIssD()));
            newDto.setShipmentD(
                margeData(dbFleetDto.getShipmentD(), transAfterFleetDto.getShipmentD(),
                    transBeforeFleetDto.getShipmentD()));
            newDto.setTempAuthDaysNbr(
                margeData(dbFleetDto.getTempAuthDaysNbr(), transAfterFleetDto.getTempAuthDaysNbr(),
                    transBeforeFleetDto.getTempAuthDaysNbr()));
            newDto.setAdvarolemF(
                margeData(dbFleetDto.getAdvarolemF(), transAfterFleetDto.getAdvarolemF(),
                    transBeforeFleetDto.getAdvarolemF()));
            newDto.setNonUseF(
                margeData(dbFleetDto.getNonUseF(), transAfterFleetDto.getNonUseF(), transBeforeFleetDto.getNonUseF()));
            newDto.setDuesFeeOverF(
                margeData(dbFleetDto.getDuesFeeOverF(), transAfterFleetDto.getDuesFeeOverF(),
                    transBeforeFleetDto.getDuesFeeOverF()));
            newDto.setNonuseFeeOverF(
                margeData(dbFleetDto.getNonuseFeeOverF(), transAfterFleetDto.getNonuseFeeOverF(),
                    transBeforeFleetDto.getNonuseFeeOverF()));
            newDto.setDistFeeOverF(
                margeData(dbFleetDto.getDistFeeOverF(), transAfterFleetDto.getDistFeeOverF(),
                    transBeforeFleetDto.getDistFeeOverF()));
            newDto.setPenaltyOverF(
                margeData(dbFleetDto.getPenaltyOverF(), transAfterFleetDto.getPenaltyOverF(),
                    transBeforeFleetDto.getPenaltyOverF()));
            newDto.setLatepayPenOverF(
                margeData(dbFleetDto.getLatepayPenOverF(), transAfterFleetDto.getLatepayPenOverF(),
                    transBeforeFleetDto.getLatepayPenOverF()));
            newDto.setLastUpdTs(
                margeData(dbFleetDto.getLastUpdTs(), transAfterFleetDto.getLastUpdTs(),
                    transBeforeFleetDto.getLastUpdTs()));
            newDto.setLastUpdUserId(
                margeData(dbFleetDto.getLastUpdUserId(), transAfterFleetDto.getLastUpdUserId(),
                    transBeforeFleetDto.getLastUpdUserId()));
            newDto.setRadio(
                margeData(dbFleetDto.getRadio(), transAfterFleetDto.getRadio(), transBeforeFleetDto.getRadio()));
            newDto.setManualAdjAmt(
                margeData(dbFleetDto.getManualAdjAmt(), transAfterFleetDto.getManualAdjAmt(),
                    transBeforeFleetDto.getManualAdjAmt()));
            newDto.setManualAdjReason(
                margeData(dbFleetDto.getManualAdjReason(), transAfterFleetDto.getManualAdjReason(),
                    transBeforeFleetDto.getManualAdjReason()));
            newDto.setFeesOverrideReason(
                margeData(dbFleetDto.getFeesOverrideReason(), transAfterFleetDto.getFeesOverrideReason(),
                    transBeforeFleetDto.getFeesOverrideReason()));
            newDto.setShipChk(
                margeData(dbFleetDto.getShipChk(), transAfterFleetDto.getShipChk(), transBeforeFleetDto.getShipChk()));
            newDto.setPrevInvNo(
                margeData(dbFleetDto.getPrevInvNo(), transAfterFleetDto.getPrevInvNo(),
                    transBeforeFleetDto.getPrevInvNo()));
            newDto.setPrevInvDate(
                margeData(dbFleetDto.getPrevInvDate(), transAfterFleetDto.getPrevInvDate(),
                    transBeforeFleetDto.getPrevInvDate()));
            newDto.setPaymentOption(
                margeData(dbFleetDto.getPaymentOption(), transAfterFleetDto.getPaymentOption(),
                    transBeforeFleetDto.getPaymentOption()));
            newDto.setUId(
                margeData(dbFleetDto.getUId(), transAfterFleetDto.getUId(), transBeforeFleetDto.getUId()));
            newDto.setAPPEAL_F(
                margeData(dbFleetDto.getAPPEAL_F(), transAfterFleetDto.getAPPEAL_F(),
                    transBeforeFleetDto.getAPPEAL_F()));
            newDto.setAppealDate(
                margeData(dbFleetDto.getAppealDate(), transAfterFleetDto.getAppealDate(),
                    transBeforeFleetDto.getAppealDate()));
            // These fields are properties rather than get/set pairs but go through the same
            // three-way margeData call.
            newDto.OfficeId = margeData(dbFleetDto.OfficeId, transAfterFleetDto.OfficeId, transBeforeFleetDto.OfficeId);
            newDto.PickupLocation =
                margeData(dbFleetDto.PickupLocation, transAfterFleetDto.PickupLocation,
                    transBeforeFleetDto.PickupLocation);
            newDto.ElecDeliveryType =
                margeData(dbFleetDto.ElecDeliveryType, transAfterFleetDto.ElecDeliveryType,
                    transBeforeFleetDto.ElecDeliveryType);
            newDto.QuatPaymF = margeData(dbFleetDto.QuatPaymF, transAfterFleetDto.QuatPaymF,
                transBeforeFleetDto.QuatPaymF);
            newDto.PwrAttorneyF = margeData(dbFleetDto.PwrAttorneyF, transAfterFleetDto.PwrAttorneyF,
                transBeforeFleetDto.PwrAttorneyF);
            newDto.SrvcLocation = margeData(dbFleetDto.SrvcLocation, transAfterFleetDto.SrvcLocation,
                transBeforeFleetDto.SrvcLocation);
            newDto.AAVTSmartDt =
                margeData(dbFleetDto.AAVTSmartDt, transAfterFleetDto.AAVTSmartDt, transBeforeFleetDto.AAVTSmartDt);
            newDto.CntySmartDt =
                margeData(dbFleetDto.CntySmartDt, transAfterFleetDto.CntySmartDt, transBeforeFleetDto.CntySmartDt);
            newDto.SalesSmartDt =
                margeData(dbFleetDto.SalesSmartDt, transAfterFleetDto.SalesSmartDt, transBeforeFleetDto.SalesSmartDt);
            newDto.WorkStationId =
                margeData(dbFleetDto.WorkStationId, transAfterFleetDto.WorkStationId,
                    transBeforeFleetDto.WorkStationId);
            newDto.LeaseContractF =
                margeData(dbFleetDto.LeaseContractF, transAfterFleetDto.LeaseContractF,
                    transBeforeFleetDto.LeaseContractF);
            newDto.CashDrawID =
                margeData(dbFleetDto.CashDrawID, transAfterFleetDto.CashDrawID, transBeforeFleetDto.CashDrawID);
            newDto.SignPageF =
                margeData(dbFleetDto.SignPageF, transAfterFleetDto.SignPageF, transBeforeFleetDto.SignPageF);
            newDto.PSCForm4 =
                margeData(dbFleetDto.PSCForm4, transAfterFleetDto.PSCForm4, transBeforeFleetDto.PSCForm4);
            newDto.InsuranceDocument =
                margeData(dbFleetDto.InsuranceDocument, transAfterFleetDto.InsuranceDocument,
                    transBeforeFleetDto.InsuranceDocument);
            newDto.ExchangeRate = margeData(dbFleetDto.ExchangeRate, transAfterFleetDto.ExchangeRate,
                transBeforeFleetDto.ExchangeRate);
            newDto.OverLengthPermit =
                margeData(dbFleetDto.OverLengthPermit, transAfterFleetDto.OverLengthPermit,
                    transBeforeFleetDto.OverLengthPermit);
            newDto.OneTimeMailFlag =
                margeData(dbFleetDto.OneTimeMailFlag, transAfterFleetDto.OneTimeMailFlag,
                    transBeforeFleetDto.OneTimeMailFlag);
            newDto.PortLocation =
                margeData(dbFleetDto.PortLocation, transAfterFleetDto.PortLocation, transBeforeFleetDto.PortLocation);
            newDto.BadgeNumber =
                margeData(dbFleetDto.BadgeNumber, transAfterFleetDto.BadgeNumber, transBeforeFleetDto.BadgeNumber);
            // When no key field differs the line ends with an empty list and the method returns
            // false.
            logger.debug("IrpTransLog.margeSupplementDto() : Changed field in SupplementDto :" + changedFields);
            return chgsFlag;
        }
        /// <summary>
        /// Reverses one logged change to a weight row. dbWeightDto holds the logged image and
        /// transBeforeWeightDto holds the row read back from storage with that image's keys.
        /// Returns 0 whenever it completes. An entry whose action or image type matches no branch
        /// is neither changed nor passed to updateTransLog. Only the update branch moves the shared
        /// counter.
        /// </summary>
        private int backOutWgt(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableAction;
            WeightDto dbWeightDto = new WeightDto();
            WeightDto transBeforeWeightDto = new WeightDto();
            int returnValue = 0;
            logger.debug("Entering TransLog.backOutWgt()");
            try
            {

                // setObject rebuilds the record from this log entry's row image text, and every
                // lookup key below comes from it.
                dbWeightDto.setObject(transLogDto.getRowImageText());

                // Jurisdiction is read once and reused by the lookup and by the delete in the
                // insert branch.
                string juris = dbWeightDto.getJuris();
                // This can be null when the row no longer exists. The insert and update branches
                // both check for that before the merge.
                transBeforeWeightDto = _weightGroupSelectionDao.getWeight(dbWeightDto.getAccountNbr(),
                dbWeightDto.getFltNbr(), dbWeightDto.getFltExpCcYy(), dbWeightDto.getFltExpMm(),
                dbWeightDto.getSupNbr(), juris, dbWeightDto.getWgtGroupNbr());
                // Only the first character of the action indicator is read, so an empty indicator
                // throws here and the catch rethrows it wrapped.
                tableAction = transLogDto.getTableActionInd()[0];
                switch (tableAction)
                {
                    case 'I':
                        // Only an insert's after image is reversed; an insert entry with another
                        // image type reaches the break without a delete and without
                        // updateTransLog.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            WeightDto tempWeightDto = new WeightDto();
                            // With no stored row there is nothing to delete, so the entry is only
                            // passed to updateTransLog and the break skips the merge.
                            if (transBeforeWeightDto == null)
                            {
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                                break;
                            }
                            // The stored row goes first and the logged image second, so the flag
                            // is true when any of the six compared keys differ between them; the
                            // empty third record only feeds margeData.
                            bool flag = margeWeightDto(transBeforeWeightDto, dbWeightDto, new WeightDto(), tempWeightDto);
                            if (flag == false)
                            {
                                // Account and fleet numbers come from the session context, while
                                // group number, expiry, supplement number and jurisdiction come
                                // from the logged image. When the keys differ, neither the delete
                                // nor the log update happens.
                                _weightGroupSelectionDao.deleteWeightForJuris(irpContext.getAccountNumber(), irpContext.getFleetNumber(),
                                    dbWeightDto.getWgtGroupNbr(), dbWeightDto.FltExpCcYy, dbWeightDto.FltExpMm, dbWeightDto.SupNbr, juris);                           
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The caller's counter is advanced and the new value used, so a caller
                            // at 5 has the pair read from tlogDtos[6] and sees 6 after return. The
                            // increment comes before any check, so the paired entry is consumed
                            // even when nothing is written, and it must exist at that position or
                            // the lookup throws.
                            int nextValue = locTransLogCounter += 1;
                            TransLogDto transLogDtoforRollBack1 = tlogDtos[nextValue];
                            WeightDto transAfterWeightDto = new WeightDto();
                            // The paired entry's row image becomes the third merge input.
                            transAfterWeightDto.setObject(transLogDtoforRollBack1.getRowImageText());
                            WeightDto tempWeightDto = new WeightDto();
                            // The stored row is missing, so both paired entries are only marked
                            // processed without writing a row.
                            if (transBeforeWeightDto == null)
                            {
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDtoforRollBack1.getTransLogUid(), irpContext.getUserId());
                                break;
                            }
                            // Stored row first, this entry's image second, paired image third; the
                            // compared keys come only from the first two.
                            bool flag =
                                margeWeightDto(transBeforeWeightDto, dbWeightDto, transAfterWeightDto, tempWeightDto);
                            // The merged record is stamped with the current time, the session user
                            // and the session office, replacing what margeData produced for those
                            // fields before the write.
                            tempWeightDto.setLastUpdTs(DateTime.Now);
                            tempWeightDto.setLastUpdUserId(irpContext.getUserId());
                            tempWeightDto.OfficeId = irpContext.OfficeId;
                            if (flag == false)
                            {
                                // The row is updated and both the current entry and its pair are
                                // passed to updateTransLog only when the keys matched; a mismatch
                                // leaves the row and both entries unchanged.
                                _weightGroupSelectionDao.updateWeightGroupSelection(tempWeightDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDtoforRollBack1.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        // A delete is reversed only from its before image: the logged image,
                        // stamped with the current time and session user, is inserted back as the
                        // row. The stored row looked up above plays no part here.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            dbWeightDto.setLastUpdTs(DateTime.Now);
                            dbWeightDto.setLastUpdUserId(irpContext.getUserId());
                            _weightGroupSelectionDao.insertWeightGroupSelection(dbWeightDto);
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
                                irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Any failure, whether from a DAO call, an index lookup or setObject, is logged
                // and rethrown with the original exception kept as the inner exception, so the
                // caller sees every failure.
                logger.fatal("Error While BackoutWeight Back Out TransLog.backOutWgt():" + e);
                returnValue = 4;
                throw new Exception("Exception in TransLog.backOutWgt() :" + e.Message, e);
            }
            logger.debug("Entering TransLog.backOutWgt()");
            return returnValue;
            
        }
        /// <summary>
        /// Same pattern as the supplement merge, for weight records: six key fields are compared
        /// between the first two arguments and every field is merged through margeData into newDto.
        /// Unlike the supplement merge, it builds the list of differing names but writes no log
        /// line.
        /// </summary>
        private bool margeWeightDto(WeightDto dbWeightDto, WeightDto transAfterWeightDto,
        WeightDto transBeforeWeightDto, WeightDto newDto)
        {
            bool chgsFlag = false;
            string changedFields = "";
            if (!(StringUtil.isEqual(dbWeightDto.getAccountNbr(), transAfterWeightDto.getAccountNbr())))
            {
                chgsFlag = true;
                changedFields += "[getAccountNbr]";
            }
            newDto.setAccountNbr(margeData(dbWeightDto.getAccountNbr(), transAfterWeightDto.getAccountNbr(),
                transBeforeWeightDto.getAccountNbr()));
            if (!(StringUtil.isEqual(dbWeightDto.getFltNbr(), transAfterWeightDto.getFltNbr())))
            {
                chgsFlag = true;
                changedFields += "[getFltNbr]";
            }
            newDto.setFltNbr(margeData(dbWeightDto.getFltNbr(), transAfterWeightDto.getFltNbr(),
                transBeforeWeightDto.getFltNbr()));
            if (!(StringUtil.isEqual(dbWeightDto.getWgtGroupNbr(), transAfterWeightDto.getWgtGroupNbr())))
            {
                chgsFlag = true;
                changedFields += "[getWgtGroupNbr]";
            }
            newDto.setWgtGroupNbr(margeData(dbWeightDto.getWgtGroupNbr(), transAfterWeightDto.getWgtGroupNbr(),
                transBeforeWeightDto.getWgtGroupNbr()));
            // Jurisdiction is merged without a comparison, so two records that differ only in
            // jurisdiction still return false.
            newDto.setJuris(margeData(dbWeightDto.getJuris(), transAfterWeightDto.getJuris(),
                transBeforeWeightDto.getJuris()));
            if (!(StringUtil.isEqual(dbWeightDto.getFltExpCcYy(), transAfterWeightDto.getFltExpCcYy())))
            {
                chgsFlag = true;
                changedFields += "[getFltExpCcYy]";
            }
            newDto.setFltExpCcYy(margeData(dbWeightDto.getFltExpCcYy(), transAfterWeightDto.getFltExpCcYy(),
                transBeforeWeightDto.getFltExpCcYy()));
            if (!(StringUtil.isEqual(dbWeightDto.getFltExpMm(), transAfterWeightDto.getFltExpMm())))
            {
                chgsFlag = true;
                changedFields += "[getFltExpMm]";
            }
            newDto.setFltExpMm(margeData(dbWeightDto.getFltExpMm(), transAfterWeightDto.getFltExpMm(),
                transBeforeWeightDto.getFltExpMm()));
            if (!(StringUtil.isEqual(dbWeightDto.getSupNbr(), transAfterWeightDto.getSupNbr())))
            {
                chgsFlag = true;
                changedFields += "[getSupNbr]";
            }
            newDto.setSupNbr(margeData(dbWeightDto.getSupNbr(), transAfterWeightDto.getSupNbr(),
                transBeforeWeightDto.getSupNbr()));
            // Quantities and audit fields are merged only, so a difference in them never sets the
            // flag.
            newDto.setWgtQ(margeData(dbWeightDto.getWgtQ(), transAfterWeightDto.getWgtQ(),
                transBeforeWeightDto.getWgtQ()));
            newDto.setOldWgtQ(margeData(dbWeightDto.getOldWgtQ(), transAfterWeightDto.getOldWgtQ(),
                transBeforeWeightDto.getOldWgtQ()));
            newDto.setLastUpdTs(margeData(dbWeightDto.getLastUpdTs(), transAfterWeightDto.getLastUpdTs(),
                transBeforeWeightDto.getLastUpdTs()));
            newDto.setLastUpdUserId(margeData(dbWeightDto.getLastUpdUserId(), transAfterWeightDto.getLastUpdUserId(),
                transBeforeWeightDto.getLastUpdUserId()));
            newDto.OfficeId = margeData(dbWeightDto.OfficeId, transAfterWeightDto.OfficeId,
                transBeforeWeightDto.OfficeId);
            newDto.WorkStationId = margeData(dbWeightDto.WorkStationId, transAfterWeightDto.WorkStationId,
                transBeforeWeightDto.WorkStationId);
            return chgsFlag;
        }

        /// <summary>
        /// Reverses one logged change to a weight group row. Here the logged image fills
        /// transBeforeWeightGroupDto, and the stored row fetched with that image's carrier account,
        /// fleet, group, expiry and supplement numbers lands in dbWeightGroupDto, which the
        /// branches test for null when no row matches. The branches follow backOutWgt. The
        /// difference is that an update with no stored row reaches the marking step through a flag
        /// left false, not through an early break.
        /// </summary>
        private int backOutWgtGroup(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableAction;
            WeightGroupDto dbWeightGroupDto = new WeightGroupDto();
            WeightGroupDto transBeforeWeightGroupDto = new WeightGroupDto();
            int returnValue = 0;
            logger.debug("Entering TransLog.backOutWgtGroup()");
            try
            {
                transBeforeWeightGroupDto.setObject(transLogDto.getRowImageText());
                dbWeightGroupDto = _weightGroupDao.fetchWeightGroup(transBeforeWeightGroupDto.CarrierAcNbr,
                    transBeforeWeightGroupDto.FltNbr, transBeforeWeightGroupDto.WgtGroupNbr,
                    transBeforeWeightGroupDto.FltExpCcYy, transBeforeWeightGroupDto.FltExpMm,
                    transBeforeWeightGroupDto.SupNbr);
                // As in backOutWgt, an empty action indicator throws here and is rethrown wrapped.
                tableAction = transLogDto.getTableActionInd()[0];
                switch (tableAction)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            WeightGroupDto deleteWeightGroupDto = new WeightGroupDto();
                            // With no stored row there is nothing to delete, so only this entry is
                            // passed to updateTransLog.
                            if (dbWeightGroupDto == null)
                            {
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                                break;
                            }
                            // The result of margeWeightGroupDto, with the stored row first and the
                            // image second, decides the delete; only a false result deletes the
                            // row and marks the entry.
                            bool flag = margeWeightGroupDto(dbWeightGroupDto, transBeforeWeightGroupDto,
                                new WeightGroupDto(), deleteWeightGroupDto);
                            if (flag == false)
                            {
                                // Account and fleet come from the session context and the
                                // supplement number from the context's getSupplementNbr, while
                                // group number and expiry come from the logged image.
                                _weightGroupDao.deleteWeightGroup(irpContext.getAccountNumber(), irpContext.getFleetNumber(),
                                    transBeforeWeightGroupDto.getWgtGroupNbr(),
                                    transBeforeWeightGroupDto.getFltExpCcYy(),
                                    transBeforeWeightGroupDto.getFltExpMm(), irpContext.getSupplementNbr());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The caller's counter moves to the paired entry before anything is
                            // checked, so that entry is consumed whatever happens next.
                            int nextValue = locTransLogCounter += 1;
                            TransLogDto transLogDtoforRollBack1 = tlogDtos[nextValue];
                            WeightGroupDto transAfterWeightGroupDto = new WeightGroupDto();
                            transAfterWeightGroupDto.setObject(transLogDtoforRollBack1.getRowImageText());
                            WeightGroupDto tempWeightGroupDto = new WeightGroupDto();
                            // Because the flag starts false, a missing stored row skips the merge
                            // yet still reaches the marking step, with no update written.
                            bool flag = false;
                            if (dbWeightGroupDto != null)
                            {
                                flag = margeWeightGroupDto(dbWeightGroupDto, transBeforeWeightGroupDto,
                                    transAfterWeightGroupDto, tempWeightGroupDto);
                                tempWeightGroupDto.setLastUpdTs(DateTime.Now);
                                tempWeightGroupDto.setlastUpdUserId(irpContext.getUserId());
                                tempWeightGroupDto.OfficeId = irpContext.OfficeId;
                            }
                            // With a stored row, the stamped merge result is written before both
                            // entries are passed to updateTransLog. A true flag leaves the row and
                            // both entries unchanged.
                            if (flag == false)
                            {
                                if (dbWeightGroupDto != null)
                                {
                                    _weightGroupDao.updateWeightGroup(tempWeightGroupDto);
                                }
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDtoforRollBack1.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            // The before image is stamped with the current time and session user
                            // and inserted back. Unlike the update branch, its office field is
                            // left as logged.
                            transBeforeWeightGroupDto.setLastUpdTs(DateTime.Now);
                            transBeforeWeightGroupDto.setlastUpdUserId(irpContext.getUserId());
                            _weightGroupDao.insertWeightGroup(transBeforeWeightGroupDto);
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
                                irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Failures are logged and rethrown, wrapped the same way as in backOutWgt.
                logger.fatal("Error While TransLog.backOutWgtGroup() Back Out:" + e);
                returnValue = 4;
                throw new Exception("Exception in TransLog.backOutWgtGroup() :" + e.Message, e);
            }
            logger.debug("Entering TransLog.backOutWgtGroup()");
            return returnValue;
        }

    }
}
