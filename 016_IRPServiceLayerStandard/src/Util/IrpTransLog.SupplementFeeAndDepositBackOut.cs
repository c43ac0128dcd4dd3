/*
 * Undoes logged row changes for three tables: supplement fees, supplement fees in USD, and deposit
 * tracking. Each back-out method parses the logged row image of one entry. For the two fee tables
 * it also reads the current row by that image's key. It then calls the matching merge helper,
 * which compares the current row's key columns against the logged image and builds a merged DTO
 * through margeData. A key mismatch leaves the row untouched and yields 1. An insert is undone by
 * deleting the row, and an update by writing the merged values; an update also consumes the next
 * entry of tlogDtos through the caller's by-ref counter. Each entry that is undone is marked
 * through _transLogDao.updateTransLog, and any exception is logged and rethrown wrapped.
 */
namespace IRPServiceLayer.Standard.Util
{
    using System;
    using Utility.Standard.Util;
    using GenDataLayer.Standard.Dao;
    using GenServiceLayer.Standard.Util;
    using IRPDataLayer.Standard.Dao;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Dto.IRP;

    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// Backs out one supplement fee log entry. Returns 0 when the change was undone or the
        /// entry needs no action, and 1 when the current row no longer matches the logged image on
        /// its key columns and was left alone. For an update, locTransLogCounter is advanced by one
        /// so that it points at the paired entry this method consumed.
        /// </summary>
        private int backOutSuppFeeDto(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableActionInd;
            SuppFeeDto transBeforeObjeto = new SuppFeeDto();

            SuppFeeDto dbObjeto = new SuppFeeDto();

            int returnValue = 0;
            logger.debug("Entering TransLog.backOutSuppFeeDto()");

            try
            {
                // The logged row image is parsed into a SuppFeeDto. Its six key fields select the
                // current row, and later the row to delete. The merge helper receives it in its
                // after-image slot.
                transBeforeObjeto.setObject(transLogDto.getRowImageText());

                // The current database row, looked up by the six-part key from the logged image,
                // is what the merge compares the log against.
                dbObjeto = _suppFeeDao.getSuppFee(
                    transBeforeObjeto.getAccountNbr(),
                    transBeforeObjeto.getFltNbr(),
                    transBeforeObjeto.getFltExpCcyy(),
                    transBeforeObjeto.getFltExpMm(),
                    transBeforeObjeto.getSuppNbr(),
                    transBeforeObjeto.getAdmFeeType());

                // Only the first character of the action indicator counts. An empty or missing
                // indicator throws here and surfaces through the catch block.
                tableActionInd = transLogDto.getTableActionInd()[0];


                // An indicator that matches no case skips every branch, so the method returns 0
                // without reading further entries or changing anything.
                switch (tableActionInd)
                {


                    case 'I':
                        // Only entries whose row-image type starts with 'A' are handled. Any other
                        // image type falls through to break with nothing deleted or marked, and
                        // returns 0.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isRecovered = false;


                            SuppFeeDto mergedDto = new SuppFeeDto();

                            // The logged image fills the after slot and an empty SuppFeeDto fills
                            // the before slot. The result is true when any key column of the
                            // current row differs from the logged image. For example, a current
                            // FltNbr of "2" against a logged "1" gives true, so the row is kept
                            // and 1 is returned.
                            bool dbRecordUpdated = this.margeSuppFeeDto(dbObjeto,
                                transBeforeObjeto,
                                new SuppFeeDto(), mergedDto);

                            if (!dbRecordUpdated)
                            {
                                // Deleting by the key taken from the logged image undoes the
                                // insert. This runs only when every key column still matched.
                                _suppFeeDao.deleteSupplementFee(
                                    transBeforeObjeto.getAccountNbr(),
                                    transBeforeObjeto.getFltNbr(),
                                    transBeforeObjeto.getFltExpCcyy(),
                                    transBeforeObjeto.getFltExpMm(),
                                    transBeforeObjeto.getSuppNbr(),
                                    transBeforeObjeto.getAdmFeeType());
                                // The entry is marked only after the delete returns. If the delete
                                // throws, this line is skipped and the entry stays unmarked for a
                                // later attempt.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                isRecovered = true;
                            }

                            if (!isRecovered)
                            {
                                // A key mismatch leaves both the row and its log entry as they
                                // were, and 1 is returned.
                                returnValue = 1;
                            }
                        }
                        break;

                    case 'U':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isRecovered = false;

                            // Update entries are handled in pairs. The entry after the current one
                            // in tlogDtos supplies the second image, and the pre-increment moves
                            // the caller's counter onto it. The counter advances even when the
                            // keys mismatch and nothing is written. If the current entry is the
                            // last one, indexing throws and the catch block wraps it.
                            var transLogDtoAfter = tlogDtos[++locTransLogCounter];
                            SuppFeeDto transAfterObject = new SuppFeeDto();
                            transAfterObject.setObject(transLogDtoAfter.getRowImageText());

                            SuppFeeDto transAfterManuallyUpdatedObject = new SuppFeeDto();

                            // The current entry fills the after slot and the paired entry fills
                            // the before slot. Each field of the result comes from margeData over
                            // the current row, the current entry and the paired entry. The return
                            // value reflects only the six key columns of the current row against
                            // the current entry.
                            bool isManuallyUpdated = this.margeSuppFeeDto(dbObjeto,
                                transBeforeObjeto,
                                transAfterObject,
                                transAfterManuallyUpdatedObject);

                            // Audit and office values are overwritten after the merge, so the
                            // session user, the session office and the current local time replace
                            // whatever margeData picked for them.
                            transAfterManuallyUpdatedObject.setlastUpdTs(DateTime.Now);
                            transAfterManuallyUpdatedObject.setLastUpdUserid(irpContext.getUserId());
                            transAfterManuallyUpdatedObject.OfficeId = irpContext.OfficeId;

                            if (!isManuallyUpdated)
                            {
                                // The merged row is written first. Both entries of the pair are
                                // marked only after the write succeeds, so a failed write leaves
                                // both unmarked.
                                _suppFeeDao.updateSupplementFee(transAfterManuallyUpdatedObject);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDtoAfter.getTransLogUid(), irpContext.getUserId());
                                isRecovered = true;
                            }

                            if (!isRecovered)
                            {
                                // With a key mismatch nothing is written or marked. The counter
                                // has still moved past the paired entry.
                                returnValue = 1;
                            }
                        }
                        break;

