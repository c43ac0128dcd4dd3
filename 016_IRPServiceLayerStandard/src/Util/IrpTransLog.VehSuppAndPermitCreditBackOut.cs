/*
 * Backs out logged database changes for vehicle supplement, vehicle permit credit and correction
 * vehicle permit credit rows, using the row images stored in transaction log entries. Each backOut
 * method parses the current log entry's row image into a DTO, reads the matching live row and
 * dispatches on the table action and row image type: an insert is undone by a delete, an update by
 * rewriting a merged row, a delete by re-inserting the before image. Before an insert or update is
 * undone, a marge helper compares key columns of the live row with the logged image, and the
 * change is applied only when none differ. The update case consumes the next entry of the shared
 * tlogDtos list through the ref counter, so the caller's position moves past it. Every applied
 * back-out also marks the consumed log entries through _transLogDao.updateTransLog.
 */
using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.Errorcorrection;
using IRPDataLayer.ErrorCorrection.Dao;


namespace IRPServiceLayer.Standard.Util

{
    public partial class IrpTransLog : TransLog
    {

        #region MargeDto
        /// <summary>
        /// Builds newDto field by field from the database, transAfter and transBefore weight
        /// groups, passing each triple to margeData. It returns true when at least one of
        /// CarrierAcNbr, FltNbr or WgtGroupNbr differs between the database row and the transAfter
        /// image. So true means a key mismatch, not success. The remaining columns go through
        /// margeData without any comparison.
        /// </summary>
        private bool margeWeightGroupDto(WeightGroupDto dbWeightGroupDto, WeightGroupDto transAfterWeightGroupDto, WeightGroupDto transBeforeWeightGroupDto, WeightGroupDto newDto)
        {
            // Starts false and is only ever set to true by a key comparison that finds a
            // difference. For example, database FltNbr 2 against transAfter FltNbr 3 makes it
            // true.
            bool isMargeSuccess = false;
            string failedColumn = "";
            // Key columns are compared before their merged value is set. A mismatch is recorded
            // but does not stop the merge, so newDto is still fully populated.
            if (!StringUtil.isEqual(dbWeightGroupDto.getCarrierAcNbr(), transAfterWeightGroupDto.getCarrierAcNbr()))
            {
                isMargeSuccess = true;
                failedColumn += "[CarrierAcNbr]";

            }
            // Each merged column takes whatever margeData returns for the database, after and
            // before values of that column, in that order.
            newDto.setCarrierAcNbr(margeData(dbWeightGroupDto.getCarrierAcNbr(), transAfterWeightGroupDto.getCarrierAcNbr(), transBeforeWeightGroupDto.getCarrierAcNbr()));
            if (!StringUtil.isEqual(dbWeightGroupDto.getFltNbr(), transAfterWeightGroupDto.getFltNbr()))
            {
                isMargeSuccess = true;
                failedColumn += "[getFltNbr]";

            }
            newDto.setFltNbr(margeData(dbWeightGroupDto.getFltNbr(), transAfterWeightGroupDto.getFltNbr(), transBeforeWeightGroupDto.getFltNbr()));
            if (!StringUtil.isEqual(dbWeightGroupDto.getWgtGroupNbr(), transAfterWeightGroupDto.getWgtGroupNbr()))
            {
                isMargeSuccess = true;
                failedColumn += "[getWgtGroupNbr]";

            }
            newDto.setWgtGroupNbr(margeData(dbWeightGroupDto.getWgtGroupNbr(), transAfterWeightGroupDto.getWgtGroupNbr(), transBeforeWeightGroupDto.getWgtGroupNbr()));
            // From here on only non-key columns are merged, so a difference in these never changes
            // the return value.
            newDto.setFltExpCcYy(margeData(dbWeightGroupDto.getFltExpCcYy(), transAfterWeightGroupDto.getFltExpCcYy(), transBeforeWeightGroupDto.getFltExpCcYy()));
            newDto.setFltExpMm(margeData(dbWeightGroupDto.getFltExpMm(), transAfterWeightGroupDto.getFltExpMm(), transBeforeWeightGroupDto.getFltExpMm()));
            newDto.setMaxGrossWgtQ(margeData(dbWeightGroupDto.getMaxGrossWgtQ(), transAfterWeightGroupDto.getMaxGrossWgtQ(), transBeforeWeightGroupDto.getMaxGrossWgtQ()));
            newDto.setOldMaxGrossWgtQ(margeData(dbWeightGroupDto.getOldMaxGrossWgtQ(), transAfterWeightGroupDto.getOldMaxGrossWgtQ(), transBeforeWeightGroupDto.getOldMaxGrossWgtQ()));
            newDto.MaxGrossWgtKgs = margeData(dbWeightGroupDto.MaxGrossWgtKgs, transAfterWeightGroupDto.MaxGrossWgtKgs, transBeforeWeightGroupDto.MaxGrossWgtKgs);
            newDto.OldMaxGrossWgtKgs = margeData(dbWeightGroupDto.OldMaxGrossWgtKgs, transAfterWeightGroupDto.OldMaxGrossWgtKgs, transBeforeWeightGroupDto.OldMaxGrossWgtKgs);
            newDto.setSupNbr(margeData(dbWeightGroupDto.getSupNbr(), transAfterWeightGroupDto.getSupNbr(), transBeforeWeightGroupDto.getSupNbr()));
            newDto.setWgtGrpTypeInd(margeData(dbWeightGroupDto.getWgtGrpTypeInd(), transAfterWeightGroupDto.getWgtGrpTypeInd(), transBeforeWeightGroupDto.getWgtGrpTypeInd()));
            newDto.setLastUpdTs(margeData(dbWeightGroupDto.getLastUpdTs(), transAfterWeightGroupDto.getLastUpdTs(), transBeforeWeightGroupDto.getLastUpdTs()));
            newDto.setlastUpdUserId(margeData(dbWeightGroupDto.getLastUpdUserId(), transAfterWeightGroupDto.getLastUpdUserId(), transBeforeWeightGroupDto.getLastUpdUserId()));
            newDto.OfficeId = margeData(dbWeightGroupDto.OfficeId, transAfterWeightGroupDto.OfficeId, transBeforeWeightGroupDto.OfficeId);
            newDto.WorkStationId = margeData(dbWeightGroupDto.WorkStationId, transAfterWeightGroupDto.WorkStationId, transBeforeWeightGroupDto.WorkStationId);
            // True here means at least one of the three key columns did not match.
            return isMargeSuccess;
        }


