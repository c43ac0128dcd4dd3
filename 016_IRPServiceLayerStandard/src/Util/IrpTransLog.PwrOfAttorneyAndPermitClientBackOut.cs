/*
 * Backs out logged changes to three tables (correction supplement fees, power of attorney and
 * permit clients) by turning each log entry's stored row image back into a DTO, fetching the
 * matching database row, and then deleting, updating or reinserting that row. Each backOut method
 * switches on the first character of the entry's table action indicator ('I', 'U' or 'D') and then
 * checks its row image type ('A' or 'B'). The marge helpers build a merged DTO field by field from
 * the database, logged and before images, and return a flag that decides whether the write goes
 * ahead. The update paths read the next entry of tlogDtos as the before image and move the
 * caller's counter forward by ref. Each completed back-out updates the affected log entries with
 * updateTransLog.
 */
using System;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Util;
using Utility.Standard.Dto.Errorcorrection;
using IRPDataLayer.ErrorCorrection.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : TransLog
    {

        /// <summary>
        /// Returns 0 when the row was deleted or updated, or when the entry needed no action.
        /// Returns 1 when the database row's key fields no longer match the logged image, in which
        /// case the row is left alone. Any failure comes back as a wrapped exception, not a code.
        /// On the update path locTransLogCounter is moved forward by one.
        /// </summary>
        private int backOutCorrSuppFeeDto(SessionContext irpContext, Utility.Standard.Dto.Enterprise.TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableActionInd;
            CorrectionSupplementFeeDto currSuppFeeDto = new CorrectionSupplementFeeDto();
            CorrectionSupplementFeeDto suppFeeDto = new CorrectionSupplementFeeDto();
            int retVal = 0;
            logger.debug("Entering TransLog.backOutCorrSuppFeeDto()");
            try
            {
                currSuppFeeDto.setObject(transLogDto.getRowImageText());// fee being added

                suppFeeDto = this._correctionSupplementFeeDao.getSuppFee(currSuppFeeDto.getAccountNbr(), currSuppFeeDto.getFltNbr(), currSuppFeeDto.getFltExpCcyy(), currSuppFeeDto.getFltExpMm(), currSuppFeeDto.getSuppNbr(), currSuppFeeDto.getUid(), currSuppFeeDto.getAdmFeeType()); // fetch the fee if alreay existed - just incase who ever is using it simultaneously added the fee
                // Only the first character of the indicator is used. An empty string throws
                // IndexOutOfRangeException here, and the catch below wraps it.
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I':
                        // Only insert entries with image type 'A' are backed out. Any other image
                        // type falls through with retVal 0 and leaves the log entry untouched.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool recordUpdated = false;

                            // The before image stays blank because an insert has no earlier row.
                            // The merged DTO passed as the fourth argument is thrown away, so only
                            // the returned key comparison matters here.
                            CorrectionSupplementFeeDto transBeforeSuppFeeDto = new CorrectionSupplementFeeDto();
                            // The returned flag is true when any of the six key fields differs
                            // between the fetched row and the logged image. A false value
                            // therefore means the row in the database still matches what was
                            // inserted.
                            bool dataIntact = margeCorrectionSuppFeeDto(suppFeeDto, currSuppFeeDto, transBeforeSuppFeeDto, new CorrectionSupplementFeeDto());

                            if (!dataIntact)
                            {
                                // The delete uses the key values from the logged image, not from
                                // the fetched row.
                                this._correctionSupplementFeeDao.delete(currSuppFeeDto.getAccountNbr(), currSuppFeeDto.getFltNbr(), currSuppFeeDto.getFltExpCcyy(), currSuppFeeDto.getFltExpMm(), currSuppFeeDto.getUid(), currSuppFeeDto.getSuppNbr(), currSuppFeeDto.getAdmFeeType());
                                // Updates this log entry, found by service transaction ID and log
                                // UID, with the current user's ID.
                                this._transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                recordUpdated = true;
                            }
                            // Reached only when a key field differed. Returning 1 tells the caller
                            // the inserted row was kept.
                            if (!recordUpdated)
                            {
                                retVal = 1; // possibly an update to supp valid
                            }
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool recordUpdated = false;
                            // The pre-increment reads the entry right after the current one as the
                            // before image. Because the counter is passed by ref, the caller also
                            // skips that entry. For example, a counter of 4 reads tlogDtos[5] and
                            // leaves the caller's counter at 5.
                            TransLogDto transBeforeTransLogDto = tlogDtos[++locTransLogCounter];
                            CorrectionSupplementFeeDto transBeforeSuppFeeDto = new CorrectionSupplementFeeDto();
                            transBeforeSuppFeeDto.setObject(transBeforeTransLogDto.getRowImageText());

                            CorrectionSupplementFeeDto afterSuppFeeDto = new CorrectionSupplementFeeDto();
                            // The merged values are written into afterSuppFeeDto. The flag has the
                            // same meaning as in the insert case: false means the key fields of
                            // the database row and the logged image all match.
                            bool noChangeBetweenBeforeAndDb = margeCorrectionSuppFeeDto(suppFeeDto, currSuppFeeDto, transBeforeSuppFeeDto, afterSuppFeeDto);

                            // These three assignments overwrite whatever the merge produced for
                            // timestamp, office and user, so the written row always carries the
                            // current time and the session's office and user.
                            afterSuppFeeDto.setlastUpdTs(DateTime.Now);
                            afterSuppFeeDto.OfficeId = irpContext.OfficeId;
                            afterSuppFeeDto.setLastUpdUserid(irpContext.getUserId());
                            // On a match the merged row is written back. Both the after entry and
                            // the before entry are updated, so neither is handled again.
                            if (!noChangeBetweenBeforeAndDb)
                            {
                                this._correctionSupplementFeeDao.update(afterSuppFeeDto);
                                this._transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                this._transLogDao.updateTransLog(transLogDto.getServiceTransID(), transBeforeTransLogDto.getTransLogUid(), irpContext.getUserId());
                                recordUpdated = true;
                            }
                            if (!recordUpdated)
                            {
                                retVal = 1; // possibly an update to supp valid
                            }
                        }
                        break;
                    case 'D':
                        // Delete entries are not handled for this table. The throw is caught below
                        // and wrapped again.
                        throw new Exception("Not implemented");

                }
            }

            catch (Exception ex)
            {               
                // Logs the failure and rethrows with the original as the inner exception. Callers
                // therefore get an exception on this path and never a return value.
                logger.fatal("Error While CorrSuppFeeDto Out TransLog.backOutCorrSuppFeeDto():" + ex);
                retVal = 4; // exception message
                throw new Exception("Exception in TransLog.backOutCorrSuppFeeDto() :" + ex.Message, ex);
            }
            logger.debug("Exiting TransLog.backOutCorrSuppFeeDto()");
            return retVal;
        }

        /// <summary>
        /// Checks six key fields (account, fleet number, fleet expiry year and month, supplement
        /// number and admin fee type) between the database DTO and the logged DTO with
        /// StringUtil.isEqual. Every field of the caller-supplied newDto is filled from the
        /// database, logged and before values through margeData, including the six checked fields.
        /// Returns true if any checked field differed. For example, if only SuppNbr differs, the
        /// result is true.
        /// </summary>
        private bool margeCorrectionSuppFeeDto(CorrectionSupplementFeeDto dbSuppFeeDto, CorrectionSupplementFeeDto transAfterSuppFeeDto,
                                   CorrectionSupplementFeeDto transBeforeSuppFeeDto, CorrectionSupplementFeeDto newDto)
        {

            bool dataIntegrityViolation = false;
            // Collects the bracketed names of the mismatched fields within this method; two
            // mismatches give "[FltNbr][SuppNbr]".
            string dbdataIntegrityviolation = "";
            if (!StringUtil.isEqual(dbSuppFeeDto.getAccountNbr(), transAfterSuppFeeDto.getAccountNbr()))
            {
                dataIntegrityViolation = true;
                dbdataIntegrityviolation += "[CarrierAccNbr]";
            }
            newDto.setAccountNbr(margeData(dbSuppFeeDto.getAccountNbr(), transAfterSuppFeeDto.getAccountNbr(), transBeforeSuppFeeDto.getAccountNbr()));

            if (!StringUtil.isEqual(dbSuppFeeDto.getFltNbr(), transAfterSuppFeeDto.getFltNbr()))
            {
                dataIntegrityViolation = true;
                dbdataIntegrityviolation += "[FltNbr]";
            }
            newDto.setFltNbr(margeData(dbSuppFeeDto.getFltNbr(), transAfterSuppFeeDto.getFltNbr(), transBeforeSuppFeeDto.getFltNbr()));

            if (!StringUtil.isEqual(dbSuppFeeDto.getFltExpCcyy(), transAfterSuppFeeDto.getFltExpCcyy()))
            {
                dataIntegrityViolation = true;
                dbdataIntegrityviolation += "[FltExpCcyy]";
            }
            newDto.setFltExpCcyy(margeData(dbSuppFeeDto.getFltExpCcyy(), transAfterSuppFeeDto.getFltExpCcyy(), transBeforeSuppFeeDto.getFltExpCcyy()));

            if (!StringUtil.isEqual(dbSuppFeeDto.getFltExpMm(), transAfterSuppFeeDto.getFltExpMm()))
            {
                dataIntegrityViolation = true;
                dbdataIntegrityviolation += "[FltExpMm]";
            }
            newDto.setFltExpMm(margeData(dbSuppFeeDto.getFltExpMm(), transAfterSuppFeeDto.getFltExpMm(), transBeforeSuppFeeDto.getFltExpMm()));


            if (!StringUtil.isEqual(dbSuppFeeDto.getSuppNbr(), transAfterSuppFeeDto.getSuppNbr()))
            {
                dataIntegrityViolation = true;
                dbdataIntegrityviolation += "[SuppNbr]";
            }
            newDto.setSuppNbr(margeData(dbSuppFeeDto.getSuppNbr(), transAfterSuppFeeDto.getSuppNbr(), transBeforeSuppFeeDto.getSuppNbr()));

            if (!StringUtil.isEqual(dbSuppFeeDto.getAdmFeeType(), transAfterSuppFeeDto.getAdmFeeType()))
            {
                dataIntegrityViolation = true;
                dbdataIntegrityviolation += "[AdmFeeType]";
            }
            newDto.setAdmFeeType(margeData(dbSuppFeeDto.getAdmFeeType(), transAfterSuppFeeDto.getAdmFeeType(), transBeforeSuppFeeDto.getAdmFeeType()));

            // The remaining fields are merged with no comparison, so differences in fee amount,
            // audit, office, workstation or waive values never set the flag.
            newDto.setAdmFeeM(margeData(dbSuppFeeDto.getAdmFeeM(), transAfterSuppFeeDto.getAdmFeeM(), transBeforeSuppFeeDto.getAdmFeeM()));
            newDto.setlastUpdTs(margeData(dbSuppFeeDto.getLastUpdTs(), transAfterSuppFeeDto.getLastUpdTs(), transBeforeSuppFeeDto.getLastUpdTs()));
            newDto.setLastUpdUserid(margeData(dbSuppFeeDto.getLastUpdUserid(), transAfterSuppFeeDto.getLastUpdUserid(), transBeforeSuppFeeDto.getLastUpdUserid()));
            newDto.setUid(margeData(dbSuppFeeDto.getUid(), transAfterSuppFeeDto.getUid(), transBeforeSuppFeeDto.getUid()));

            newDto.OfficeId = margeData(dbSuppFeeDto.OfficeId, transAfterSuppFeeDto.OfficeId, transBeforeSuppFeeDto.OfficeId);
            newDto.WorkStationId = margeData(dbSuppFeeDto.WorkStationId, transAfterSuppFeeDto.WorkStationId, transBeforeSuppFeeDto.WorkStationId);
            newDto.WaiveFlag = margeData(dbSuppFeeDto.WaiveFlag, transAfterSuppFeeDto.WaiveFlag, transBeforeSuppFeeDto.WaiveFlag);
            return dataIntegrityViolation;
        }

        /// <summary>
        /// Backs out power of attorney rows. An 'I' entry with image 'A' deletes the row, and a 'D'
        /// entry with image 'B' reinserts the logged row. A 'U' entry throws. It returns 0 whenever
        /// it returns normally and does not change locTransLogCounter.
        /// </summary>
        private int backOutPwrOfAttorney(SessionContext irpContext, Utility.Standard.Dto.Enterprise.TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableActionInd;
            PwrOfAttorneyDto pwrOfAttorneyDto = new PwrOfAttorneyDto();
            PwrOfAttorneyDto currDto = new PwrOfAttorneyDto();
            int retVal = 0;
            logger.debug("Entering TransLog.backOutPwrOfAttorney()");
            try
            {
                currDto.setObject(transLogDto.getRowImageText());

                // The lookup takes account number, fleet number and fleet expiry year from the
                // session context, cast to int. Only sequence number and client application type
                // come from the logged image, so the session's account and fleet choose which row
                // is fetched.
                pwrOfAttorneyDto = this._pwrOfAttorneyDao.getPwrOfAttorney(irpContext.getAccountNumber(),
                                                                     (int)irpContext.getFleetNumber(),
                                                                     (int)irpContext.getFleetExpCcYy(),
                                                                     (int)currDto.getSeqNo(),
                                                                     currDto.getClientAppType());
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {

                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            PwrOfAttorneyDto transBeforePwrOfAttorneyDto = new PwrOfAttorneyDto();
                            // margePwrOfAttorneyDto returns false for every input, so an insert
                            // entry with image 'A' is always deleted.
                            bool dataIntegrityViolation = margePwrOfAttorneyDto(pwrOfAttorneyDto, currDto, transBeforePwrOfAttorneyDto, new PwrOfAttorneyDto());

                            if (!dataIntegrityViolation)
                            {
                                // Every delete key, including the service timestamp, comes from
                                // the logged image.
                                this._pwrOfAttorneyDao.deletePwrOfAttorney(currDto.getCan(), currDto.getClientAppType(), currDto.getFleetNo(), currDto.getFleetYear(), currDto.getSeqNo(), currDto.getPwrSrvcTs());
                                this._transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }

                        }
                        break;
                    case 'U':
                        throw new Exception("Not implemented.");
                    case 'D':
                        // The 'B' image of the deleted row is inserted again as logged, with a new
                        // timestamp and the session user as last updater.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            currDto.setLastUpdTs(DateTime.Now);
                            currDto.setLastUpdUserId(irpContext.getUserId());
                            this._pwrOfAttorneyDao.insertPwrOfAttorney(currDto);
                            this._transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in TransLog.backOutPwrOfAttorney():" + ex.Message, ex);
                retVal = 3;
                throw new Exception("Exception in TransLog.backOutPwrOfAttorney():" + ex.Message, ex);
            }
            logger.debug("Exiting TransLog.backOutPwrOfAttorney()");
            return retVal;
        }
        /// <summary>
        /// Fills newDto field by field from the database, logged and before values through
        /// margeData. No fields are compared and the flag is never set, so the result is always
        /// false.
        /// </summary>
        private bool margePwrOfAttorneyDto(PwrOfAttorneyDto dbPwrOfAttorneyDto, PwrOfAttorneyDto transAfterPwrOfAttorneyDto,
                                    PwrOfAttorneyDto transBeforePwrOfAttorneyDto, PwrOfAttorneyDto newDto)
        {
            bool dataIntegrityViolation = false;
            newDto.setAttroneyExt(margeData(dbPwrOfAttorneyDto.getAttroneyExt(), transAfterPwrOfAttorneyDto.getAttroneyExt(), transBeforePwrOfAttorneyDto.getAttroneyExt()));
            newDto.setAttroneyName(margeData(dbPwrOfAttorneyDto.getAttroneyName(), transAfterPwrOfAttorneyDto.getAttroneyName(), transBeforePwrOfAttorneyDto.getAttroneyName()));
            newDto.setAttroneyPhone(margeData(dbPwrOfAttorneyDto.getAttroneyPhone(), transAfterPwrOfAttorneyDto.getAttroneyPhone(), transBeforePwrOfAttorneyDto.getAttroneyPhone()));
            newDto.setCan(margeData(dbPwrOfAttorneyDto.getCan(), transAfterPwrOfAttorneyDto.getCan(), transBeforePwrOfAttorneyDto.getCan()));
            newDto.setClientAppType(margeData(dbPwrOfAttorneyDto.getClientAppType(), transAfterPwrOfAttorneyDto.getClientAppType(), transBeforePwrOfAttorneyDto.getClientAppType()));
            newDto.setFleetNo(margeData(dbPwrOfAttorneyDto.getFleetNo(), transAfterPwrOfAttorneyDto.getFleetNo(), transBeforePwrOfAttorneyDto.getFleetNo()));
            newDto.setFleetYear(margeData(dbPwrOfAttorneyDto.getFleetYear(), transAfterPwrOfAttorneyDto.getFleetYear(), transBeforePwrOfAttorneyDto.getFleetYear()));
            newDto.setLastUpdTs(margeData(dbPwrOfAttorneyDto.getLastUpdTs(), transAfterPwrOfAttorneyDto.getLastUpdTs(), transBeforePwrOfAttorneyDto.getLastUpdTs()));
            newDto.setLastUpdUserId(margeData(dbPwrOfAttorneyDto.getLastUpdUserId(), transAfterPwrOfAttorneyDto.getLastUpdUserId(), transBeforePwrOfAttorneyDto.getLastUpdUserId()));
            newDto.setPwrSrvcTs(margeData(dbPwrOfAttorneyDto.getPwrSrvcTs(), transAfterPwrOfAttorneyDto.getPwrSrvcTs(), transBeforePwrOfAttorneyDto.getPwrSrvcTs()));
            newDto.setSeqNo(margeData(dbPwrOfAttorneyDto.getSeqNo(), transAfterPwrOfAttorneyDto.getSeqNo(), transBeforePwrOfAttorneyDto.getSeqNo()));
            newDto.setStatusEffDate(margeData(dbPwrOfAttorneyDto.getStatusEffDate(), transAfterPwrOfAttorneyDto.getStatusEffDate(), transBeforePwrOfAttorneyDto.getStatusEffDate()));
            newDto.setStatusInd(margeData(dbPwrOfAttorneyDto.getStatusInd(), transAfterPwrOfAttorneyDto.getStatusInd(), transBeforePwrOfAttorneyDto.getStatusInd()));

            newDto.AttorneyEmail = margeData(dbPwrOfAttorneyDto.AttorneyEmail, transAfterPwrOfAttorneyDto.AttorneyEmail, transBeforePwrOfAttorneyDto.AttorneyEmail);
            newDto.OfficeId = margeData(dbPwrOfAttorneyDto.OfficeId, transAfterPwrOfAttorneyDto.OfficeId, transBeforePwrOfAttorneyDto.OfficeId);
            newDto.WorkStationId = margeData(dbPwrOfAttorneyDto.WorkStationId, transAfterPwrOfAttorneyDto.WorkStationId, transBeforePwrOfAttorneyDto.WorkStationId);
            return dataIntegrityViolation;
        }

        /// <summary>
        /// Builds a merged payment DTO the same way. Most fields go through margeData, while
        /// currency type, fund type and office ID go through mergeData. The result is always false
        /// because nothing sets the flag.
        /// </summary>
        private bool margeEntPayDto(EntPayDto dbEntPayDto, EntPayDto transAfterEntPayDto,
                                   EntPayDto transBeforeEntPayDto, EntPayDto newDto)
        {
            bool dataIntegrityViolation = false;



            newDto.setCan(margeData(dbEntPayDto.getCan(), transAfterEntPayDto.getCan(), transBeforeEntPayDto.getCan()));
            newDto.setCartAmt(margeData(dbEntPayDto.getCartAmt(), transAfterEntPayDto.getCartAmt(), transBeforeEntPayDto.getCartAmt()));
            newDto.setCartDate(margeData(dbEntPayDto.getCartDate(), transAfterEntPayDto.getCartDate(), transBeforeEntPayDto.getCartDate()));
            newDto.setCartId(margeData(dbEntPayDto.getCartId(), transAfterEntPayDto.getCartId(), transBeforeEntPayDto.getCartId()));

            newDto.setCreateUserId(margeData(dbEntPayDto.getCreateUserId(), transAfterEntPayDto.getCreateUserId(), transBeforeEntPayDto.getCreateUserId()));
            newDto.setCreateUserTs(margeData(dbEntPayDto.getCreateUserTs(), transAfterEntPayDto.getCreateUserTs(), transBeforeEntPayDto.getCreateUserTs()));
            newDto.setInvoiceNbr(margeData(dbEntPayDto.getInvoiceNbr(), transAfterEntPayDto.getInvoiceNbr(), transBeforeEntPayDto.getInvoiceNbr()));

            newDto.setLastUpdTs(margeData(dbEntPayDto.getLastUpdTs(), transAfterEntPayDto.getLastUpdTs(), transBeforeEntPayDto.getLastUpdTs()));
            newDto.setLastUpdUserId(margeData(dbEntPayDto.getLastUpdUserId(), transAfterEntPayDto.getLastUpdUserId(), transBeforeEntPayDto.getLastUpdUserId()));

            newDto.setPaymentData(margeData(dbEntPayDto.getPaymentData(), transAfterEntPayDto.getPaymentData(), transBeforeEntPayDto.getPaymentData()));
            newDto.setStatus(margeData(dbEntPayDto.getStatus(), transAfterEntPayDto.getStatus(), transBeforeEntPayDto.getStatus()));
            newDto.setUid1(margeData(dbEntPayDto.getUid1(), transAfterEntPayDto.getUid1(), transBeforeEntPayDto.getUid1()));
            newDto.setUidDependencies(margeData(dbEntPayDto.getUidDependencies(), transAfterEntPayDto.getUidDependencies(), transBeforeEntPayDto.getUidDependencies()));

            newDto.CURRENCYTYPE = mergeData(dbEntPayDto.CURRENCYTYPE, transAfterEntPayDto.CURRENCYTYPE, transBeforeEntPayDto.CURRENCYTYPE);
            newDto.FUNDTYPE = mergeData(dbEntPayDto.FUNDTYPE, transAfterEntPayDto.FUNDTYPE, transBeforeEntPayDto.FUNDTYPE);

            newDto.OfficeId = mergeData(dbEntPayDto.OfficeId, transAfterEntPayDto.OfficeId, transBeforeEntPayDto.OfficeId);
            return dataIntegrityViolation;
        }

        /// <summary>
        /// Backs out permit client rows. An 'I' entry with image 'A' deletes the row, and a 'U'
        /// entry with image 'A' writes a merged row using the next log entry as the before image. A
        /// 'D' entry throws. It returns 2 when the merge reports a violation on the update path and
        /// 0 otherwise. Failures come back as wrapped exceptions.
        /// </summary>
        private int backOutPermitClient(SessionContext irpContext, Utility.Standard.Dto.Enterprise.TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableActionInd;
            PermitClientDto permitClientDto = new PermitClientDto();
            PermitClientDto currDto = new PermitClientDto();
            int retVal = 0;
            logger.debug("Entering TransLog.backOutPermitClient()");
            try
            {
                currDto.setObject(transLogDto.getRowImageText());

                // The database row is fetched by CAN alone, while the delete below uses both CAN
                // and the account sequence number from the logged image.
                permitClientDto = this._permitClientDao.getPermitClient(currDto.getCan());
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            PermitClientDto transBeforePermitClientDto = new PermitClientDto();
                            // margePermitClientDto returns false for every input, so this delete
                            // always runs for insert entries with image 'A'.
                            bool dataIntegrityViolation = margePermitClientDto(permitClientDto, currDto, transBeforePermitClientDto, new PermitClientDto());

                            if (!dataIntegrityViolation)
                            {
                                this._permitClientDao.deletePermitClnt(currDto.getCan(), currDto.getAcSeqNo());
                                this._transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // As in the supplement fee case, the pre-increment reads the following
                            // entry as the before image and moves the caller's counter past it.
                            TransLogDto transBeforeTransLogDto = tlogDtos[++locTransLogCounter];
                            PermitClientDto transBeforePermitClientDto = new PermitClientDto();
                            transBeforePermitClientDto.setObject(transBeforeTransLogDto.getRowImageText());

                            PermitClientDto afterPermitClientDto = new PermitClientDto();

                            // With margePermitClientDto always returning false, control always
                            // takes the update branch below.
                            bool noChangeBetweenBeforeAndDb = margePermitClientDto(permitClientDto, currDto, transBeforePermitClientDto, afterPermitClientDto);
                            // Audit fields and office are set after the merge, so they always
                            // reflect the current time and session. OfficeId is set only here,
                            // because the merge does not fill it.
                            afterPermitClientDto.setLastUpdTs(DateTime.Now);
                            afterPermitClientDto.setLastUpdUserId(irpContext.getUserId());
                            afterPermitClientDto.OfficeId = irpContext.OfficeId;

                            if (!noChangeBetweenBeforeAndDb)
                            {
                                // Writes the merged row, then updates both the after and before
                                // log entries with the current user.
                                this._permitClientDao.updatePermitClnt(afterPermitClientDto);
                                this._transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                this._transLogDao.updateTransLog(transLogDto.getServiceTransID(), transBeforeTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                retVal = 2; // Possible an update to the permit client            
                            }
                        }
                        break;
                    case 'D':
                        // Delete entries are not handled for permit clients. The throw is caught
                        // and wrapped again.
                        throw new Exception("Not implemented.");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in TransLog.backOutPermitClient():" + ex.Message, ex);
                retVal = 3;
                throw new Exception("Exception in TransLog.backOutPermitClient():" + ex.Message, ex);
            }
            logger.debug("Exiting TransLog.backOutPermitClient()");
            return retVal;
        }
        /// <summary>
        /// Fills newDto from the database, logged and before values through mergeData for every
        /// field it covers, which does not include OfficeId. It never compares values, so it always
        /// returns false.
        /// </summary>
        private bool margePermitClientDto(PermitClientDto dbDto, PermitClientDto transAfterDto,
                                   PermitClientDto transBeforeDto, PermitClientDto newDto)
        {
            bool dataIntegrityViolation = false;
            newDto.setAcSeqNo(mergeData(dbDto.getAcSeqNo(), transAfterDto.getAcSeqNo(), transBeforeDto.getAcSeqNo()));
            newDto.setAcStatEffDt(mergeData(dbDto.getAcStatEffDt(), transAfterDto.getAcStatEffDt(), transBeforeDto.getAcStatEffDt()));
            newDto.setAcStatusInd(mergeData(dbDto.getAcStatusInd(), transAfterDto.getAcStatusInd(), transBeforeDto.getAcStatusInd()));
            newDto.setAcType(mergeData(dbDto.getAcType(), transAfterDto.getAcType(), transBeforeDto.getAcType()));
            newDto.setCan(mergeData(dbDto.getCan(), transAfterDto.getCan(), transBeforeDto.getCan()));
            newDto.setComment(mergeData(dbDto.getComment(), transAfterDto.getComment(), transBeforeDto.getComment()));
            newDto.setLastUpdTs(mergeData(dbDto.getLastUpdTs(), transAfterDto.getLastUpdTs(), transBeforeDto.getLastUpdTs()));
            newDto.setLastUpdUserId(mergeData(dbDto.getLastUpdUserId(), transAfterDto.getLastUpdUserId(), transBeforeDto.getLastUpdUserId()));

            newDto.WorkStationId = mergeData(dbDto.WorkStationId, transAfterDto.WorkStationId, transBeforeDto.WorkStationId);
            return dataIntegrityViolation;
        }

    }
}