                    case 'D':
                        throw new Exception("Not implemented");
                }
            }
            catch (Exception ex)
            {
                // Any failure inside the try is logged at fatal level, including DAO errors or a
                // missing paired entry. It is then rethrown as a new Exception with the original
                // as InnerException, so callers get an exception instead of a return code.
                logger.fatal("Error While TransLog.backOutSuppFeeDto() Out:" + ex);
                returnValue = 4;

                throw new Exception("Exception in TransLog.backOutSuppFeeDto() :" + ex.Message, ex);
            }

            logger.debug("Exiting TransLog.backOutSuppFeeDto()");

            return returnValue;
        }

        /// <summary>
        /// Three-way merge for SuppFeeDto. The second parameter is the after image and the third
        /// the before image; callers must pass them in that order. The result is true when any of
        /// the six key fields of the database row differs from the after image by
        /// StringUtil.isEqual. Every field of newDto is filled from margeData(db, after, before),
        /// whether or not a mismatch was found, so newDto is fully populated either way.
        /// </summary>
        private bool margeSuppFeeDto(SuppFeeDto dbSuppFeeDto,
            SuppFeeDto transAfterSuppFeeDto,
            SuppFeeDto transBeforeSuppFeeDto,
            SuppFeeDto newDto)
        {
            bool bManual = false;
            string sColumns = "";



            // Each key check sets the flag on a difference; later matches never clear it, so one
            // differing key is enough for the result to be true.
            if (!StringUtil.isEqual(dbSuppFeeDto.getAccountNbr(), transAfterSuppFeeDto.getAccountNbr()))
            {
                bManual = true;
                sColumns += "[CarrierAccNbr]";
            }
            // The merged key value is set regardless of the comparison above, so newDto carries
            // merged keys even when the result is true.
            newDto.setAccountNbr(margeData(dbSuppFeeDto.getAccountNbr(), transAfterSuppFeeDto.getAccountNbr(), transBeforeSuppFeeDto.getAccountNbr()));



            if (!StringUtil.isEqual(dbSuppFeeDto.getFltNbr(), transAfterSuppFeeDto.getFltNbr()))
            {
                bManual = true;
                sColumns += "[FltNbr]";
            }
            newDto.setFltNbr(margeData(dbSuppFeeDto.getFltNbr(), transAfterSuppFeeDto.getFltNbr(), transBeforeSuppFeeDto.getFltNbr()));



            if (!StringUtil.isEqual(dbSuppFeeDto.getFltExpCcyy(), transAfterSuppFeeDto.getFltExpCcyy()))
            {
                bManual = true;
                sColumns += "[FltExpCcyy]";
            }
            newDto.setFltExpCcyy(margeData(dbSuppFeeDto.getFltExpCcyy(), transAfterSuppFeeDto.getFltExpCcyy(), transBeforeSuppFeeDto.getFltExpCcyy()));



            if (!StringUtil.isEqual(dbSuppFeeDto.getFltExpMm(), transAfterSuppFeeDto.getFltExpMm()))
            {
                bManual = true;
                sColumns += "[FltExpMm]";
            }
            newDto.setFltExpMm(margeData(dbSuppFeeDto.getFltExpMm(), transAfterSuppFeeDto.getFltExpMm(), transBeforeSuppFeeDto.getFltExpMm()));



            if (!StringUtil.isEqual(dbSuppFeeDto.getSuppNbr(), transAfterSuppFeeDto.getSuppNbr()))
            {
                bManual = true;
                sColumns += "[SuppNbr]";
            }
            newDto.setSuppNbr(margeData(dbSuppFeeDto.getSuppNbr(), transAfterSuppFeeDto.getSuppNbr(), transBeforeSuppFeeDto.getSuppNbr()));



            if (!StringUtil.isEqual(dbSuppFeeDto.getAdmFeeType(), transAfterSuppFeeDto.getAdmFeeType()))
            {
                bManual = true;
                sColumns += "[AdmFeeType]";
            }
            newDto.setAdmFeeType(margeData(dbSuppFeeDto.getAdmFeeType(), transAfterSuppFeeDto.getAdmFeeType(), transBeforeSuppFeeDto.getAdmFeeType()));


            // Fee amounts, the waive flag, audit fields, OfficeId and WorkStationId are merged but
            // never compared, so differences in them never stop a back-out.
            newDto.setAdmFeeM(margeData(dbSuppFeeDto.getAdmFeeM(), transAfterSuppFeeDto.getAdmFeeM(), transBeforeSuppFeeDto.getAdmFeeM()));
            newDto.setlastUpdTs(margeData(dbSuppFeeDto.getLastUpdTs(), transAfterSuppFeeDto.getLastUpdTs(), transBeforeSuppFeeDto.getLastUpdTs()));
            newDto.setLastUpdUserid(margeData(dbSuppFeeDto.getLastUpdUserid(), transAfterSuppFeeDto.getLastUpdUserid(), transBeforeSuppFeeDto.getLastUpdUserid()));
            newDto.setOriFeeM(margeData(dbSuppFeeDto.getOriFeeM(), transAfterSuppFeeDto.getOriFeeM(), transBeforeSuppFeeDto.getOriFeeM()));
            newDto.setWaiveFlag(margeData(dbSuppFeeDto.getWaiveFlag(), transAfterSuppFeeDto.getWaiveFlag(), transBeforeSuppFeeDto.getWaiveFlag()));
            newDto.OfficeId = margeData(dbSuppFeeDto.OfficeId, transAfterSuppFeeDto.OfficeId, transBeforeSuppFeeDto.OfficeId);
            newDto.WorkStationId = margeData(dbSuppFeeDto.WorkStationId, transAfterSuppFeeDto.WorkStationId, transBeforeSuppFeeDto.WorkStationId);

            return bManual;
        }

        /// <summary>
        /// Same flow as backOutSuppFeeDto, for McsIrSupFeeUsdDto rows through _mcsIrSupFeeUsdDao
        /// and property-based accessors. It uses the same return codes and the same by-ref counter
        /// behaviour for paired update entries.
        /// </summary>
        private int backOutSuppFeeUsdDto(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableActionInd;
            McsIrSupFeeUsdDto transBeforeObjeto = new McsIrSupFeeUsdDto();

            McsIrSupFeeUsdDto dbObjeto = new McsIrSupFeeUsdDto();

            int returnValue = 0;
            logger.debug("Entering TransLog.backOutSuppFeeDto()");

            try
            {

                transBeforeObjeto.setObject(transLogDto.getRowImageText());

                // This DAO takes its key in a different order from the supplement fee DAO:
                // AccountNbr, AdmFeeType, FlExpCcyy, FlExpMm, FlNbr, SupNbr. The delete call below
                // uses the same order.
                dbObjeto = _mcsIrSupFeeUsdDao.getMcsIrSupFeeUsdDto(transBeforeObjeto.AccountNbr,
                    transBeforeObjeto.AdmFeeType,
                    transBeforeObjeto.FlExpCcyy,
                    transBeforeObjeto.FlExpMm,
                    transBeforeObjeto.FlNbr,
                    transBeforeObjeto.SupNbr);

                tableActionInd = transLogDto.getTableActionInd()[0];


                switch (tableActionInd)
                {


                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isRecovered = false;


                            McsIrSupFeeUsdDto mergedDto = new McsIrSupFeeUsdDto();

                            // The logged image goes in the after slot and an empty DTO in the
                            // before slot, so only the six key properties of the current row
                            // decide whether the insert is undone.
                            bool dbRecordUpdated = this.margeSuppFeeUsdDto(dbObjeto,
                                transBeforeObjeto,
                                new McsIrSupFeeUsdDto(),
                                mergedDto);

                            if (!dbRecordUpdated)
                            {
                                // The inserted USD fee row is removed by the key from the logged
                                // image, and its log entry is marked only after the delete
                                // returns.
                                _mcsIrSupFeeUsdDao.deleteMcsIrSupFeeUsdDto(
                                    transBeforeObjeto.AccountNbr,
                                    transBeforeObjeto.AdmFeeType,
                                    transBeforeObjeto.FlExpCcyy,
                                    transBeforeObjeto.FlExpMm,
                                    transBeforeObjeto.FlNbr,
                                    transBeforeObjeto.SupNbr);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                isRecovered = true;
                            }

                            if (!isRecovered)
                            {
                                returnValue = 1;
                            }
                        }
                        break;

                    case 'U':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isRecovered = false;


                            // The paired entry that follows in tlogDtos is consumed here, moving
                            // the caller's counter by one. If the current entry is last, indexing
                            // throws into the catch block.
                            var transLogDtoAfter = tlogDtos[++locTransLogCounter];
                            McsIrSupFeeUsdDto transAfterObject = new McsIrSupFeeUsdDto();
                            transAfterObject.setObject(transLogDtoAfter.getRowImageText());

                            McsIrSupFeeUsdDto transAfterManuallyUpdatedObject = new McsIrSupFeeUsdDto();

                            // Argument order matches the supplement fee update path: the current
                            // entry is the after image and the paired entry is the before image.
                            bool isManuallyUpdated = this.margeSuppFeeUsdDto(dbObjeto,
                                transBeforeObjeto,
                                transAfterObject,
                                transAfterManuallyUpdatedObject);

                            // The audit properties and OfficeId are replaced with session values
                            // and the current local time after merging, before the row is written.
                            transAfterManuallyUpdatedObject.LastUpdTs = DateTime.Now;
                            transAfterManuallyUpdatedObject.LastUpdUserid = irpContext.getUserId();
                            transAfterManuallyUpdatedObject.OfficeId = irpContext.OfficeId;

                            if (!isManuallyUpdated)
                            {
                                // The merged USD row is written, then both entries of the pair are
                                // marked; a failure in any of these calls skips the remaining
                                // ones.
                                _mcsIrSupFeeUsdDao.updateMcsIrSupFeeUsdDto(transAfterManuallyUpdatedObject);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDtoAfter.getTransLogUid(), irpContext.getUserId());
                                isRecovered = true;
                            }

                            if (!isRecovered)
                            {
                                returnValue = 1;
                            }
                        }
                        break;

                    case 'D':
                        throw new Exception("Not implemented");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown wrapped with the original as InnerException,
                // the same as in the supplement fee path.
                logger.fatal("Error While TransLog.backOutSuppFeeDto() Out:" + ex);
                returnValue = 4;

                throw new Exception("Exception in TransLog.backOutSuppFeeDto() :" + ex.Message, ex);
            }

            logger.debug("Exiting TransLog.backOutSuppFeeDto()");

            return returnValue;
        }

        /// <summary>
        /// Three-way merge for McsIrSupFeeUsdDto with the same parameter order and the same six key
        /// comparisons as margeSuppFeeDto. WorkStationId is not set on newDto here.
        /// </summary>
        private bool margeSuppFeeUsdDto(McsIrSupFeeUsdDto dbSuppFeeUsdDto,
            McsIrSupFeeUsdDto transAfterSuppFeeUsdDto,
            McsIrSupFeeUsdDto transBeforeSuppFeeUsdDto,
            McsIrSupFeeUsdDto newDto)
        {
            bool bManual = false;
            string sColumns = "";



            // The key properties are compared with StringUtil.isEqual just as in the supplement
            // fee merge. Any single difference makes the method return true.
            if (!StringUtil.isEqual(dbSuppFeeUsdDto.AccountNbr, transAfterSuppFeeUsdDto.AccountNbr))
            {
                bManual = true;
                sColumns += "[CarrierAccNbr]";
            }

            newDto.AccountNbr = margeData(dbSuppFeeUsdDto.AccountNbr, transAfterSuppFeeUsdDto.AccountNbr, transBeforeSuppFeeUsdDto.AccountNbr);

            if (!StringUtil.isEqual(dbSuppFeeUsdDto.FlNbr, transAfterSuppFeeUsdDto.FlNbr))
            {
                bManual = true;
                sColumns += "[FltNbr]";
            }

            newDto.FlNbr = margeData(dbSuppFeeUsdDto.FlNbr, transAfterSuppFeeUsdDto.FlNbr, transBeforeSuppFeeUsdDto.FlNbr);

            if (!StringUtil.isEqual(dbSuppFeeUsdDto.FlExpCcyy, transAfterSuppFeeUsdDto.FlExpCcyy))
            {
                bManual = true;
                sColumns += "[FltExpCcyy]";
            }

            newDto.FlExpCcyy = margeData(dbSuppFeeUsdDto.FlExpCcyy, transAfterSuppFeeUsdDto.FlExpCcyy, transBeforeSuppFeeUsdDto.FlExpCcyy);

            if (!StringUtil.isEqual(dbSuppFeeUsdDto.FlExpMm, transAfterSuppFeeUsdDto.FlExpMm))
            {
                bManual = true;
                sColumns += "[FltExpMm]";
            }

            newDto.FlExpMm = margeData(dbSuppFeeUsdDto.FlExpMm, transAfterSuppFeeUsdDto.FlExpMm, transBeforeSuppFeeUsdDto.FlExpMm);

            if (!StringUtil.isEqual(dbSuppFeeUsdDto.SupNbr, transAfterSuppFeeUsdDto.SupNbr))
            {
                bManual = true;
                sColumns += "[SuppNbr]";
            }

            newDto.SupNbr = margeData(dbSuppFeeUsdDto.SupNbr, transAfterSuppFeeUsdDto.SupNbr, transBeforeSuppFeeUsdDto.SupNbr);

            if (!StringUtil.isEqual(dbSuppFeeUsdDto.AdmFeeType, transAfterSuppFeeUsdDto.AdmFeeType))
            {
                bManual = true;
                sColumns += "[AdmFeeType]";
            }

            newDto.AdmFeeType = margeData(dbSuppFeeUsdDto.AdmFeeType, transAfterSuppFeeUsdDto.AdmFeeType, transBeforeSuppFeeUsdDto.AdmFeeType);

            // Amounts, the waive flag, audit properties and OfficeId are merged through margeData
            // but do not affect the returned flag.
            newDto.AdmFeeM = margeData(dbSuppFeeUsdDto.AdmFeeM, transAfterSuppFeeUsdDto.AdmFeeM, transBeforeSuppFeeUsdDto.AdmFeeM);
            newDto.OriFeeM = margeData(dbSuppFeeUsdDto.OriFeeM, transAfterSuppFeeUsdDto.OriFeeM, transBeforeSuppFeeUsdDto.OriFeeM);
            newDto.WaiveF = margeData(dbSuppFeeUsdDto.WaiveF, transAfterSuppFeeUsdDto.WaiveF, transBeforeSuppFeeUsdDto.WaiveF);
            newDto.LastUpdTs = margeData(dbSuppFeeUsdDto.LastUpdTs, transAfterSuppFeeUsdDto.LastUpdTs, transBeforeSuppFeeUsdDto.LastUpdTs);
            newDto.LastUpdUserid = margeData(dbSuppFeeUsdDto.LastUpdUserid, transAfterSuppFeeUsdDto.LastUpdUserid, transBeforeSuppFeeUsdDto.LastUpdUserid);
            newDto.OfficeId = margeData(dbSuppFeeUsdDto.OfficeId, transAfterSuppFeeUsdDto.OfficeId, transBeforeSuppFeeUsdDto.OfficeId);


            return bManual;
        }


        /// <summary>
        /// Three-way merge for SuppInterestDto with the same parameter order as the fee merges.
        /// Only IntNbr is compared, so the result is true only when the database IntNbr differs
        /// from the after image. Every other field is merged through margeData without affecting
        /// the result.
        /// </summary>
        private bool margeSuppInterestDto(SuppInterestDto dbSuppInterestDto,
            SuppInterestDto transAfterSuppInterestDto,
            SuppInterestDto transBeforeSuppInterestDto,
            SuppInterestDto newDto)
        {
            bool bManual = false;
            string sColumns = "";

            if (!StringUtil.isEqual(dbSuppInterestDto.getIntNbr(), transAfterSuppInterestDto.getIntNbr()))
            {
                bManual = true;
                sColumns += "[IntNbr]";
            }

            // All fields after IntNbr, including the account, supplement keys, receipt dates, fee
            // and interest amounts and the audit fields, are merged but never compared.
            newDto.setIntNbr(margeData(dbSuppInterestDto.getIntNbr(), transAfterSuppInterestDto.getIntNbr(), transBeforeSuppInterestDto.getIntNbr()));
            newDto.setCarrierAcc(margeData(dbSuppInterestDto.getCarrierAcc(), transAfterSuppInterestDto.getCarrierAcc(), transBeforeSuppInterestDto.getCarrierAcc()));
            newDto.setFltNbr(margeData(dbSuppInterestDto.getFltNbr(), transAfterSuppInterestDto.getFltNbr(), transBeforeSuppInterestDto.getFltNbr()));
            newDto.setFltExpCcyy(margeData(dbSuppInterestDto.getFltExpCcyy(), transAfterSuppInterestDto.getFltExpCcyy(), transBeforeSuppInterestDto.getFltExpCcyy()));
            newDto.setFltExpMm(margeData(dbSuppInterestDto.getFltExpMm(), transAfterSuppInterestDto.getFltExpMm(), transBeforeSuppInterestDto.getFltExpMm()));
            newDto.setSuppNbr(margeData(dbSuppInterestDto.getSuppNbr(), transAfterSuppInterestDto.getSuppNbr(), transBeforeSuppInterestDto.getSuppNbr()));
            newDto.setBillReceiptD(margeData(dbSuppInterestDto.getBillReceiptD(), transAfterSuppInterestDto.getBillReceiptD(), transBeforeSuppInterestDto.getBillReceiptD()));
            newDto.setPayReceiptD(margeData(dbSuppInterestDto.getPayReceiptD(), transAfterSuppInterestDto.getPayReceiptD(), transBeforeSuppInterestDto.getPayReceiptD()));
            newDto.setSuppBaseFeeM(margeData(dbSuppInterestDto.getSuppBaseFeeM(), transAfterSuppInterestDto.getSuppBaseFeeM(), transBeforeSuppInterestDto.getSuppBaseFeeM()));
            newDto.setVehBaseFeeM(margeData(dbSuppInterestDto.getVehBaseFeeM(), transAfterSuppInterestDto.getVehBaseFeeM(), transBeforeSuppInterestDto.getVehBaseFeeM()));
            newDto.setInterestAddDays(margeData(dbSuppInterestDto.getInterestAddDays(), transAfterSuppInterestDto.getInterestAddDays(), transBeforeSuppInterestDto.getInterestAddDays()));
            newDto.setInterestM(margeData(dbSuppInterestDto.getInterestM(), transAfterSuppInterestDto.getInterestM(), transBeforeSuppInterestDto.getInterestM()));
            newDto.setFinancialTrans(margeData(dbSuppInterestDto.getFinancialTrans(), transAfterSuppInterestDto.getFinancialTrans(), transBeforeSuppInterestDto.getFinancialTrans()));
            newDto.setLastUpdTs(margeData(dbSuppInterestDto.getLastUpdTs(), transAfterSuppInterestDto.getLastUpdTs(), transBeforeSuppInterestDto.getLastUpdTs()));
            newDto.setLastUpdUserid(margeData(dbSuppInterestDto.getLastUpdUserid(), transAfterSuppInterestDto.getLastUpdUserid(), transBeforeSuppInterestDto.getLastUpdUserid()));

            return bManual;
        }

        /// <summary>
        /// Backs out one deposit tracking log entry. Handled insert entries with an 'A' row-image
        /// type are resolved by marking the log entry when the merge reports no mismatch. No DAO
        /// call in this method reads, deletes or updates the deposit tracking row itself. It
        /// returns 0 when the entry was marked or needs no action, and 1 on a mismatch.
        /// </summary>
        private int backOutDepositTrackDto(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableActionInd;
            DepositTrackDto transBeforeObjeto = new DepositTrackDto();

            DepositTrackDto dbObjeto = new DepositTrackDto();

            int returnValue = 0;
            logger.debug("Entering TransLog.backOutDepositTrackDto()");

            try
            {
                // The parsed image is used only as the after image in the merge below; unlike the
                // fee paths, no lookup by key follows.
                transBeforeObjeto.setObject(transLogDto.getRowImageText());

                tableActionInd = transLogDto.getTableActionInd()[0];


                switch (tableActionInd)
                {


                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isRecovered = false;

                            DepositTrackDto mergedDto = new DepositTrackDto();

                            // The logged image goes in the after slot and an empty DepositTrackDto
                            // in the before slot. Any compared field that differs between dbObjeto
                            // and the logged image makes the result true.
                            bool dbRecordUpdated = this.margeDepositTrackDto(dbObjeto,
                                transBeforeObjeto,
                                new DepositTrackDto(),
                                mergedDto);

                            if (!dbRecordUpdated)
                            {
                                // Only the log entry is marked on success; there is no table write
                                // before it.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                isRecovered = true;
                            }

                            if (!isRecovered)
                            {
                                // On a mismatch the entry stays unmarked and 1 is returned.
                                returnValue = 1;
                            }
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
                // Errors are logged at fatal level and rethrown as a new Exception carrying the
                // original as InnerException.
                logger.fatal("Error While TransLog.backOutDepositTrackDto() Out:" + ex);
                returnValue = 4;

                throw new Exception("Exception in TransLog.backOutDepositTrackDto() :" + ex.Message, ex);
            }

            logger.debug("Exiting TransLog.backOutDepositTrackDto()");

            return returnValue;
        }

        /// <summary>
        /// Three-way merge for DepositTrackDto with the same parameter order as the other merges.
        /// Every field it sets is compared except FinancialTrans, including LastUpdTs and
        /// LastUpdUserId. A difference in audit values therefore also makes the result true, unlike
        /// in the fee merges.
        /// </summary>
        private bool margeDepositTrackDto(DepositTrackDto dbDepositTrackDto,
            DepositTrackDto transAfterDepositTrackDto,
            DepositTrackDto transBeforeDepositTrackDto,
            DepositTrackDto newDto)
        {
            bool bManual = false;
            string sColumns = "";

            // A differing AudTrans between the database row and the after image already makes the
            // result true.
            if (!StringUtil.isEqual(dbDepositTrackDto.getAudTrans(), transAfterDepositTrackDto.getAudTrans()))
            {
                bManual = true;
                sColumns += "[AudTrans]";
            }
            newDto.setAudTrans(margeData(dbDepositTrackDto.getAudTrans(), transAfterDepositTrackDto.getAudTrans(), transBeforeDepositTrackDto.getAudTrans()));




            // FinancialTrans is merged but never compared, so a difference there never makes the
            // result true.
            newDto.setFinancialTrans(margeData(dbDepositTrackDto.getFinancialTrans(), transAfterDepositTrackDto.getFinancialTrans(), transBeforeDepositTrackDto.getFinancialTrans()));



            // The CAD overpayment and deposit amounts are compared through StringUtil.isEqual,
            // like every other checked field.
            if (!StringUtil.isEqual(dbDepositTrackDto.OverPayMCad, transAfterDepositTrackDto.OverPayMCad))
            {
                bManual = true;
                sColumns += "[OverPayM]";
            }
            newDto.OverPayMCad = margeData(dbDepositTrackDto.OverPayMCad, transAfterDepositTrackDto.OverPayMCad, transBeforeDepositTrackDto.OverPayMCad);



            if (!StringUtil.isEqual(dbDepositTrackDto.DepositMCad, transAfterDepositTrackDto.DepositMCad))
            {
                bManual = true;
                sColumns += "[DepositM]";
            }
            newDto.DepositMCad = margeData(dbDepositTrackDto.DepositMCad, transAfterDepositTrackDto.DepositMCad, transBeforeDepositTrackDto.DepositMCad);



            // Each adjustment amount in turn (overpay, deposit, cash, wire transfer, check, credit
            // card) sets the flag when the database and after-image values differ.
            if (!StringUtil.isEqual(dbDepositTrackDto.getAdjOverPayM(), transAfterDepositTrackDto.getAdjOverPayM()))
            {
                bManual = true;
                sColumns += "[AdjOverPayM]";
            }
            newDto.setAdjOverPayM(margeData(dbDepositTrackDto.getAdjOverPayM(), transAfterDepositTrackDto.getAdjOverPayM(), transBeforeDepositTrackDto.getAdjOverPayM()));



            if (!StringUtil.isEqual(dbDepositTrackDto.getAdjDepositM(), transAfterDepositTrackDto.getAdjDepositM()))
            {
                bManual = true;
                sColumns += "[AdjDepositM]";
            }
            newDto.setAdjDepositM(margeData(dbDepositTrackDto.getAdjDepositM(), transAfterDepositTrackDto.getAdjDepositM(), transBeforeDepositTrackDto.getAdjDepositM()));



            if (!StringUtil.isEqual(dbDepositTrackDto.getAdjCashM(), transAfterDepositTrackDto.getAdjCashM()))
            {
                bManual = true;
                sColumns += "[AdjCashM]";
            }
            newDto.setAdjCashM(margeData(dbDepositTrackDto.getAdjCashM(), transAfterDepositTrackDto.getAdjCashM(), transBeforeDepositTrackDto.getAdjCashM()));



            if (!StringUtil.isEqual(dbDepositTrackDto.getAdjWireTfrM(), transAfterDepositTrackDto.getAdjWireTfrM()))
            {
                bManual = true;
                sColumns += "[AdjWireTfrM]";
            }
            newDto.setAdjWireTfrM(margeData(dbDepositTrackDto.getAdjWireTfrM(), transAfterDepositTrackDto.getAdjWireTfrM(), transBeforeDepositTrackDto.getAdjWireTfrM()));



            if (!StringUtil.isEqual(dbDepositTrackDto.getAdjCheckM(), transAfterDepositTrackDto.getAdjCheckM()))
            {
                bManual = true;
                sColumns += "[AdjCheckM]";
            }
            newDto.setAdjCheckM(margeData(dbDepositTrackDto.getAdjCheckM(), transAfterDepositTrackDto.getAdjCheckM(), transBeforeDepositTrackDto.getAdjCheckM()));



            if (!StringUtil.isEqual(dbDepositTrackDto.getAdjCreditCardM(), transAfterDepositTrackDto.getAdjCreditCardM()))
            {
                bManual = true;
                sColumns += "[AdjCreditCardM]";
            }
            newDto.setAdjCreditCardM(margeData(dbDepositTrackDto.getAdjCreditCardM(), transAfterDepositTrackDto.getAdjCreditCardM(), transBeforeDepositTrackDto.getAdjCreditCardM()));



            // ActionInd is compared and merged the same way as the amounts.
            if (!StringUtil.isEqual(dbDepositTrackDto.getActionInd(), transAfterDepositTrackDto.getActionInd()))
            {
                bManual = true;
                sColumns += "[AccountNumber]";
            }
            newDto.setActionInd(margeData(dbDepositTrackDto.getActionInd(), transAfterDepositTrackDto.getActionInd(), transBeforeDepositTrackDto.getActionInd()));

            // The audit timestamp and user are compared here, so any change to them since the
            // logged image was written makes the result true.
            if (!StringUtil.isEqual(dbDepositTrackDto.getLastUpdTs(), transAfterDepositTrackDto.getLastUpdTs()))
            {
                bManual = true;
                sColumns += "[LastUpdTs]";
            }
            newDto.setLastUpdTs(margeData(dbDepositTrackDto.getLastUpdTs(), transAfterDepositTrackDto.getLastUpdTs(), transBeforeDepositTrackDto.getLastUpdTs()));

            if (!StringUtil.isEqual(dbDepositTrackDto.getLastUpdUserId(), transAfterDepositTrackDto.getLastUpdUserId()))
            {
                bManual = true;
                sColumns += "[LastUpdUserId]";
            }
            // The result depends only on the compared fields; newDto is fully filled either way.
            newDto.setLastUpdUserId(margeData(dbDepositTrackDto.getLastUpdUserId(), transAfterDepositTrackDto.getLastUpdUserId(), transBeforeDepositTrackDto.getLastUpdUserId()));
            return bManual;
        }

    }
}
