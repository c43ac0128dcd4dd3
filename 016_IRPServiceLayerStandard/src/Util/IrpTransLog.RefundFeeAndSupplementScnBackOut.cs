/*
 * Undoes logged row changes for three tables (correction original vehicle, vehicle refund fee and
 * second-half payment) and provides field merge helpers for report and report-address DTOs. Each
 * backOut method parses the row image stored on a TransLogDto and dispatches on the first
 * character of the table action indicator and the row image type. Most branches compare the logged
 * image with a row read through a DAO and undo the change or update the log entry only when the
 * merge helper reports no difference on its key fields. Update back-outs also take the next
 * tlogDtos entry as the prior image and advance the caller's ref counter past it. Failures are
 * logged and rethrown wrapped, with the original exception as the inner exception.
 */
#region

using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.ErrorCorrection.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

#endregion

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// Backs out one logged change to a correction original vehicle row and returns 0 when
        /// nothing blocks it, or 1 when an insert could not be undone because the merge reported a
        /// difference. Only the insert/after-image case does any work; the update and delete
        /// actions throw, and that exception is caught and rethrown wrapped like any other. The
        /// locTransLogCounter parameter is accepted for a uniform signature but is not read or
        /// moved here.
        /// </summary>
        private int backOutCorrOriVeh(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            CorrectionVehicleDto orgReinstateSuppDto = new CorrectionVehicleDto();

            CorrectionVehicleDto transCorrectionOriginalVehicleDto = new CorrectionVehicleDto();

            int returnInd = 0;

            logger.debug("Entering TransLog.backOutCorrOriVeh()");
            try
            {
                // The logged row image is parsed first because its CorUid, VehId and SeqNo form
                // the key used to read the row as it stands now.
                orgReinstateSuppDto.setObject(transLogDto.getRowImageText());
                transCorrectionOriginalVehicleDto = _correctionOriginalVehicleDao.get(
                    orgReinstateSuppDto.getCorUid(),
                    orgReinstateSuppDto.getVehId(),
                    orgReinstateSuppDto.getSeqNo());

                // Only the first character of each indicator is examined. An empty indicator
                // string throws IndexOutOfRangeException, which the catch below wraps.
                switch (transLogDto.getTableActionInd()[0])
                {
                    case 'I':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool saveFlag = false;

                            CorrectionVehicleDto transBeforeCorrectionOriginalVehicleDto = new CorrectionVehicleDto();
                            // An insert has no before-image, so a fresh empty DTO fills the before
                            // position, and only the returned flag is used afterwards.
                            bool diff = margeCorrectionVehicleDto(transCorrectionOriginalVehicleDto, orgReinstateSuppDto,
                                new CorrectionVehicleDto(), transBeforeCorrectionOriginalVehicleDto);
                            // The inserted row is deleted only when the stored row and the logged
                            // image agree. Otherwise the row and the log entry are both left as
                            // they are.
                            if (!diff)
                            {
                                _correctionOriginalVehicleDao.delete(
                                    orgReinstateSuppDto.getCorUid(),
                                    orgReinstateSuppDto.getVehId(),
                                    orgReinstateSuppDto.getSeqNo());
                                // The log entry is updated only after the delete call returns, so
                                // if the delete throws, the entry is not touched.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                                saveFlag = true;
                            }

                            // saveFlag is set only on the delete path. Reaching this point without
                            // it means the stored row differed, so 1 is returned.
                            if (!saveFlag)
                            {
                                returnInd = 1;
                            }
                        }
                        break;

                    case 'U':
                        throw new Exception("Not implemented");

                    case 'D':
                        throw new Exception("Not implemented");
                }
            }
            catch (Exception e)
            {
                // The result code set just below never reaches the caller, because the method
                // always throws from here. Callers see the wrapped exception, which keeps e as its
                // inner exception.
                logger.fatal("Error While backOutCorrOriVeh Back Out:" + e);
                returnInd = 4;
                throw new Exception("Exception in TransLog.backOutCorrOriVeh() :" + e.Message, e);
            }

            logger.debug("Entering TransLog.backOutCorrOriVeh()");
            return returnInd;
        }

        /// <summary>
        /// Builds newDto field by field with margeData from the stored, after and before images,
        /// and returns true when any of five key fields differs between the stored and after
        /// images. Those key fields are account, fleet, expiry year, expiry month and report
        /// sequence. All three source DTOs are dereferenced without null checks.
        /// </summary>
        private bool margeReportDto(ReportDto dbReportDto, ReportDto transAfterReportDto, ReportDto transBeforeReportDto,
            ReportDto newDto)
        {
            string fields = "";
            bool changedFlag = false;

            // StringUtil.isEqual decides each key comparison. For example, if the stored
            // AccountNbr is "100" and the logged one is "101", the flag becomes true, but newDto
            // is still filled from margeData for that field.
            if (!StringUtil.isEqual(dbReportDto.getAccountNbr(), transAfterReportDto.getAccountNbr()))
            {
                changedFlag = true;
                fields += "[getAccountNbr]";
            }

            newDto.setAccountNbr(margeData(dbReportDto.getAccountNbr(), transAfterReportDto.getAccountNbr(),
                transBeforeReportDto.getAccountNbr()));
            if (!StringUtil.isEqual(dbReportDto.getFlNbr(), transAfterReportDto.getFlNbr()))
            {
                changedFlag = true;
                fields += "[getFlNbr]";
            }

            newDto.setFlNbr(margeData(dbReportDto.getFlNbr(), transAfterReportDto.getFlNbr(),
                transBeforeReportDto.getFlNbr()));

            if (!StringUtil.isEqual(dbReportDto.getFlExpCcyy(), transAfterReportDto.getFlExpCcyy()))
            {
                changedFlag = true;
                fields += "[getFlExpCcyy]";
            }

            newDto.setFlExpCcyy(margeData(dbReportDto.getFlExpCcyy(), transAfterReportDto.getFlExpCcyy(),
                transBeforeReportDto.getFlExpCcyy()));
            if (!StringUtil.isEqual(dbReportDto.getFltExpMm(), transAfterReportDto.getFltExpMm()))
            {
                changedFlag = true;
                fields += "[getFltExpMm]";
            }

            newDto.setFltExpMm(margeData(dbReportDto.getFltExpMm(), transAfterReportDto.getFltExpMm(),
                transBeforeReportDto.getFltExpMm()));

            if (!StringUtil.isEqual(dbReportDto.getReportSeqNbr(), transAfterReportDto.getReportSeqNbr()))
            {
                changedFlag = true;
                fields += "[getReportSeqNbr]";
            }

            newDto.setReportSeqNbr(margeData(dbReportDto.getReportSeqNbr(), transAfterReportDto.getReportSeqNbr(),
                transBeforeReportDto.getReportSeqNbr()));

            // The remaining fields, from the internet address through the preparer details and
            // update stamps, are merged but never compared, so a difference in them alone leaves
            // the result false.
            newDto.setInternetAddr(margeData(dbReportDto.getInternetAddr(), transAfterReportDto.getInternetAddr(),
                transBeforeReportDto.getInternetAddr()));
            newDto.setLastUpdTs(margeData(dbReportDto.getLastUpdTs(), transAfterReportDto.getLastUpdTs(),
                transBeforeReportDto.getLastUpdTs()));
            newDto.setLastUpdUserid(margeData(dbReportDto.getLastUpdUserid(), transAfterReportDto.getLastUpdUserid(),
                transBeforeReportDto.getLastUpdUserid()));
            newDto.setPreparerFax(margeData(dbReportDto.getPreparerFax(), transAfterReportDto.getPreparerFax(),
                transBeforeReportDto.getPreparerFax()));
            newDto.setPreparerName(margeData(dbReportDto.getPreparerName(), transAfterReportDto.getPreparerName(),
                transBeforeReportDto.getPreparerName()));
            newDto.setPreparerPhone(margeData(dbReportDto.getPreparerPhone(), transAfterReportDto.getPreparerPhone(),
                transBeforeReportDto.getPreparerPhone()));
            newDto.setPreparerPhoneExt(margeData(dbReportDto.getPreparerPhoneExt(),
                transAfterReportDto.getPreparerPhoneExt(), transBeforeReportDto.getPreparerPhoneExt()));

            return changedFlag;
        }

        /// <summary>
        /// Builds a merged ReportAddressDto in newDto and reports whether any of four key fields
        /// differs between the stored and after images. Those key fields are Can, fleet, expiry
        /// year and report sequence. As with the report merge, every field is merged whatever the
        /// outcome of the comparisons.
        /// </summary>
        private bool margeReportAddressDto(ReportAddressDto dbReportAddressDto, ReportAddressDto transAfterReportAddressDto,
            ReportAddressDto transBeforeReportAddressDto, ReportAddressDto newDto)
        {
            string fields = "";
            bool changedFlag = false;

            if (!StringUtil.isEqual(dbReportAddressDto.getCan(), transAfterReportAddressDto.getCan()))
            {
                changedFlag = true;
                fields += "[getCan]";
            }

            newDto.setCan(margeData(dbReportAddressDto.getCan(), transAfterReportAddressDto.getCan(),
                transBeforeReportAddressDto.getCan()));

            if (!StringUtil.isEqual(dbReportAddressDto.getFlNbr(), transAfterReportAddressDto.getFlNbr()))
            {
                changedFlag = true;
                fields += "[getFlNbr]";
            }

            newDto.setFlNbr(margeData(dbReportAddressDto.getFlNbr(), transAfterReportAddressDto.getFlNbr(),
                transBeforeReportAddressDto.getFlNbr()));

            if (!StringUtil.isEqual(dbReportAddressDto.getFlExpCcyy(), transAfterReportAddressDto.getFlExpCcyy()))
            {
                changedFlag = true;
                fields += "[getFlExpCcyy]";
            }

            newDto.setFlExpCcyy(margeData(dbReportAddressDto.getFlExpCcyy(), transAfterReportAddressDto.getFlExpCcyy(),
                transBeforeReportAddressDto.getFlExpCcyy()));

            if (!StringUtil.isEqual(dbReportAddressDto.getReportSeqNbr(), transAfterReportAddressDto.getReportSeqNbr()))
            {
                changedFlag = true;
                fields += "[getReportSeqNbr]";
            }

            newDto.setReportSeqNbr(margeData(dbReportAddressDto.getReportSeqNbr(),
                transAfterReportAddressDto.getReportSeqNbr(), transBeforeReportAddressDto.getReportSeqNbr()));
            // Service timestamp and update stamps are merged without comparison, so changes to
            // them never set the flag.
            newDto.setAddrServiceTs(margeData(dbReportAddressDto.getAddrServiceTs(),
                transAfterReportAddressDto.getAddrServiceTs(), transBeforeReportAddressDto.getAddrServiceTs()));
            newDto.setLastUpdTs(margeData(dbReportAddressDto.getLastUpdTs(), transAfterReportAddressDto.getLastUpdTs(),
                transBeforeReportAddressDto.getLastUpdTs()));
            newDto.setLastUpdUserId(margeData(dbReportAddressDto.getLastUpdUserId(),
                transAfterReportAddressDto.getLastUpdUserId(), transBeforeReportAddressDto.getLastUpdUserId()));

            return changedFlag;
        }

        /// <summary>
        /// Backs out one logged vehicle refund fee change: an insert is deleted, an update is
        /// rewritten from a three-way merge, and a delete is undone by re-inserting the logged row.
        /// It returns 0 on success or when no branch matches, and 2 when an insert or update is
        /// blocked by a difference. For updates the caller's counter is advanced past the paired
        /// entry.
        /// </summary>
        private int backOutVehicleRefundFee(SessionContext irpContext, TransLogDto transLogDto,
            ref int locTransLogCounter)
        {
            VehicleRefundFeeDto dbVehicleRefundFeeDto = new VehicleRefundFeeDto();
            VehicleRefundFeeDto transAfterVehicleRefundFeeDto = new VehicleRefundFeeDto();

            int returnInd = 0;

            logger.debug("Entering TransLog.backOutVehicleRefundFee()");
            try
            {
                transAfterVehicleRefundFeeDto.setObject(transLogDto.getRowImageText());
                // The current row is looked up by account, fleet, expiry year and month,
                // supplement number and VinInd converted to an int, all taken from the logged
                // image. The merge below treats a null result as "no difference".
                dbVehicleRefundFeeDto = _mcsRefundTransDao.searchVehicleRefundFeeDto(transAfterVehicleRefundFeeDto.getAccountNo(),
                    transAfterVehicleRefundFeeDto.getFleetNo(), transAfterVehicleRefundFeeDto.getFltExpCcYy(),
                    transAfterVehicleRefundFeeDto.getFltExpMm(), transAfterVehicleRefundFeeDto.getSupNo(), StringUtil.ConvertToInt(transAfterVehicleRefundFeeDto.getVinInd()));

                switch (transLogDto.getTableActionInd()[0])
                {
                    case 'I':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            VehicleRefundFeeDto transBeforeVehicleRefundFeeDto = new VehicleRefundFeeDto();
                            // The arguments are ordered so that an empty DTO is the before-image
                            // and transBeforeVehicleRefundFeeDto receives the merged output. Only
                            // the flag matters for the insert case.
                            bool changedFlag = margeVehicleRefundFeeDto(dbVehicleRefundFeeDto, transAfterVehicleRefundFeeDto,
                                new VehicleRefundFeeDto(), transBeforeVehicleRefundFeeDto);

                            // The inserted row is removed only if its RefundTrans and VinInd still
                            // match the logged image. Otherwise nothing is written, the entry
                            // stays open, and 2 is returned.
                            if (!changedFlag)
                            {
                                // The delete is keyed by RefundTrans and VinInd from the logged
                                // image. These are the two fields the merge compares, so a match
                                // guarantees the same values on the stored row.
                                _mcsRefundTransDao.DeleteVehicleRefundFeeDto(transAfterVehicleRefundFeeDto.getRefundTrans(),
                                    transAfterVehicleRefundFeeDto.getVinInd());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                returnInd = 2;
                            }
                        }
                        break;

                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Pre-increment reads the entry right after the current one as the
                            // prior state of the row. Because the counter is passed by ref, the
                            // caller's index also moves onto that entry.
                            TransLogDto beforeTransLogDto = tlogDtos[++locTransLogCounter];
                            VehicleRefundFeeDto transBeforeVehicleRefundFeeDto = new VehicleRefundFeeDto();
                            transBeforeVehicleRefundFeeDto.setObject(beforeTransLogDto.getRowImageText());
                            VehicleRefundFeeDto transExecuteVehicleRefundFeeDto = new VehicleRefundFeeDto();

                            // The stored, after and before images are merged into
                            // transExecuteVehicleRefundFeeDto, which becomes the row that is
                            // written back.
                            bool diff = margeVehicleRefundFeeDto(dbVehicleRefundFeeDto, transAfterVehicleRefundFeeDto,
                                transBeforeVehicleRefundFeeDto, transExecuteVehicleRefundFeeDto);

                            // The update stamps and office are set after the merge, so they
                            // replace whatever values the merge produced. If no stored row was
                            // found, these three are the only values set on the DTO.
                            transExecuteVehicleRefundFeeDto.setLastUpdTs(DateTime.Now);
                            transExecuteVehicleRefundFeeDto.setLastUpdUserId(irpContext.getUserId());
                            transExecuteVehicleRefundFeeDto.OfficeId = irpContext.OfficeId;

                            if (!diff)
                            {
                                // The row is written first, then both the after entry and the
                                // paired before entry are updated. The same ServiceTransID is used
                                // for both, since they belong to one logged update.
                                this._mcsRefundTransDao.UpdateForRefundDeleteVehicle(transExecuteVehicleRefundFeeDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), beforeTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                returnInd = 2;
                            }
                        }
                        break;

                    case 'D':
                        // A delete is undone only from a 'B' row image. That image holds the
                        // removed row, parsed into transAfterVehicleRefundFeeDto despite its name.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            transAfterVehicleRefundFeeDto.setLastUpdTs(DateTime.Now);
                            transAfterVehicleRefundFeeDto.setLastUpdUserId(irpContext.getUserId());
                            // The re-inserted row carries the current time and the session user
                            // rather than the logged stamps. No comparison with a stored row is
                            // made before the insert.
                            _mcsRefundTransDao.insertVehicleRefundFeeDto(transAfterVehicleRefundFeeDto);
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Error While VehicleRefundFee Back Out TransLog.backOutVehicleRefundFee():" + e);
                returnInd = 3;
                throw new Exception("Exception in TransLog.backOutVehicleRefundFee() : " + e.Message, e);
            }
            logger.debug("Entering TransLog.backOutVehicleRefundFee()");
            return returnInd;
        }

        /// <summary>
        /// Three-way merge for refund fee rows. When dbVehicleRefundDto is null it returns false at
        /// once and leaves newDto untouched. Otherwise it fills every field of newDto through
        /// margeData and flags a difference only on RefundTrans or VinInd. The transAfter and
        /// transBefore arguments are dereferenced unguarded, so both must be non-null whenever a
        /// stored row exists.
        /// </summary>
        private bool margeVehicleRefundFeeDto(VehicleRefundFeeDto dbVehicleRefundDto, VehicleRefundFeeDto transAfterVehicleRefundDto,
            VehicleRefundFeeDto transBeforeVehicleRefundFeeDto, VehicleRefundFeeDto newDto)
        {
            string fields = "";
            bool changedFlag = false;
            if (dbVehicleRefundDto != null)
            {
                // For example, a stored RefundTrans of "7" against a logged "8" sets the flag,
                // which makes the caller return 2 instead of deleting or updating.
                if (!StringUtil.isEqual(dbVehicleRefundDto.getRefundTrans(), transAfterVehicleRefundDto.getRefundTrans()))
                {
                    changedFlag = true;
                    fields += "[getRefundTrans]";
                }
                newDto.setRefundTrans(margeData(dbVehicleRefundDto.getRefundTrans(), transAfterVehicleRefundDto.getRefundTrans(),
                    transBeforeVehicleRefundFeeDto.getRefundTrans()));

                if (!StringUtil.isEqual(dbVehicleRefundDto.getVinInd(), transAfterVehicleRefundDto.getVinInd()))
                {
                    changedFlag = true;
                    fields += "[getVinInd]";
                }
                newDto.setVinInd(margeData(dbVehicleRefundDto.getVinInd(), transAfterVehicleRefundDto.getVinInd(),
                    transBeforeVehicleRefundFeeDto.getVinInd()));
                // Every field from here on is merged without comparison, including account, fleet
                // and expiry. Their values shape the written row but never block the back-out.
                newDto.setAccountNo(margeData(dbVehicleRefundDto.getAccountNo(), transAfterVehicleRefundDto.getAccountNo(),
                    transBeforeVehicleRefundFeeDto.getAccountNo()));
                newDto.SetClaimReceiptDate(margeData(dbVehicleRefundDto.getClaimReceiptDate(), transAfterVehicleRefundDto.getClaimReceiptDate(),
                    transBeforeVehicleRefundFeeDto.getClaimReceiptDate()));
                newDto.setDocTypeInd(margeData(dbVehicleRefundDto.getDocTypeInd(), transAfterVehicleRefundDto.getDocTypeInd(),
                    transBeforeVehicleRefundFeeDto.getDocTypeInd()));
                newDto.setFleetNo(margeData(dbVehicleRefundDto.getFleetNo(), transAfterVehicleRefundDto.getFleetNo(),
                    transBeforeVehicleRefundFeeDto.getFleetNo()));
                newDto.setFltExpCcYy(margeData(dbVehicleRefundDto.getFltExpCcYy(), transAfterVehicleRefundDto.getFltExpCcYy(),
                    transBeforeVehicleRefundFeeDto.getFltExpCcYy()));
                newDto.setFltExpMm(margeData(dbVehicleRefundDto.getFltExpMm(), transAfterVehicleRefundDto.getFltExpMm(),
                    transBeforeVehicleRefundFeeDto.getFltExpMm()));
                newDto.setLastUpdTs(margeData(dbVehicleRefundDto.getLastUpdTs(), transAfterVehicleRefundDto.getLastUpdTs(),
                    transBeforeVehicleRefundFeeDto.getLastUpdTs()));
                newDto.setLastUpdUserId(margeData(dbVehicleRefundDto.getLastUpdUserId(), transAfterVehicleRefundDto.getLastUpdUserId(),
                    transBeforeVehicleRefundFeeDto.getLastUpdUserId()));
                newDto.setPlateNbr(margeData(dbVehicleRefundDto.getPlateNbr(), transAfterVehicleRefundDto.getPlateNbr(),
                    transBeforeVehicleRefundFeeDto.getPlateNbr()));
                newDto.setPlateReturnDate(margeData(dbVehicleRefundDto.getPlateReturnDate(),
                    transAfterVehicleRefundDto.getPlateReturnDate(), transBeforeVehicleRefundFeeDto.getPlateReturnDate()));
                newDto.setPlateType(margeData(dbVehicleRefundDto.getPlateType(), transAfterVehicleRefundDto.getPlateType(),
                    transBeforeVehicleRefundFeeDto.getPlateType()));
                newDto.setSupNo(margeData(dbVehicleRefundDto.getSupNo(), transAfterVehicleRefundDto.getSupNo(),
                    transBeforeVehicleRefundFeeDto.getSupNo()));
                newDto.setTin(margeData(dbVehicleRefundDto.getTin(), transAfterVehicleRefundDto.getTin(),
                    transBeforeVehicleRefundFeeDto.getTin()));
                newDto.setUnitNbr(margeData(dbVehicleRefundDto.getUnitNbr(), transAfterVehicleRefundDto.getUnitNbr(),
                    transBeforeVehicleRefundFeeDto.getUnitNbr()));
                newDto.WorkStationId = margeData(dbVehicleRefundDto.WorkStationId, transAfterVehicleRefundDto.WorkStationId,
                    transBeforeVehicleRefundFeeDto.WorkStationId);
            }
            return changedFlag;
        }

        /// <summary>
        /// Backs out one logged second-half payment change. It uses the same action and row image
        /// dispatch as the refund fee method, but in no branch does it call a DAO to change the
        /// payment table. Every successful branch only updates trans log entries. It returns 2 when
        /// an update is blocked by a difference and 0 otherwise, and for updates it advances the
        /// caller's counter past the paired before entry.
        /// </summary>
        private int backOutSupplementScn(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            SecondHalfPaymentDto dbSecondHalfPaymentDto = new SecondHalfPaymentDto();

            SecondHalfPaymentDto transAfterSecondHalfPaymentDto = new SecondHalfPaymentDto();

            int returnInd = 0;

            logger.debug("Entering TransLog.backOutSupplementScn()");
            try
            {
                transAfterSecondHalfPaymentDto.setObject(transLogDto.getRowImageText());
                dbSecondHalfPaymentDto = null;

                switch (transLogDto.getTableActionInd()[0])
                {
                    case 'I':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            SecondHalfPaymentDto transBeforeSecondHalfPaymentDto = new SecondHalfPaymentDto();
                            bool diff = margeSecondHalfPaymentDto(dbSecondHalfPaymentDto, transAfterSecondHalfPaymentDto,
                                new SecondHalfPaymentDto(), transBeforeSecondHalfPaymentDto);
                            // When no difference is reported, only the log entry is updated. No
                            // delete of the payment row follows.
                            if (!diff)
                            {
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;

                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // As in the refund fee update, the next entry is consumed as the prior
                            // image, and the ref counter moves with it.
                            TransLogDto beforeTransLogDto = tlogDtos[++locTransLogCounter];
                            SecondHalfPaymentDto transBeforeSecondHalfPaymentDto = new SecondHalfPaymentDto();
                            transBeforeSecondHalfPaymentDto.setObject(beforeTransLogDto.getRowImageText());
                            SecondHalfPaymentDto transExecuteSecondHalfPaymentDto = new SecondHalfPaymentDto();

                            bool diff = margeSecondHalfPaymentDto(dbSecondHalfPaymentDto, transAfterSecondHalfPaymentDto,
                                transBeforeSecondHalfPaymentDto, transExecuteSecondHalfPaymentDto);

                            // The merged DTO receives stamps and an office, but it is not passed
                            // to any DAO. When diff is false, only the two log entries below are
                            // updated.
                            transExecuteSecondHalfPaymentDto.setLastUpdTs(DateTime.Now);
                            transExecuteSecondHalfPaymentDto.setLastUpdUserId(irpContext.getUserId());
                            transExecuteSecondHalfPaymentDto.OfficeId = irpContext.OfficeId;

                            if (!diff)
                            {
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    beforeTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                returnInd = 2;
                            }
                        }
                        break;

                    case 'D':
                        // For a 'B' delete image, the parsed row is stamped and the log entry
                        // updated, with no re-insert of the row.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            transAfterSecondHalfPaymentDto.setLastUpdTs(DateTime.Now);
                            transAfterSecondHalfPaymentDto.setLastUpdUserId(irpContext.getUserId());
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Error While SupplementScn Back Out TransLog.backOutSupplementScn():" + e);
                returnInd = 3;
                throw new Exception("Exception in TransLog.backOutSupplementScn():" + e.Message, e);
            }

            logger.debug("Entering TransLog.backOutSupplementScn()");
            return returnInd;
        }

        /// <summary>
        /// Three-way merge for second-half payment rows. Unlike the refund fee merge, it has no
        /// null guard, so all four arguments must be non-null. The result is true when account,
        /// fleet, expiry year or expiry month differs between the stored and after images, and the
        /// names of the differing fields are logged at debug level before returning.
        /// </summary>
        private bool margeSecondHalfPaymentDto(SecondHalfPaymentDto dbSecondHalfPaymentDto,
            SecondHalfPaymentDto transAfterSecondHalfPaymentDto, SecondHalfPaymentDto transBeforeSecondHalfPaymentDto,
            SecondHalfPaymentDto newDto)
        {
            string fields = "";
            bool changedFlag = false;

            // Each differing key appends its getter name to fields. For example, a differing
            // account and month log "[getAccountNbr][getFltExpMm]".
            if (!StringUtil.isEqual(dbSecondHalfPaymentDto.getAccountNbr(), transAfterSecondHalfPaymentDto.getAccountNbr()))
            {
                changedFlag = true;
                fields += "[getAccountNbr]";
            }

            newDto.setAccountNbr(margeData(dbSecondHalfPaymentDto.getAccountNbr(), transAfterSecondHalfPaymentDto.getAccountNbr(),
                transBeforeSecondHalfPaymentDto.getAccountNbr()));
            if (!StringUtil.isEqual(dbSecondHalfPaymentDto.getFltNbr(), transAfterSecondHalfPaymentDto.getFltNbr()))
            {
                changedFlag = true;
                fields += "[getFltNbr]";
            }

            newDto.setFltNbr(margeData(dbSecondHalfPaymentDto.getFltNbr(), transAfterSecondHalfPaymentDto.getFltNbr(),
                transBeforeSecondHalfPaymentDto.getFltNbr()));

            if (!StringUtil.isEqual(dbSecondHalfPaymentDto.getFltExpCcYy(), transAfterSecondHalfPaymentDto.getFltExpCcYy()))
            {
                changedFlag = true;
                fields += "[getFltExpCcYy]";
            }

            newDto.setFltExpCcYy(margeData(dbSecondHalfPaymentDto.getFltExpCcYy(), transAfterSecondHalfPaymentDto.getFltExpCcYy(),
                transBeforeSecondHalfPaymentDto.getFltExpCcYy()));
            if (!StringUtil.isEqual(dbSecondHalfPaymentDto.getFltExpMm(), transAfterSecondHalfPaymentDto.getFltExpMm()))
            {
                changedFlag = true;
                fields += "[getFltExpMm]";
            }

            newDto.setFltExpMm(margeData(dbSecondHalfPaymentDto.getFltExpMm(), transAfterSecondHalfPaymentDto.getFltExpMm(),
                transBeforeSecondHalfPaymentDto.getFltExpMm()));

            // From the supplement number onward, every field is merged without comparison,
            // including amounts, dates and Uid, so none of them can set the flag.
            newDto.setSuppNbr(margeData(dbSecondHalfPaymentDto.getSuppNbr(), transAfterSecondHalfPaymentDto.getSuppNbr(),
                transBeforeSecondHalfPaymentDto.getSuppNbr()));
            newDto.setBillDt(margeData(dbSecondHalfPaymentDto.getBillDt(), transAfterSecondHalfPaymentDto.getBillDt(),
                transBeforeSecondHalfPaymentDto.getBillDt()));
            newDto.setCreateTS(margeData(dbSecondHalfPaymentDto.getCreateTS(), transAfterSecondHalfPaymentDto.getCreateTS(),
                transBeforeSecondHalfPaymentDto.getCreateTS()));
            newDto.setCreateUserId(margeData(dbSecondHalfPaymentDto.getCreateUserId(),
                transAfterSecondHalfPaymentDto.getCreateUserId(), transBeforeSecondHalfPaymentDto.getCreateUserId()));
            newDto.setdelinLetterDt(margeData(dbSecondHalfPaymentDto.getDelinLetterDt(),
                transAfterSecondHalfPaymentDto.getDelinLetterDt(), transBeforeSecondHalfPaymentDto.getDelinLetterDt()));
            newDto.setDuesFeeOverF(margeData(dbSecondHalfPaymentDto.getDuesFeeOverF(),
                transAfterSecondHalfPaymentDto.getDuesFeeOverF(), transBeforeSecondHalfPaymentDto.getDuesFeeOverF()));
            newDto.setFinancialTrans(margeData(dbSecondHalfPaymentDto.getFinancialTrans(),
                transAfterSecondHalfPaymentDto.getFinancialTrans(), transBeforeSecondHalfPaymentDto.getFinancialTrans()));
            newDto.setInvoiceDt(margeData(dbSecondHalfPaymentDto.getInvoiceDt(), transAfterSecondHalfPaymentDto.getInvoiceDt(),
                transBeforeSecondHalfPaymentDto.getInvoiceDt()));
            newDto.setInvoiceNo(margeData(dbSecondHalfPaymentDto.getinvoiceNo(), transAfterSecondHalfPaymentDto.getinvoiceNo(),
                transBeforeSecondHalfPaymentDto.getinvoiceNo()));
            newDto.setLastUpdTs(margeData(dbSecondHalfPaymentDto.getLastUpdTs(), transAfterSecondHalfPaymentDto.getLastUpdTs(),
                transBeforeSecondHalfPaymentDto.getLastUpdTs()));
            newDto.setLastUpdUserId(margeData(dbSecondHalfPaymentDto.getLastUpdUserId(),
                transAfterSecondHalfPaymentDto.getLastUpdUserId(), transBeforeSecondHalfPaymentDto.getLastUpdUserId()));
            newDto.setLatepayPenOverF(margeData(dbSecondHalfPaymentDto.getLatepayPenOverF(),
                transAfterSecondHalfPaymentDto.getLatepayPenOverF(), transBeforeSecondHalfPaymentDto.getLatepayPenOverF()));
            newDto.setPaymentDt(margeData(dbSecondHalfPaymentDto.getPaymentDt(), transAfterSecondHalfPaymentDto.getPaymentDt(),
                transBeforeSecondHalfPaymentDto.getPaymentDt()));
            newDto.setPenaltyOverF(margeData(dbSecondHalfPaymentDto.getPenaltyOverF(),
                transAfterSecondHalfPaymentDto.getPenaltyOverF(), transBeforeSecondHalfPaymentDto.getPenaltyOverF()));
            newDto.setPenaltyPercent(margeData(dbSecondHalfPaymentDto.getPenaltyPercent(),
                transAfterSecondHalfPaymentDto.getPenaltyPercent(), transBeforeSecondHalfPaymentDto.getPenaltyPercent()));
            newDto.setReceiptDt(margeData(dbSecondHalfPaymentDto.getreceipDt(), transAfterSecondHalfPaymentDto.getreceipDt(),
                transBeforeSecondHalfPaymentDto.getreceipDt()));
            newDto.setSecondHalfYrM(margeData(dbSecondHalfPaymentDto.getsecondHalfYrM(),
                transAfterSecondHalfPaymentDto.getsecondHalfYrM(), transBeforeSecondHalfPaymentDto.getsecondHalfYrM()));
            newDto.setSessionNbr(margeData(dbSecondHalfPaymentDto.getSessionNbr(), transAfterSecondHalfPaymentDto.getSessionNbr(),
                transBeforeSecondHalfPaymentDto.getSessionNbr()));
            newDto.setSuppEffDt(margeData(dbSecondHalfPaymentDto.getSuppEffDt(), transAfterSecondHalfPaymentDto.getSuppEffDt(),
                transBeforeSecondHalfPaymentDto.getSuppEffDt()));
            newDto.setSuppStateInd(margeData(dbSecondHalfPaymentDto.getSuppStateInd(),
                transAfterSecondHalfPaymentDto.getSuppStateInd(), transBeforeSecondHalfPaymentDto.getSuppStateInd()));
            newDto.setSuppTypeInd(margeData(dbSecondHalfPaymentDto.getSuppTypeInd(), transAfterSecondHalfPaymentDto.getSuppTypeInd(),
                transBeforeSecondHalfPaymentDto.getSuppTypeInd()));
            newDto.setUid(margeData(dbSecondHalfPaymentDto.getUid(), transAfterSecondHalfPaymentDto.getUid(),
                transBeforeSecondHalfPaymentDto.getUid()));
            // The log shows only the compared key fields that differed. It is empty when the
            // result is false.
            logger.debug("IrpTransLog.margeSecondHalfPaymentDto() Changed field in SecondHalfPaymentDto:" + fields);
            return changedFlag;
        }
    }
}