        /// <summary>
        /// Reverses one logged vehicle supplement change and returns 0 when the change was applied
        /// or needed nothing, or 1 when the key check blocked an insert or update back-out. Errors
        /// are logged and rethrown wrapped. For an update, locTransLogCounter is advanced past the
        /// paired log entry. Only 'I' or 'U' with image type 'A' and 'D' with image type 'B' act;
        /// any other combination falls through and returns 0 with no change.
        /// </summary>
        private int backOutVehicleSupplement(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {

            char tableActionInd;
            VehicleSupplementDto vehicleSupplementInsertDto = new VehicleSupplementDto();
            VehicleSupplementDto vehicleSupplementDto = new VehicleSupplementDto();
            int retVal = 0;
            logger.debug("Entering TransLog.backOutVehicleSupplement()");
            try
            {
                // The logged row image is deserialized into a DTO. It serves as the comparison
                // image for 'I' and 'U' and as the row to re-insert for 'D'.
                vehicleSupplementInsertDto.setObject(transLogDto.getRowImageText());
                short fleetNbr = vehicleSupplementInsertDto.getFleetNo();
                short fltExpYr = vehicleSupplementInsertDto.getFltExpCcYy();
                short fltExpMo = vehicleSupplementInsertDto.getFltExpMm();
                short supplementNbr = vehicleSupplementInsertDto.getSupNo();
                int vehicleId = vehicleSupplementInsertDto.getVehId();
                // The live row is looked up with the session's account number plus the key values
                // taken from the logged image. It is fetched before the switch, so it is read for
                // every action type.
                vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(irpContext.getAccountNumber(), fleetNbr, fltExpYr, fltExpMo, supplementNbr, vehicleId);
                // Only the first character of the action and image type strings is used. An empty
                // string throws here and ends up wrapped by the catch below.
                tableActionInd = transLogDto.getTableActionInd()[0];

                // The branch chosen undoes the logged action: 'I' removes the inserted row, 'U'
                // restores values from the paired log entry, 'D' puts the deleted row back.
                switch (tableActionInd)
                {
                    case 'I':

                        // An insert is backed out from its after image ('A'). An 'I' entry with
                        // any other image type does nothing.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isDataMargeSucess = false;
                            VehicleSupplementDto margedVehicleSupplementDto = new VehicleSupplementDto();
                            // A fresh empty DTO is passed as the before image, because an inserted
                            // row has no prior state. Only the boolean result is used in this
                            // branch, while the merged DTO is discarded.
                            bool isMargeSucess = margeVehSuppDto(vehicleSupplementDto, vehicleSupplementInsertDto, new VehicleSupplementDto(), margedVehicleSupplementDto);
                            if (!isMargeSucess)
                            {
                                // The delete runs only when every key column of the live row
                                // matches the logged image. The log entry is then marked so it is
                                // treated as handled.
                                _vehicleSupplementDao.removeVehicleSuppDetail(irpContext.getAccountNumber(), fleetNbr, fltExpYr, fltExpMo, supplementNbr, vehicleId);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                isDataMargeSucess = true;
                            }
                            // For "AFF" service types, the parent supplement is deleted once no
                            // vehicle supplements remain under it. This check runs whether or not
                            // the delete above happened, and it uses the keys of the row read from
                            // the database.
                            if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.getSrvcTypeInd(), "AFF"))
                            {
                                int suppCount = _vehicleSupplementDao.fetchVehicleSuppCount(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
                                // A count of zero means the last vehicle on the supplement was
                                // just removed or none existed, so the supplement row is deleted
                                // as well.
                                if (suppCount == 0)
                                {
                                    _supplementDao.deleteSupplement(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
                                }
                            }
                            // Return code 1 tells the caller the key check blocked this back-out.
                            if (!isDataMargeSucess)
                            {
                                retVal = 1;
                            }
                        }
                        break;
                    case 'U':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isDataMargeSucess = false;
                            // An update is logged as two consecutive entries. The pre-increment
                            // moves the caller's counter (passed by ref) onto the paired entry, so
                            // the caller does not process it again. This happens even if the merge
                            // check later fails, and it throws if the current entry is last in
                            // tlogDtos.
                            TransLogDto transAfterLogDto = tlogDtos[++locTransLogCounter];
                            VehicleSupplementDto transAfterVehSuppDto = new VehicleSupplementDto();
                            transAfterVehSuppDto.setObject(transAfterLogDto.getRowImageText());


                            VehicleSupplementDto margedVehSuppDto = new VehicleSupplementDto();

                            // The live row, the current entry's image and the paired entry's image
                            // are merged. The paired image is passed in the before position, so
                            // margeData receives it as the value to restore.
                            bool isMargeSucess = margeVehSuppDto(vehicleSupplementDto, vehicleSupplementInsertDto, transAfterVehSuppDto, margedVehSuppDto);

                            // Audit columns are overwritten with the current time, user and office
                            // after the merge, so the merged audit values never reach the
                            // database.
                            margedVehSuppDto.setLastUpdTs(DateTime.Now);
                            margedVehSuppDto.setLastUpdUserId(irpContext.getUserId());
                            margedVehSuppDto.OfficeId = irpContext.OfficeId;

                            // Only when no key column differs is the merged row written and both
                            // log entries marked. Otherwise nothing is written and 1 is returned.
                            if (!isMargeSucess)
                            {
                                _vehicleSupplementDao.updateVehSupp(margedVehSuppDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                // The paired entry is marked under the current entry's service
                                // transaction ID, with its own log UID.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transAfterLogDto.getTransLogUid(), irpContext.getUserId());

                                isDataMargeSucess = true;
                            }

                            // Return code 1 tells the caller the key check blocked this back-out.
                            if (!isDataMargeSucess)
                            {
                                retVal = 1;
                            }
                        }
                        break;
                    case 'D':

                        // A delete is undone from its before image ('B') by re-inserting that
                        // image as logged, with fresh audit stamps and no merge or key check.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            vehicleSupplementInsertDto.setLastUpdTs(DateTime.Now);
                            vehicleSupplementInsertDto.setLastUpdUserId(irpContext.getUserId());
                            // If a row with the same key already exists, the insert's outcome
                            // depends on the DAO. Any exception it throws is caught, logged and
                            // rethrown below.
                            _vehicleSupplementDao.insertVehicleSupplement(vehicleSupplementInsertDto);
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // retVal is set to 4 here, but the rethrow means the caller sees the exception
                // rather than a return value.
                logger.fatal("Error While backOutVehicleSupplement Back Out:" + e);
                retVal = 4;

                // The original exception is kept as the inner exception, so the DAO or parsing
                // error stays available to the caller.
                throw new Exception("Exception in TransLog.backOutVehicleSupplement() :" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutVehicleSupplement()");
            // 0 when the back-out was applied or the entry needed nothing, 1 when the key check
            // blocked it.
            return retVal;
        }

        /// <summary>
        /// Reverses one logged vehicle permit credit change with the same flow and return codes as
        /// backOutVehicleSupplement, except that the permit number is part of the key. An insert
        /// back-out never deletes a parent row. Update back-outs consume the next tlogDtos entry
        /// through locTransLogCounter.
        /// </summary>
        private int backOutVehiclePermitCredit(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {

            char tableActionInd;
            VehiclePermitCreditDto vehiclePermitCreditInsertDto = new VehiclePermitCreditDto();
            VehiclePermitCreditDto vehiclePermitCreditDto = new VehiclePermitCreditDto();
            int retVal = 0;
            logger.debug("Entering TransLog.backOutVehiclePermitCredit()");
            try
            {
                vehiclePermitCreditInsertDto.setObject(transLogDto.getRowImageText());
                short fleetNbr = vehiclePermitCreditInsertDto.FleetNo;
                short fltExpYr = vehiclePermitCreditInsertDto.FltExpYr;
                short fltExpMo = vehiclePermitCreditInsertDto.FltExpM;
                short supplementNbr = vehiclePermitCreditInsertDto.SuppNo;
                int vehicleId = vehiclePermitCreditInsertDto.VehID;
                // The permit number is part of the key used both to read the live row and to
                // delete it.
                string permitNbr = vehiclePermitCreditInsertDto.PermitNo;

                // The live row is read before the switch, for every action type. It is the
                // database side of the key comparison done by margeVehiclePermitCreditDto.
                vehiclePermitCreditDto = _vehiclePermitCreditDao.getVehiclePermitCreditDetails(irpContext.getAccountNumber(), fleetNbr, fltExpYr, fltExpMo, supplementNbr, vehicleId, permitNbr);
                tableActionInd = transLogDto.getTableActionInd()[0];

                switch (tableActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isDataMargeSucess = false;
                            VehiclePermitCreditDto margedVehiclePermitCreditDto = new VehiclePermitCreditDto();
                            // A fresh empty DTO is passed as the before image, because an inserted
                            // row has no earlier state. If any of the seven key columns differ,
                            // the delete is skipped and 1 is returned.
                            bool isMargeSucess = margeVehiclePermitCreditDto(vehiclePermitCreditDto, vehiclePermitCreditInsertDto, new VehiclePermitCreditDto(), margedVehiclePermitCreditDto);
                            if (!isMargeSucess)
                            {
                                //delete method For vehiclePermitCredit
                                _vehiclePermitCreditDao.deleteVehiclePermitCredit(irpContext.getAccountNumber(), fleetNbr, fltExpYr, fltExpMo, supplementNbr, vehicleId, permitNbr);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                isDataMargeSucess = true;
                            }
                            if (!isDataMargeSucess)
                            {
                                retVal = 1;
                            }
                        }
                        break;
                    case 'U':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isDataMargeSucess = false;
                            // The paired after-image entry is consumed here. Since
                            // locTransLogCounter is passed by ref, the caller resumes after it,
                            // whether or not the update is applied.
                            TransLogDto transAfterLogDto = tlogDtos[++locTransLogCounter];
                            VehiclePermitCreditDto transAfterVehPermitCreditDto = new VehiclePermitCreditDto();
                            transAfterVehPermitCreditDto.setObject(transAfterLogDto.getRowImageText());



                            VehiclePermitCreditDto margedVehPermitCreditDto = new VehiclePermitCreditDto();

                            // The paired entry's image goes in the before position of the merge,
                            // so margeData receives it as the value to restore.
                            bool isMargeSucess = margeVehiclePermitCreditDto(vehiclePermitCreditDto, vehiclePermitCreditInsertDto, transAfterVehPermitCreditDto, margedVehPermitCreditDto);

                            // Audit fields are stamped after the merge, so they reflect this
                            // back-out rather than any logged image.
                            margedVehPermitCreditDto.lastUpdTs = DateTime.Now;
                            margedVehPermitCreditDto.LastUpdUserId = irpContext.getUserId();
                            margedVehPermitCreditDto.OfficeId = irpContext.OfficeId;

                            if (!isMargeSucess)
                            {
                                // The update and the marking of both log entries happen only when
                                // every key column matched.
                                _vehiclePermitCreditDao.updateVehiclePermitCredit(margedVehPermitCreditDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transAfterLogDto.getTransLogUid(), irpContext.getUserId());

                                isDataMargeSucess = true;
                            }
                            if (!isDataMargeSucess)
                            {
                                retVal = 1;
                            }
                        }
                        break;
                    case 'D':

                        // A deleted permit credit is restored from its before image, stamped with
                        // the current time and user, and inserted without a key check.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            vehiclePermitCreditInsertDto.lastUpdTs = DateTime.Now;
                            vehiclePermitCreditInsertDto.LastUpdUserId = irpContext.getUserId();
                            _vehiclePermitCreditDao.insertVehiclePermitCredit(vehiclePermitCreditInsertDto);
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // The 4 assigned next is never returned, because the exception is rethrown.
                logger.fatal("Error While backOutVehiclePermitCredit Back Out:" + e);
                retVal = 4;

                throw new Exception("Exception in TransLog.backOutVehiclePermitCredit() :" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutVehiclePermitCredit()");
            return retVal;
        }


        /// <summary>
        /// Reverses one logged correction vehicle permit credit change, mirroring
        /// backOutVehiclePermitCredit but against the correction DAO. The correction UID from the
        /// row image is added to every lookup and delete key. It returns 0 or 1 the same way and
        /// advances locTransLogCounter past the paired entry for updates.
        /// </summary>
        private int backOutCorrectionVehiclePermitCredit(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {

            char tableActionInd;
            CorrectionVehiclePermitCreditDto vehiclePermitCreditInsertDto = new CorrectionVehiclePermitCreditDto();
            CorrectionVehiclePermitCreditDto vehiclePermitCreditDto = new CorrectionVehiclePermitCreditDto();
            int retVal = 0;
            logger.debug("Entering TransLog.backOutCorrectionVehiclePermitCredit()");
            try
            {
                vehiclePermitCreditInsertDto.setObject(transLogDto.getRowImageText());
                short fleetNbr = vehiclePermitCreditInsertDto.FleetNo;
                short fltExpYr = vehiclePermitCreditInsertDto.FltExpYr;
                short fltExpMo = vehiclePermitCreditInsertDto.FltExpM;
                short supplementNbr = vehiclePermitCreditInsertDto.SuppNo;
                int vehicleId = vehiclePermitCreditInsertDto.VehID;
                string permitNbr = vehiclePermitCreditInsertDto.PermitNo;
                // The correction UID from the logged image narrows the lookup and the delete to
                // one correction record for that vehicle and permit.
                int cprUID = vehiclePermitCreditInsertDto.getCorUid();
                // The live correction row is fetched before the switch and compared with the
                // logged image by margeCorrectionVehiclePermitCreditDto.
                vehiclePermitCreditDto = _correctionVehiclePermitCreditDao.getCorrctionVehiclePermitCreditDetails(irpContext.getAccountNumber(), fleetNbr, fltExpYr, fltExpMo, supplementNbr, vehicleId, permitNbr, cprUID);
                tableActionInd = transLogDto.getTableActionInd()[0];

                switch (tableActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isDataMargeSucess = false;
                            CorrectionVehiclePermitCreditDto margedVehiclePermitCreditDto = new CorrectionVehiclePermitCreditDto();
                            // A fresh empty DTO serves as the before image, because an insert has
                            // no prior state. Only the boolean result decides whether the delete
                            // happens.
                            bool isMargeSucess = margeCorrectionVehiclePermitCreditDto(vehiclePermitCreditDto, vehiclePermitCreditInsertDto, new CorrectionVehiclePermitCreditDto(), margedVehiclePermitCreditDto);
                            if (!isMargeSucess)
                            {
                                //delete method For vehiclePermitCredit
                                _correctionVehiclePermitCreditDao.deleteCorrctionVehiclePermitCredit(irpContext.getAccountNumber(), fleetNbr, fltExpYr, fltExpMo, supplementNbr, vehicleId, permitNbr, cprUID);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                isDataMargeSucess = true;
                            }
                            if (!isDataMargeSucess)
                            {
                                retVal = 1;
                            }
                        }
                        break;
                    case 'U':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isDataMargeSucess = false;
                            // The pre-increment consumes the paired after-image entry from
                            // tlogDtos for the caller (passed by ref). It throws if the current
                            // entry is the last one.
                            TransLogDto transAfterLogDto = tlogDtos[++locTransLogCounter];
                            CorrectionVehiclePermitCreditDto transAfterVehPermitCreditDto = new CorrectionVehiclePermitCreditDto();
                            transAfterVehPermitCreditDto.setObject(transAfterLogDto.getRowImageText());



                            CorrectionVehiclePermitCreditDto margedVehPermitCreditDto = new CorrectionVehiclePermitCreditDto();

                            // The live row, the current image and the paired image are merged. The
                            // paired image fills the before slot, so margeData receives it as the
                            // value to restore.
                            bool isMargeSucess = margeCorrectionVehiclePermitCreditDto(vehiclePermitCreditDto, vehiclePermitCreditInsertDto, transAfterVehPermitCreditDto, margedVehPermitCreditDto);

                            margedVehPermitCreditDto.lastUpdTs = DateTime.Now;
                            margedVehPermitCreditDto.LastUpdUserId = irpContext.getUserId();
                            margedVehPermitCreditDto.OfficeId = irpContext.OfficeId;

                            if (!isMargeSucess)
                            {
                                // The merged row, stamped with the current time, user and office,
                                // is written only when the key check found no mismatch. Both log
                                // entries are then marked.
                                _correctionVehiclePermitCreditDao.update(margedVehPermitCreditDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transAfterLogDto.getTransLogUid(), irpContext.getUserId());

                                isDataMargeSucess = true;
                            }
                            if (!isDataMargeSucess)
                            {
                                retVal = 1;
                            }
                        }
                        break;
                    case 'D':

                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            vehiclePermitCreditInsertDto.lastUpdTs = DateTime.Now;
                            vehiclePermitCreditInsertDto.LastUpdUserId = irpContext.getUserId();
                            // The before image of a deleted correction row is re-inserted with
                            // fresh audit stamps and no key comparison.
                            _correctionVehiclePermitCreditDao.insert(vehiclePermitCreditInsertDto);
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Error While backOutCorrectionVehiclePermitCredit Back Out:" + e);
                retVal = 4;

                // Wraps the error with the method name and keeps the original as the inner
                // exception.
                throw new Exception("Exception in TransLog.backOutCorrectionVehiclePermitCredit() :" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutCorrectionVehiclePermitCredit()");
            return retVal;
        }





        /// <summary>
        /// Builds newDto from the database, transAfter and transBefore permit credit DTOs by
        /// passing each column's three values to margeData. It returns true when any of AccountNo,
        /// FleetNo, FltExpYr, FltExpM, SuppNo, VehID or PermitNo differs between the database row
        /// and transAfter. Callers apply a back-out only on false, so a true result blocks it.
        /// </summary>
        private bool margeVehiclePermitCreditDto(VehiclePermitCreditDto dbVehiclePermitCreditDto, VehiclePermitCreditDto transAfterVehiclePermitCreditDto, VehiclePermitCreditDto transBeforeVehiclePermitCreditDto, VehiclePermitCreditDto newDto)
        {
            bool isMargeSuccess = false;
            string failedColumn = "";
            // Each key column is compared before its merge. For example, a database VehID of 100
            // against a logged VehID of 101 sets the flag, and the caller returns 1 without
            // writing.
            if (!StringUtil.isEqual(dbVehiclePermitCreditDto.AccountNo, transAfterVehiclePermitCreditDto.AccountNo))
            {
                isMargeSuccess = true;
                failedColumn += "[AccountNo]";

            }
            // A mismatch never stops the merge, so newDto is filled completely even when the flag
            // is set.
            newDto.AccountNo = margeData(dbVehiclePermitCreditDto.AccountNo, transAfterVehiclePermitCreditDto.AccountNo, transBeforeVehiclePermitCreditDto.AccountNo);
            if (!StringUtil.isEqual(dbVehiclePermitCreditDto.FleetNo, transAfterVehiclePermitCreditDto.FleetNo))
            {
                isMargeSuccess = true;
                failedColumn += "[FleetNo]";

            }
            newDto.FleetNo = margeData(dbVehiclePermitCreditDto.FleetNo, transAfterVehiclePermitCreditDto.FleetNo, transBeforeVehiclePermitCreditDto.FleetNo);
            if (!StringUtil.isEqual(dbVehiclePermitCreditDto.FltExpYr, transAfterVehiclePermitCreditDto.FltExpYr))
            {
                isMargeSuccess = true;
                failedColumn += "[FltExpYr]";

            }
            newDto.FltExpYr = margeData(dbVehiclePermitCreditDto.FltExpYr, transAfterVehiclePermitCreditDto.FltExpYr, transBeforeVehiclePermitCreditDto.FltExpYr);
            if (!StringUtil.isEqual(dbVehiclePermitCreditDto.FltExpM, transAfterVehiclePermitCreditDto.FltExpM))
            {
                isMargeSuccess = true;
                failedColumn += "[FltExpM]";

            }
            newDto.FltExpM = margeData(dbVehiclePermitCreditDto.FltExpM, transAfterVehiclePermitCreditDto.FltExpM, transBeforeVehiclePermitCreditDto.FltExpM);
            if (!StringUtil.isEqual(dbVehiclePermitCreditDto.SuppNo, transAfterVehiclePermitCreditDto.SuppNo))
            {
                isMargeSuccess = true;
                failedColumn += "[SuppNo]";

            }
            newDto.SuppNo = margeData(dbVehiclePermitCreditDto.SuppNo, transAfterVehiclePermitCreditDto.SuppNo, transBeforeVehiclePermitCreditDto.SuppNo);
            if (!StringUtil.isEqual(dbVehiclePermitCreditDto.VehID, transAfterVehiclePermitCreditDto.VehID))
            {
                isMargeSuccess = true;
                failedColumn += "[VehID]";

            }
            newDto.VehID = margeData(dbVehiclePermitCreditDto.VehID, transAfterVehiclePermitCreditDto.VehID, transBeforeVehiclePermitCreditDto.VehID);
            if (!StringUtil.isEqual(dbVehiclePermitCreditDto.PermitNo, transAfterVehiclePermitCreditDto.PermitNo))
            {
                isMargeSuccess = true;
                failedColumn += "[PermitNo]";

            }
            newDto.PermitNo = margeData(dbVehiclePermitCreditDto.PermitNo, transAfterVehiclePermitCreditDto.PermitNo, transBeforeVehiclePermitCreditDto.PermitNo);
            // RegID and all later columns are merged without comparison, so differences in
            // amounts, dates or audit fields never block a back-out.
            newDto.RegID = margeData(dbVehiclePermitCreditDto.RegID, transAfterVehiclePermitCreditDto.RegID, transBeforeVehiclePermitCreditDto.RegID);
            newDto.ActualCreditPermitAmount = margeData(dbVehiclePermitCreditDto.ActualCreditPermitAmount, transAfterVehiclePermitCreditDto.ActualCreditPermitAmount, transBeforeVehiclePermitCreditDto.ActualCreditPermitAmount);
            newDto.CreditPermitAmount = margeData(dbVehiclePermitCreditDto.CreditPermitAmount, transAfterVehiclePermitCreditDto.CreditPermitAmount, transBeforeVehiclePermitCreditDto.CreditPermitAmount);
            newDto.PermitIssueDate = margeData(dbVehiclePermitCreditDto.PermitIssueDate, transAfterVehiclePermitCreditDto.PermitIssueDate, transBeforeVehiclePermitCreditDto.PermitIssueDate);
            newDto.WorkStationId = margeData(dbVehiclePermitCreditDto.WorkStationId, transAfterVehiclePermitCreditDto.WorkStationId, transBeforeVehiclePermitCreditDto.WorkStationId);

            newDto.createTs = margeData(dbVehiclePermitCreditDto.createTs, transAfterVehiclePermitCreditDto.createTs, transBeforeVehiclePermitCreditDto.createTs);
            newDto.CreateUserId = margeData(dbVehiclePermitCreditDto.CreateUserId, transAfterVehiclePermitCreditDto.CreateUserId, transBeforeVehiclePermitCreditDto.CreateUserId);
            newDto.lastUpdTs = margeData(dbVehiclePermitCreditDto.lastUpdTs, transAfterVehiclePermitCreditDto.lastUpdTs, transBeforeVehiclePermitCreditDto.lastUpdTs);
            newDto.LastUpdUserId = margeData(dbVehiclePermitCreditDto.LastUpdUserId, transAfterVehiclePermitCreditDto.LastUpdUserId, transBeforeVehiclePermitCreditDto.LastUpdUserId);

            newDto.OfficeId = margeData(dbVehiclePermitCreditDto.OfficeId, transAfterVehiclePermitCreditDto.OfficeId, transBeforeVehiclePermitCreditDto.OfficeId);
            // True means at least one of the seven key columns did not match the logged image.
            return isMargeSuccess;
        }
        #endregion MargeDto
    }
}
