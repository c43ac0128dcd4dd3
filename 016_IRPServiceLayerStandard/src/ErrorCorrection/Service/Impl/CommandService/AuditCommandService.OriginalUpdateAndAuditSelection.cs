/*
 * Holds two groups of AuditCommandService helpers: private steps that write, delete or build
 * vehicle supplement correction data, and the audit selection batch job with its output file. The
 * write and delete steps send each call to the correction or the original vehicle supplement DAO
 * by comparing the session's IRP function and operation level, and updateIntoOri may then insert
 * or update correction vehicle and registrant rows for the correction id. auditSelection runs
 * inside one TransactionScope: it inserts a summary header, fetches each requested fleet with its
 * vehicle count, inserts one detail row per fleet, and passes the header and details to
 * generateAuditSelectionFile. That method writes a fixed-width text file and copies it to two more
 * folders. Batch progress is logged through the batch process utility service from start to
 * finish, including in the finally block. A failure rolls the transaction back and sends an email
 * instead of rethrowing.
 */
#region

using System;
using System.Collections.Generic;
using System.Transactions;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

#endregion

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    public partial class AuditCommandService : IAuditCommandService
    {
        /// <summary>
        /// Writes one converted supplement row, then makes sure the vehicle and registrant it
        /// refers to have correction rows under corUid. The DAO is picked by IRP function and
        /// operation level. Any exception is logged and rethrown wrapped, with the cause kept as
        /// the inner exception.
        /// </summary>
        private void updateIntoOri(SessionContext irpSessionContext, int corUid, VehicleSupplementDto tempvehicleSupplementDto)
        {
            try
            {
                // The converted row is built once and reused by whichever branch below fires, so
                // every branch writes the same data to a different table.
                var correctionVehicleSupplement = convertOrgVehicle(tempvehicleSupplementDto, corUid, irpSessionContext);
                // Branches are tried in order and the first match wins. Function "AUD" goes to the
                // correction DAO unless the session is an intrastate fleet. Function "EOD" goes to
                // the correction DAO for Mileage and Fleet levels and to the original DAO for
                // Vehicle and Weight. Anything else falls to the original DAO.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD") && !irpSessionContext.IsIntrastateFleet)
                {
                    _correctionVehicleSupplementDao.update(correctionVehicleSupplement);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(),ErrorCorrectionModule.Mileage))
                {
                    _correctionVehicleSupplementDao.update(correctionVehicleSupplement);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD") && irpSessionContext.IsIntrastateFleet)

                {
                    // An intrastate fleet under "AUD" reaches this branch only because the first
                    // branch excludes it.
                    _correctionOriginalVehicleSupplementDao.update(correctionVehicleSupplement);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), ErrorCorrectionModule.Fleet))
                {
                    _correctionVehicleSupplementDao.update(correctionVehicleSupplement);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), ErrorCorrectionModule.Vehicle))
                {
                    _correctionOriginalVehicleSupplementDao.update(correctionVehicleSupplement);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), ErrorCorrectionModule.Weight))
                {
                    _correctionOriginalVehicleSupplementDao.update(correctionVehicleSupplement);
                }
                else
                {
                    // The fallback covers any other function code, and also "EOD" with a level not
                    // listed above.
                    _correctionOriginalVehicleSupplementDao.update(correctionVehicleSupplement);
                }
                VehicleDto vehicleDto = null;
                RegistrantDto registrantDto = null;
                // The vehicle is looked up by the supplement's vehicle id and sequence number. If
                // nothing comes back, the getVehId call on the next line throws, and the catch
                // block wraps that exception.
                vehicleDto = _vehicleDao.fetchVehicleDetails(tempvehicleSupplementDto.getVehId(), tempvehicleSupplementDto.getSeqNo());
                // A correction vehicle row that already exists for this correction id is left
                // untouched, so repeat calls for the same vehicle do not overwrite it.
                var correctionvehicledto = _correctionVehicleDao.get(corUid, vehicleDto.getVehId(), vehicleDto.getSeqNo());
                if (correctionvehicledto == null)
                {                    CorrectionVehicleDto correctionVehicleDto = null;
                    // The second lookup in each branch below uses the keys carried by the
                    // converted object. If one exists the row is updated, otherwise it is
                    // inserted.
                    var objCorVeh1 = convertCorVeh(vehicleDto, corUid, irpSessionContext);
                    // Only "AUD", "EOD" with Mileage and "EOD" with Fleet write a correction
                    // vehicle. For the Vehicle and Weight levels and any other function, nothing
                    // happens here even when the row is missing.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD"))
                    {
                        correctionVehicleDto = _correctionVehicleDao.get(objCorVeh1.getCorUid(), objCorVeh1.getVehId(), objCorVeh1.getSeqNo());
                        if (correctionVehicleDto == null)
                        {
                            _correctionVehicleDao.insert(objCorVeh1);
                        }
                        else
                        {
                            _correctionVehicleDao.update(objCorVeh1);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), ErrorCorrectionModule.Mileage))
                    {
                        correctionVehicleDto = _correctionVehicleDao.get(objCorVeh1.getCorUid(), objCorVeh1.getVehId(), objCorVeh1.getSeqNo());
                        if (correctionVehicleDto == null)
                        {
                            _correctionVehicleDao.insert(objCorVeh1);
                        }
                        else
                        {
                            _correctionVehicleDao.update(objCorVeh1);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), ErrorCorrectionModule.Fleet))
                    {
                        correctionVehicleDto = _correctionVehicleDao.get(objCorVeh1.getCorUid(), objCorVeh1.getVehId(), objCorVeh1.getSeqNo());
                        if (correctionVehicleDto == null)
                        {
                            _correctionVehicleDao.insert(objCorVeh1);
                        }
                        else
                        {
                            _correctionVehicleDao.update(objCorVeh1);
                        }
                    }
                }
                // The registrant step follows the same pattern as the vehicle step: it fetches by
                // the supplement's registrant id, skips when a correction row exists, and for the
                // same three function and level cases inserts or updates through the McsIrCorReg
                // DAO methods.
                registrantDto = _registrantDao.fetchRegistrantDetails(tempvehicleSupplementDto.getRegId());
                var correctionregistrantDto = _correctionRegistrantDao.get(corUid, registrantDto.getRegId());
                if (correctionregistrantDto == null)
                {                    CorrectionRegistrantDto correctionRegistrantDto = null;
                    var objCorReg = convertCorReg(registrantDto, corUid, irpSessionContext);
                    // Unlike the supplement write above, "AUD" here ignores IsIntrastateFleet.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD"))
                    {
                        correctionRegistrantDto = _correctionRegistrantDao.get(objCorReg.getCorUid(), objCorReg.getRegId());
                        if (correctionRegistrantDto == null)
                        {
                            _correctionRegistrantDao.insertMcsIrCorRegDto(objCorReg);
                        }
                        else
                        {
                            _correctionRegistrantDao.updateMcsIrCorRegDto(objCorReg);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), ErrorCorrectionModule.Mileage))
                    {
                        correctionRegistrantDto = _correctionRegistrantDao.get(objCorReg.getCorUid(), objCorReg.getRegId());
                        if (correctionRegistrantDto == null)
                        {
                            _correctionRegistrantDao.insertMcsIrCorRegDto(objCorReg);
                        }
                        else
                        {
                            _correctionRegistrantDao.updateMcsIrCorRegDto(objCorReg);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), ErrorCorrectionModule.Fleet))
                    {
                        correctionRegistrantDto = _correctionRegistrantDao.get(objCorReg.getCorUid(), objCorReg.getRegId());
                        if (correctionRegistrantDto == null)
                        {
                            _correctionRegistrantDao.insertMcsIrCorRegDto(objCorReg);
                        }
                        else
                        {
                                _correctionRegistrantDao.updateMcsIrCorRegDto(objCorReg);
                        }
                    }
                };
            }
            catch (Exception e)
            {
                // The supplement object is concatenated into the log text, so the message shows
                // whatever its ToString produces.
                Applogger.fatal("Exception while fetching AuditQueryService.updateIntoOri() - data=[tempvehicleSupplementDto=" + tempvehicleSupplementDto + "]", e);
                throw new Exception("Exception in AuditQueryService.updateIntoOri() -" + e.Message, e);
            }
        }

        /// <summary>
        /// Deletes the supplement rows that lie between the supplement and correction supplement
        /// numbers held in correctionDto. The table is picked by function and level.
        /// </summary>
        private void deleteBetweenSupplementFromOri(SessionContext irpSessionContext, CorrectionDto correctionDto, int corUid)
        {
            try
            {
                var accountNbr = correctionDto.getAccountNbr();
                var fltNbr = correctionDto.getFltNbr();
                var fleetExpMm = correctionDto.getFltExpMm();
                var fleetExpYy = correctionDto.getFltExpCcYy();
                var suppNbr = correctionDto.getSuppNbr();
                var corSuppNbr = correctionDto.getCorSuppNbr();
                // Both the corUid parameter and the id stored on correctionDto are passed to the
                // DAO as separate arguments, so the two can differ.
                var correctionUid = correctionDto.getCorUid();
                // Here "AUD" always uses the correction DAO, whatever IsIntrastateFleet says. This
                // differs from updateIntoOri, where an intrastate "AUD" session writes to the
                // original table.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD"))
                {
                    // The expiry year is passed before the month in every call in this method.
                    _correctionVehicleSupplementDao.deleteBetweenSupplement(accountNbr, fltNbr, fleetExpYy, fleetExpMm,
                        suppNbr, corUid, corSuppNbr, correctionUid);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(),ErrorCorrectionModule.Mileage))
                {
                    _correctionVehicleSupplementDao.deleteBetweenSupplement(accountNbr, fltNbr, fleetExpYy, fleetExpMm,
                        suppNbr, corUid, corSuppNbr, correctionUid);
                }

                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), ErrorCorrectionModule.Fleet))
                {
                    _correctionVehicleSupplementDao.deleteBetweenSupplement(accountNbr, fltNbr, fleetExpYy, fleetExpMm,
                        suppNbr, corUid, corSuppNbr, correctionUid);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), ErrorCorrectionModule.Vehicle))
                {
                    // Only the "EOD" Vehicle level calls the ForUndo variant. The Weight level and
                    // the fallback call the plain deleteBetweenSupplement on the original DAO.
                    _correctionOriginalVehicleSupplementDao.deleteBetweenSupplementForUndo(accountNbr, fltNbr, fleetExpYy, fleetExpMm,
                        suppNbr, corUid, corSuppNbr, correctionUid);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), ErrorCorrectionModule.Weight))
                {
                    _correctionOriginalVehicleSupplementDao.deleteBetweenSupplement(accountNbr, fltNbr, fleetExpYy, fleetExpMm,
                        suppNbr, corUid, corSuppNbr, correctionUid);
                }
                else
                {
                    _correctionOriginalVehicleSupplementDao.deleteBetweenSupplement(accountNbr, fltNbr, fleetExpYy, fleetExpMm,
                        suppNbr, corUid, corSuppNbr, correctionUid);
                }
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception while fetching AuditQueryService.deleteBetweenSupplementFromOri() - ", exception);
                throw new Exception("Exception in AuditQueryService.deleteBetweenSupplementFromOri() -" + exception.Message, exception);
            }
        }

        /// <summary>
        /// Deletes one vehicle's supplement row, located by the supplement's account, fleet,
        /// expiry, supplement number and vehicle id. It then deletes that vehicle's original fee
        /// rows for the same keys.
        /// </summary>
        private void deleteFromOri(SessionContext irpSessionContext, int corUid, VehicleSupplementDto tempvehicleSupplementDto)
        {
            try
            {
                var accountNbr = tempvehicleSupplementDto.getAccountNo();
                var fltNbr = tempvehicleSupplementDto.getFleetNo();
                var fleetExpMm = tempvehicleSupplementDto.getFltExpMm();
                var fleetExpYy = tempvehicleSupplementDto.getFltExpCcYy();
                var suppNbr = tempvehicleSupplementDto.getSupNo();
                var vehId = tempvehicleSupplementDto.getVehId();
                // Routing matches deleteBetweenSupplementFromOri: "AUD" and "EOD" Mileage or Fleet
                // go to the correction DAO, and everything else goes to the original DAO.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD"))
                {
                    _correctionVehicleSupplementDao.delete(accountNbr, fltNbr, fleetExpYy, fleetExpMm, suppNbr, corUid, vehId);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), ErrorCorrectionModule.Mileage))
                {
                    _correctionVehicleSupplementDao.delete(accountNbr, fltNbr, fleetExpYy, fleetExpMm, suppNbr, corUid, vehId);

                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), ErrorCorrectionModule.Fleet))
                {
                    _correctionVehicleSupplementDao.delete(accountNbr, fltNbr, fleetExpYy, fleetExpMm, suppNbr, corUid, vehId);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), ErrorCorrectionModule.Vehicle))
                {
                    _correctionOriginalVehicleSupplementDao.delete(accountNbr, fltNbr, fleetExpYy, fleetExpMm,
                        suppNbr, corUid, vehId);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), ErrorCorrectionModule.Weight))
                {
                    _correctionOriginalVehicleSupplementDao.delete(accountNbr, fltNbr, fleetExpYy, fleetExpMm,
                        suppNbr, corUid, vehId);
                }
                else
                {
                    _correctionOriginalVehicleSupplementDao.delete(accountNbr, fltNbr, fleetExpYy, fleetExpMm, suppNbr,
                        corUid, vehId);
                }
                // The fee delete runs after whichever supplement delete was chosen, for every
                // branch. It takes corUid before suppNbr, an order that differs from the
                // supplement delete calls above.
                _correctionOriginalVehicleFeeDao.delete(accountNbr, fltNbr, fleetExpYy, fleetExpMm, corUid, suppNbr,
                    vehId);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception while fetching AuditQueryService.deleteFromOri() - ", exception);
                throw new Exception("Exception in AuditQueryService.deleteFromOri() -" + exception.Message, exception);
            }
        }

        /// <summary>
        /// Builds a new supplement from the session's account, fleet, expiry, supplement and
        /// session numbers. It stamps the current user and time and fills empty or zero defaults.
        /// Nothing is saved here.
        /// </summary>
        private SupplementDto convertToSupDto(SessionContext irpSessionContext)
        {
            var supplementDto = new SupplementDto();
            supplementDto.setAccountNbr(irpSessionContext.getAccountNumber());
            supplementDto.setFltNbr(irpSessionContext.getFleetNumber());
            supplementDto.setFltExpCcYy(irpSessionContext.getFleetExpCcYy());
            supplementDto.setFltExpMm(irpSessionContext.getFleetExpMm());
            supplementDto.setSuppNbr(irpSessionContext.getSupplementNbr());
            supplementDto.setSessionNbr(irpSessionContext.getSessionNbr());
            // The state indicator is fixed to "O", and the type indicator reuses the session's IRP
            // function code.
            supplementDto.setSuppStateInd("O");
            supplementDto.setSuppTypeInd(irpSessionContext.getIrpFunction());
            // The effective date is today at midnight. The create and update stamps below read
            // DateTime.Now separately, so they can differ by a few ticks.
            supplementDto.setSuppEffDate(DateTime.Now.Date);
            supplementDto.setRadio("");
            supplementDto.setCreateTS(DateTime.Now);
            supplementDto.setCreateUserId(irpSessionContext.getUserId());
            supplementDto.setLastUpdTs(DateTime.Now);
            supplementDto.setLastUpdUserId(irpSessionContext.getUserId());
            supplementDto.setManualAdjAmt(decimal.Zero);
            supplementDto.setManualAdjReason("");
            supplementDto.setFeesOverrideReason("");
            supplementDto.setShipChk("");
            supplementDto.setInvoiceNbrInd(0);
            // The supplement's UId comes from the session's correction id, not from any supplement
            // key.
            supplementDto.setUId(irpSessionContext.getCorUid());
            supplementDto.TempAuthF = "N";
            return supplementDto;
        }
        /// <summary>
        /// Runs the audit selection batch for the given fleets. It returns a BatchResponse and does
        /// not throw: failures are caught, logged to the batch tables and emailed, and SuccessFlag
        /// is set to false.
        /// </summary>
        public BatchResponse auditSelection(SessionContext context, List<FleetDto> fleetDtos)
        {
            AppErrors appErrors = new AppErrors();
            BatchResponse batchResponse = new BatchResponse();
            // SuccessFlag starts false and becomes true only when the transaction body reaches its
            // end. The finally block passes it to batchProcessEndTask.
            batchResponse.SuccessFlag = false;
            batchResponse.AddPara("RunDate", StringUtil.DateTimeToString(DateTime.Now));
            batchResponse.Info.AppendLine("Entered in AuditCommandService.auditSelection()");
            BatchLogger batchLogger = new BatchLogger("AuditSelection");
            batchLogger.CommonProcess("Entering AuditCommandService.auditSelection().");
            // The batch process record is created before the transaction scope opens. The catch
            // and finally blocks use this record to log details even when the scope rolls back.
            OnlineBatchProcessDto batchProcessDto = batchProcessStartTask(context, Utility.Standard.Util.Constants.AuditBatchProcessCode.Audit_Selection, "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcessDto, "Entering auditSelection()");
            int successCount = 0;
            int count = 0;
            Applogger.debug("Entering AuditCommandService.auditSelection()");
            // The timeout is UtilSettings.TransactionTimeout read as minutes (the TimeSpan hours,
            // minutes, seconds form). For example, 10 gives a ten-minute scope.
            var transactionOptions = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0)
            };

            TransLog transLog = new TransLog();

            try
            {
                // Every DAO call that enlists in this ambient transaction commits only if
                // scope.Complete is reached. An exception disposes the scope uncompleted, which
                // rolls back the header and detail inserts.
                using (TransactionScope scope = new TransactionScope(
                TransactionScopeOption.Required, transactionOptions))
                {
                    // An empty list inserts nothing and writes no file. It records GEN1333 in the
                    // local AppErrors, and the run still ends with SuccessFlag true and zero
                    // counts.
                    if (fleetDtos.Count > 0)
                    {
                        
                        // The header is filled with the fleet count and inserted before any
                        // detail. Each detail then copies the header's RunNbr as it stands after
                        // that insert.
                        McsIrAuditSummaryHeaderDto McsIrAuditSummaryHeaderDto = new McsIrAuditSummaryHeaderDto();
                        getMcsIrAuditSummaryHeaderDto(fleetDtos.Count, McsIrAuditSummaryHeaderDto, context);
                        _mcsIrAuditHdrDao.insertMcsIrAuditSummaryHeaderDto(McsIrAuditSummaryHeaderDto);
                        List<McsIrAuditSummaryDetailDto> mcsIrAuditSummaryDetailDtos = new List<McsIrAuditSummaryDetailDto>();
                        for (int i = 0; i < fleetDtos.Count; i++)
                        {
                            McsIrAuditSummaryDetailDto mcsIrAuditSummaryDetailDto = new McsIrAuditSummaryDetailDto();
                            FleetDto fleetDto = new FleetDto();
                            // The fleet is re-read from the database by its four keys. The
                            // incoming FleetDto supplies only those keys, and the empty FleetDto
                            // created on the line above is replaced.
                            fleetDto = _fleetDao.fetchFleetDto(fleetDtos[i].AccountNbr, fleetDtos[i].FleetNbr, fleetDtos[i].FltExpYear, fleetDtos[i].FltExpMonth);
                            int noOfVeh = 0;
                            // The vehicle count is taken for the same four keys, and the final
                            // argument is passed as 0.
                            noOfVeh = _iVehicleQueryService.getCountVehicleByAcNbrFlNbrFlExpr(fleetDtos[i].AccountNbr, fleetDtos[i].FleetNbr, fleetDtos[i].FltExpYear, fleetDtos[i].FltExpMonth, 0);
                            getDtoMcsIrAuditSummaryDetailDto(fleetDto, noOfVeh, McsIrAuditSummaryHeaderDto, mcsIrAuditSummaryDetailDto, context);
                            _mcsIrAuditHdrDao.insertMcsIrAuditSummaryDetailDto(mcsIrAuditSummaryDetailDto);
                            // count and successCount rise together once a detail is inserted. An
                            // exception stops the loop, so the two never differ on the success
                            // path.
                            count++;
                            mcsIrAuditSummaryDetailDtos.Add(mcsIrAuditSummaryDetailDto);
                            successCount++;
                        }
                        // The file is written before scope.Complete. An error while writing rolls
                        // back the database rows, but files already written to disk are not
                        // removed.
                        generateAuditSelectionFile(McsIrAuditSummaryHeaderDto, mcsIrAuditSummaryDetailDtos);
                    }
                    else
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1333));
                    }
                    // The response counts are assigned only here, after the loop. On failure they
                    // keep whatever BatchResponse held before, and the finally block logs those
                    // values.
                    batchResponse.SuccessFlag = true;
                    batchResponse.SuccessRecords = successCount;
                    batchResponse.TotalRecords = count;
                    batchLogger.CommonProcess(batchResponse.toString());
                    batchLogger.CommonProcess("End - auditSelection.");
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcessDto, "Successfully Completed.");
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                // The error text is cut to its first 190 characters before it is stored as a batch
                // detail.
                if (e.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcessDto,
                        "Error :" + e.Message.Substring(0, 190));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcessDto,
                        "Error :" + e.Message);
                }

                batchResponse.SuccessFlag = false;
                batchLogger.CommonProcess("Exception in AuditCommandService.auditSelection()");
                batchLogger.CommonProcess("Exception Message:" + e.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                batchResponse.Info.Append("Exception while AuditCommandService.auditSelection()" + e.Message);
                batchResponse.InsertException(e);
                EmailVo emailVo = new EmailVo();
                emailVo.Subject = "Audit Selection failed";
                // A failure email is sent with the "AUS" and "IRP" codes and a subject only. The
                // exception is not rethrown.
                AppErrors appErrors1 = _iCorrespondenceQueryService.sendEmail("AUS", "IRP", null, emailVo, "");
            }
            finally
            {
                // These detail rows are written whether the run succeeded or failed. Failures are
                // computed as total minus successful, so a completed run logs 0.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcessDto, "Total number of records :" + batchResponse.TotalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcessDto, "Succesful Records :" + batchResponse.SuccessRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcessDto, "Exiting auditSelection()");
                batchLogger.CommonProcess("Exiting auditSelection().");
                batchLogger?.DisplayLog();
                // The batch is closed with the final SuccessFlag, so a caught exception ends it as
                // failed.
                batchProcessEndTask(batchResponse.SuccessFlag,
                Utility.Standard.Util.Constants.AuditBatchProcessCode.Audit_Selection, batchProcessDto.BatchId,
                context);
            }
            Applogger.debug("Exiting AuditCommandService.auditSelection()");
            return batchResponse;
        }

        /// <summary>
        /// Copies fleet fields into the detail object passed in and returns that same object.
        /// RunNbr comes from the header, and NoOfVeh from the caller's count.
        /// </summary>
        protected McsIrAuditSummaryDetailDto getDtoMcsIrAuditSummaryDetailDto(FleetDto fleetDto, int noOfVeh, McsIrAuditSummaryHeaderDto dto, McsIrAuditSummaryDetailDto mcsIrAuditSummaryDetailDto, SessionContext context)
        {
            mcsIrAuditSummaryDetailDto.AccountNbr = fleetDto.AccountNbr;
            mcsIrAuditSummaryDetailDto.FlDbaName = fleetDto.DBA;
            mcsIrAuditSummaryDetailDto.FlExpCcyy = fleetDto.FltExpYear;
            mcsIrAuditSummaryDetailDto.FlExpMm = fleetDto.FltExpMonth;
            mcsIrAuditSummaryDetailDto.FlNbr = fleetDto.FleetNbr;
            mcsIrAuditSummaryDetailDto.IftaAcctNbr = fleetDto.IftaAcctNbr;
            mcsIrAuditSummaryDetailDto.RegistrantName = fleetDto.RegistrantName;
            // The requirement year is the current calendar year, cast to short.
            mcsIrAuditSummaryDetailDto.RequirementCcyy = (short)DateTime.Today.Year;
            mcsIrAuditSummaryDetailDto.Tin = fleetDto.TinNbr;
            mcsIrAuditSummaryDetailDto.LastUpdTs = DateTime.Now;
            mcsIrAuditSummaryDetailDto.LastUpdUserid = context.UserId;
            mcsIrAuditSummaryDetailDto.NoOfVeh = noOfVeh;
            mcsIrAuditSummaryDetailDto.OfficeId = context.OfficeId;
            mcsIrAuditSummaryDetailDto.RecordType = "002";
            mcsIrAuditSummaryDetailDto.RunNbr = dto.RunNbr;
            // Uid is set to 0 before insert, and RecordType "002" marks this as a detail row
            // beside the header's "001".
            mcsIrAuditSummaryDetailDto.Uid = 0;
            return mcsIrAuditSummaryDetailDto;
        }
        /// <summary>
        /// Fills the header passed in and returns the same instance. RecordCount is the number of
        /// fleets requested, and RunNbr starts at 0 before the header is inserted.
        /// </summary>
        protected McsIrAuditSummaryHeaderDto getMcsIrAuditSummaryHeaderDto(int count, McsIrAuditSummaryHeaderDto mcsIrAuditSummaryHeaderDto, SessionContext context)
        {
            mcsIrAuditSummaryHeaderDto.RunNbr = 0;
            mcsIrAuditSummaryHeaderDto.RecordCount = count;
            mcsIrAuditSummaryHeaderDto.RecordType = "001";
            mcsIrAuditSummaryHeaderDto.OfficeId = context.OfficeId;
            mcsIrAuditSummaryHeaderDto.LastUpdUserid = context.UserId;
            mcsIrAuditSummaryHeaderDto.LastUpdTs = DateTime.Now;
            mcsIrAuditSummaryHeaderDto.Description = " ";
            return mcsIrAuditSummaryHeaderDto;
        }



        /// <summary>
        /// Writes one header line, one line per detail and a control line to an archive file. It
        /// then copies that file, overwriting any existing copy, into a date-named result folder
        /// and an SFTP folder. Any error is logged and rethrown wrapped.
        /// </summary>
        public void generateAuditSelectionFile(McsIrAuditSummaryHeaderDto mcsIrAuditSummaryHeaderDto, List<McsIrAuditSummaryDetailDto> mcsIrAuditSummaryDetailDtos)
        {
            Applogger.debug("Entering AuditCommandService.generateAuditSelectionFile()");
            try
            {
                string reportFilesOutputPath = ReportFolderPath.IRP.AuditOutputArchive;
                // The result folder gets a subfolder named for today in dd-MM-yyyy form, such as
                // 05-03-2024/. A new folder appears each day.
                String reportFilesOutputPath1 = ReportFolderPath.IRP.AuditSelectionResultFilePath + DateTime.Now.ToString("dd-MM-yyyy") + "/";
                String reportFilesOutputPath1SFTP = ReportFolderPath.IRP.AuditSelectionResultFilePathSFTP;
                
                // All three folders are created when missing, so the write and both copies below
                // can proceed on a first run.
                if (!System.IO.Directory.Exists(reportFilesOutputPath1))
                {
                    System.IO.Directory.CreateDirectory(reportFilesOutputPath1);
                }
                if (!System.IO.Directory.Exists(reportFilesOutputPath1SFTP))
                {
                    System.IO.Directory.CreateDirectory(reportFilesOutputPath1SFTP);
                }
                if (!System.IO.Directory.Exists(reportFilesOutputPath))
                {
                    System.IO.Directory.CreateDirectory(reportFilesOutputPath);
                }

                // The archive name uses a dotted timestamp and the "AuditSelct" argument, while
                // the two copies share a second name built from a compact timestamp. Each name
                // reads the clock separately, so the names can differ by a second.
                string Filename = "AuditSelection_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
                Filename = AppUtil.getReportFileName(Filename, IFTAConstants.CredentialFileSuffix.TEXT, "AuditSelct");

                string strFile = reportFilesOutputPath + Filename;

                string Filename1 = "AuditSelection_AUDITSELCT_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                string strFile1 = reportFilesOutputPath1 + AppUtil.getReportFileName(Filename1,
                        IFTAConstants.CredentialFileSuffix.TEXT, "");
                string strFile1SFTP = reportFilesOutputPath1SFTP + AppUtil.getReportFileName(Filename1,
                        IFTAConstants.CredentialFileSuffix.TEXT, "");
                // The count begins at 0, gains one for the header and one per detail, and leaves
                // out the control line. With 12 fleets it ends at 13 and is written as 000000013.
                int detailRecordCount = 0;
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(strFile))
                {
                    // This is the header line, starting "01". RunNbr is padded to 4 digits and
                    // RecordCount to 6 (12 becomes 000012), followed by a 45-character text field,
                    // the first detail's expiry year and 139 spaces, for 200 characters when each
                    // value fits. Reading element 0 means the list must hold at least one detail,
                    // which auditSelection ensures by calling this only for a non-empty list.
                    file.WriteLine("01" + StringUtil.leftPad(mcsIrAuditSummaryHeaderDto.RunNbr.ToString(), 4, '0') + StringUtil.leftPad(mcsIrAuditSummaryHeaderDto.RecordCount.ToString(), 6, '0') + StringUtil.rightPad("JALROTOR IRP RENEWAL FILE FOR AUDIT ACTIVITY YEAR ", 45, ' ') + StringUtil.rightPad(mcsIrAuditSummaryDetailDtos[0].FlExpCcyy.ToString(), 4, '0') + StringUtil.rightPad("", 139, ' '));
                    detailRecordCount++;
                    // Each detail line starts "02" and holds fields of 4, 4, 5, 4, 2, 3, 4, 9 and
                    // 9 characters, then the names and 54 spaces, making 200 characters when the
                    // values fit. The expiry year is written twice. The registrant and DBA names
                    // are padded to 50 and then cut to exactly 50 characters.
                    for (int i = 0; i < mcsIrAuditSummaryDetailDtos.Count; i++)
                    {
                        // The IFTA number uses characters 2 to 10 (Substring(2, 9)). A value
                        // shorter than 11 characters is written as zeros, like a blank one.
                        file.WriteLine("02" + StringUtil.leftPad(mcsIrAuditSummaryDetailDtos[i].RunNbr.ToString(), 4, '0') +
                                    StringUtil.leftPad(mcsIrAuditSummaryDetailDtos[i].FlExpCcyy.ToString(), 4, '0') + StringUtil.leftPad(mcsIrAuditSummaryDetailDtos[i].AccountNbr.ToString(), 5, '0') +
                                    StringUtil.leftPad(mcsIrAuditSummaryDetailDtos[i].FlExpCcyy.ToString(), 4, '0') +
                                    StringUtil.leftPad(mcsIrAuditSummaryDetailDtos[i].FlExpMm.ToString(), 2, '0') + StringUtil.leftPad(mcsIrAuditSummaryDetailDtos[i].FlNbr.ToString(), 3, '0')
                                    + StringUtil.leftPad(mcsIrAuditSummaryDetailDtos[i].NoOfVeh.ToString(), 4, '0') + StringUtil.leftPad((StringUtil.isNotBlank(mcsIrAuditSummaryDetailDtos[i].IftaAcctNbr) && mcsIrAuditSummaryDetailDtos[i].IftaAcctNbr.Length >= 11 ? mcsIrAuditSummaryDetailDtos[i].IftaAcctNbr.Substring(2, 9) : "000000000"), 9, '0')
                                    + StringUtil.leftPad(mcsIrAuditSummaryDetailDtos[i].Tin.ToString(), 9, '0') + StringUtil.rightPad(mcsIrAuditSummaryDetailDtos[i].RegistrantName, 50, ' ').Substring(0, 50)
                                       + StringUtil.rightPad(mcsIrAuditSummaryDetailDtos[i].FlDbaName, 50, ' ').Substring(0, 50) + StringUtil.rightPad("", 54, ' '));
                        detailRecordCount++;
                    }
                    // The control line holds a 6-character tag, a 30-character field, the RunNbr
                    // written twice padded to 9 digits, and the line count described above.
                    file.WriteLine(StringUtil.rightPad("JOBCTL", 6, ' ') + StringUtil.rightPad("MOFPOOL-CTL.txt", 30, ' ')
                        + StringUtil.leftPad(mcsIrAuditSummaryHeaderDto.RunNbr.ToString(), 9, '0') + StringUtil.leftPad(mcsIrAuditSummaryHeaderDto.RunNbr.ToString(), 9, '0')
                        + StringUtil.leftPad(detailRecordCount.ToString(), 9, '0'));
                    file.Close();
                }
                // Both copies use overwrite set to true, so rerunning within the same second
                // replaces the earlier copies instead of failing.
                System.IO.File.Copy(strFile, strFile1, true);
                System.IO.File.Copy(strFile, strFile1SFTP, true);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in AuditCommandService.generateAuditSelectionFile():" + e.Message, e);
                throw new Exception("Exception in AuditCommandService.generateAuditSelectionFile():" + e.Message, e);
            }
            Applogger.debug("Exiting AuditCommandService.generateAuditSelectionFile()");
        }

        /// <summary>
        /// Forwards to the overload that takes the context first, changing only the argument order.
        /// </summary>
        public OnlineBatchProcessDto batchProcessStartTask(string batchProcessCode, string subBatchProcess, string ProcessMode, SessionContext context)
        {
            return batchProcessStartTask(context, batchProcessCode, subBatchProcess, ProcessMode);
        }
    }
}
