/*
 * Undoes a vehicle-level correction by copying a vehicle's original supplement data back into the
 * working correction tables and the live vehicle tables. Init must supply a SessionContext first,
 * because every write takes its transaction id, supplement number, user, office and workstation
 * from it. processUndo sends queries with a positive vehicle id to vehicleUndoProcessor. That
 * method ensures a working supplement row exists and writes a correction vehicle supplement plus a
 * live vehicle supplement. It then mirrors each vehicle permit credit with its actual amount
 * negated and finally calls subsequenceEffectOnSupplements to copy later supplement rows for the
 * same vehicle. Each insert is paired with a transaction-log entry.
 */
namespace IRPServiceLayer.ErrorCorrection.Service.Impl
{
    using GenServiceLayer.Standard.Util;
    using IRPDataLayer.ErrorCorrection.Dao;
    using IRPDataLayer.Standard.Dao;
    using IRPServiceLayer.Standard.ErrorCorrection.Util;
    using IRPServiceLayer.Standard.Service.IQuery;
    using IRPServiceLayer.Standard.Util;
    using System;
    using System.Collections.Generic;
    using Utility.Standard.Dto.Errorcorrection;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Util;

    public class UndoProcessor : ErrorProcessor
    {
        private static AppLogger Applogger = new AppLogger(typeof(UndoProcessor));
        private readonly IrpTransLog _irpTransLog;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly VehiclePermitCreditDao _vehiclePermitCreditDao;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IVehiclePermitCreditQueryService _iVehiclePermitCreditQueryService;
        /// <summary>
        /// Shared mutable state set by Init and read by every processing method. Calling
        /// processUndo before Init leaves it null.
        /// </summary>
        private SessionContext irpSessionContext = null;
        private readonly CorrectionVehiclePermitCreditDao _correctionVehiclePermitCreditDao = null;
        /// <summary>
        /// Hands the shared DAOs to ErrorProcessor and keeps the vehicle, permit-credit,
        /// query-service and transaction-log dependencies that only the undo path uses.
        /// </summary>
        public UndoProcessor(RegistrantDao registrantDao, VehicleDao vehicleDao, VehicleSupplementDao vehicleSupplementDao, VehiclePermitCreditDao vehiclePermitCreditDao, CorrectionDao correctionDao, CorrectionMileageDao correctionMileageDao, CorrectionOriginalMileageDao correctionOriginalMileageDao, WeightGroupDao weightGroupDao, CorrectionOriginalSupplementDao correctionOriginalSupplementDao, CorrectionOriginalVehicleDao correctionOriginalVehicleDao, CorrectionOriginalVehicleSupplementDao correctionOriginalVehicleSupplementDao, CorrectionOriginalWeightDao correctionOriginalWeightDao, CorrectionOriginalWeightGroupDao correctionOriginalWeightGroupDao, CorrectionRegistrantDao correctionRegistrantDao, CorrectionSupplementDao correctionSupplementDao, CorrectionVehicleDao correctionVehicleDao, CorrectionVehicleSuppFeeDao correctionVehicleSuppFeeDao, CorrectionVehicleSupplementDao correctionVehicleSupplementDao, CorrectionVehiclePermitCreditDao correctionVehiclePermitCreditDao, IrpTransLog irpTransLog, IVehicleQueryService iVehicleQueryService, IVehiclePermitCreditQueryService iVehiclePermitCreditQueryService)
            : base(registrantDao, vehicleDao, correctionDao, correctionMileageDao, correctionOriginalMileageDao, weightGroupDao, correctionOriginalSupplementDao, correctionOriginalVehicleDao, correctionOriginalVehicleSupplementDao, correctionOriginalWeightDao, correctionOriginalWeightGroupDao, correctionRegistrantDao, correctionSupplementDao, correctionVehicleDao, correctionVehicleSuppFeeDao, correctionVehicleSupplementDao)
        {

            _vehiclePermitCreditDao = vehiclePermitCreditDao;
            _iVehicleQueryService = iVehicleQueryService;
            _iVehiclePermitCreditQueryService = iVehiclePermitCreditQueryService;
            _irpTransLog = irpTransLog;
            _vehicleSupplementDao = vehicleSupplementDao;
            _correctionVehiclePermitCreditDao = correctionVehiclePermitCreditDao;
        }

        /// <summary>
        /// Initializes the SessionContext required by the class for future execution.
        /// </summary>        
        /// <param name="irpSessionContext">IRP Session Context</param>
        public void Init(SessionContext irpSessionContext)
        {
            // Replaces any earlier context, so one instance processes under whichever session was
            // passed most recently.
            this.irpSessionContext = irpSessionContext;
        }

        /// <summary>
        /// Process the "Undo" code.
        /// </summary>
        /// <param name="query">query</param>
        public void processUndo(ErrorQuery query, string PlateStatus)
        {
            Applogger.debug("Entering UndoProcessor.processUndo()");
            // Only a vehicle id greater than zero takes the vehicle path. Zero or a negative id
            // goes to suppUndoProcessor.
            if (query.getVehId() > 0)
            {
                vehicleUndoProcessor(query, PlateStatus);
            }
            else
            {
                suppUndoProcessor(query);
            }
            Applogger.debug("Exiting UndoProcessor.processUndo()");
        }

        /// <summary>
        /// Update to dao tables for Vehicle record identified by query element.
        /// </summary>
        /// <param name="query">query</param>
        private void vehicleUndoProcessor(ErrorQuery query, string PlateStatus)
        {
            Applogger.debug("Entering UndoProcessor.vehicleUndoProcessor()");
            IrpTransLog irpTransLog = this._irpTransLog;

            VehicleSupplementDto vehicleSupplementDto;//where IRP will write to
            CorrectionVehicleSupplementDto correctionVehicleSupplementDto = null;
            CorrectionSupplementDto correctionSupplementDto = null;
            CorrectionSupplementDto correctionSupplementDtoTemp = null;
            try
            {
                // Both lookups use the same key. The original row is the one that will be
                // inserted, and the working row only decides whether an insert is needed.
                correctionSupplementDto = getOriSuppDetails(query);
                correctionSupplementDtoTemp = getSuppDetails(query);

                if (correctionSupplementDtoTemp == null)
                {
                    //// Form Vehicle Supplement Details
                    correctionSupplementDto.setSuppTypeInd(irpSessionContext.getVehSupp());
                    // The copied original supplement is written with its type indicator replaced
                    // by the session's VehSupp value. This happens before any vehicle supplement
                    // row for it is inserted.
                    _correctionSupplementDao.insert(correctionSupplementDto);
                }

                // The original vehicle row is logged with transaction id 0 before the stamping
                // below, so the log text holds the values as they were read.
                correctionVehicleSupplementDto = getOriginalVehicle(query);
                irpTransLog.insertTransLog(
                    irpSessionContext,
                    0,
                    DBTablesNames.MCS_IR_COR_VEH_SUP,
                    "I",
                    "A",
                    TransLog.VEHICLE,
                    correctionVehicleSupplementDto.getString());

                ////Update Vehicle Supplement Details
                correctionVehicleSupplementDto.setSrvcTransId(irpSessionContext.getTransectionId());
                // Together with the transaction id set just above, this ties the copied row to the
                // current session's transaction and supplement type. The next lines blank the
                // assignment flag and take office and user from the session.
                correctionVehicleSupplementDto.setSrvcTypeInd(irpSessionContext.getVehSupp());
                correctionVehicleSupplementDto.InvAssignf = "";
                correctionVehicleSupplementDto.OfficeId = irpSessionContext.OfficeId;
                correctionVehicleSupplementDto.CreateUserId = irpSessionContext.UserId;
                // The comparison ignores case. Outside function "EOU", the delete fields and the
                // credit amounts keep their original values.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOU"))
                {
                    // Only when VehSupp is "DEV" is the row marked deleted as of today, with the
                    // caller's PlateStatus as its reason.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "DEV"))
                    {
                        correctionVehicleSupplementDto.setDelDt(DateTime.Today);
                        correctionVehicleSupplementDto.DelReasonInd = PlateStatus;
                    }
                    // Both credit amounts flip sign to reverse what was consumed, so 25.00 becomes
                    // -25.00. A zero amount stays zero.
                    correctionVehicleSupplementDto.CountyCreditConsumedAmt = correctionVehicleSupplementDto.CountyCreditConsumedAmt * -1;
                    correctionVehicleSupplementDto.CntyStateCreditConAmt = correctionVehicleSupplementDto.CntyStateCreditConAmt * -1;
                }

                // Each of these four string fields is replaced by an empty string when null and
                // left unchanged otherwise, so the insert never receives null for them.
                correctionVehicleSupplementDto.StickerFeeOverride = correctionVehicleSupplementDto.StickerFeeOverride == null ? string.Empty : correctionVehicleSupplementDto.StickerFeeOverride;
                correctionVehicleSupplementDto.ChargeReplaceValueStickerF = correctionVehicleSupplementDto.ChargeReplaceValueStickerF == null ? string.Empty : correctionVehicleSupplementDto.ChargeReplaceValueStickerF;
                correctionVehicleSupplementDto.ChargeReplaceVehiclePermitF = correctionVehicleSupplementDto.ChargeReplaceVehiclePermitF == null ? string.Empty : correctionVehicleSupplementDto.ChargeReplaceVehiclePermitF;
                correctionVehicleSupplementDto.PurchLoc = correctionVehicleSupplementDto.PurchLoc == null ? string.Empty : correctionVehicleSupplementDto.PurchLoc;

                // Writes the stamped copy into the working correction vehicle-supplement table.
                _correctionVehicleSupplementDao.insert(correctionVehicleSupplementDto);

                //Form Vehicle Information
                vehicleSupplementDto = ConvertCorrectionDtoToDto.VehicleSupplementDtoToCorrectionVehicleSupplementDto(correctionVehicleSupplementDto);
                // The live row is filed under the session's current supplement number. The
                // correction row keeps the supplement number it was read with, which later becomes
                // SuppNo on the permit-credit correction rows.
                vehicleSupplementDto.setSupNo(irpSessionContext.getSupplementNbr());
                _vehicleSupplementDao.insertVehicleSupplement(vehicleSupplementDto);
                // Logged after the insert with the session transaction id and the "IVEH" code,
                // which the permit-credit and subsequent-supplement entries also use.
                irpTransLog.insertTransLog(
                    irpSessionContext,
                    irpSessionContext.getTransectionId(),
                    DBTablesNames.MCS_IR_VEH_SUPP,
                    "I",
                    "A",
                    "IVEH",
                    vehicleSupplementDto.getString());


                //Vehicle Permit Credit record
                List<VehiclePermitCreditDto> vehiclePermitContainerDtos = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(query.getAccountNbr(),
                    query.getFltNbr(),
                    query.getFltExpCcyy(),
                    query.getFltExpMm(),

                    (short)-1,
                    vehicleSupplementDto != null ? vehicleSupplementDto.VehID : 0);
                // Each permit credit returned for this account, fleet, expiry and vehicle produces
                // two inserts and two log entries: a correction copy and a new live row. An empty
                // list skips the loop.
                foreach (VehiclePermitCreditDto vehicleRestrictionContainerDto in vehiclePermitContainerDtos)
                {
                    //Create Correction Vehicle Permit Credit
                    CorrectionVehiclePermitCreditDto correctionVehiclePermitCreditDto = new CorrectionVehiclePermitCreditDto();
                    correctionVehiclePermitCreditDto.setCorUid(irpSessionContext.CorUid);
                    correctionVehiclePermitCreditDto.AccountNo = vehicleRestrictionContainerDto.AccountNo;
                    // The correction copy takes its supplement number from the original vehicle
                    // supplement. All other identifying fields and audit stamps come straight from
                    // the fetched credit.
                    correctionVehiclePermitCreditDto.SuppNo = correctionVehicleSupplementDto.SuppNo;
                    correctionVehiclePermitCreditDto.FleetNo = vehicleRestrictionContainerDto.FleetNo;
                    correctionVehiclePermitCreditDto.FltExpYr = vehicleRestrictionContainerDto.FltExpYr;
                    correctionVehiclePermitCreditDto.FltExpM = vehicleRestrictionContainerDto.FltExpM;
                    correctionVehiclePermitCreditDto.VehID = vehicleRestrictionContainerDto.VehID;
                    correctionVehiclePermitCreditDto.PermitNo = vehicleRestrictionContainerDto.PermitNo;
                    correctionVehiclePermitCreditDto.RegID = vehicleRestrictionContainerDto.RegID;
                    correctionVehiclePermitCreditDto.CreditPermitAmount = vehicleRestrictionContainerDto.CreditPermitAmount;
                    // CreditPermitAmount is copied as is, while the actual amount is negated. A
                    // fetched actual amount of 40 is stored as -40 here.
                    correctionVehiclePermitCreditDto.ActualCreditPermitAmount = vehicleRestrictionContainerDto.ActualCreditPermitAmount * -1;
                    correctionVehiclePermitCreditDto.PermitIssueDate = vehicleRestrictionContainerDto.PermitIssueDate;
                    correctionVehiclePermitCreditDto.WorkStationId = vehicleRestrictionContainerDto.WorkStationId;
                    correctionVehiclePermitCreditDto.createTs = vehicleRestrictionContainerDto.createTs;
                    correctionVehiclePermitCreditDto.CreateUserId = vehicleRestrictionContainerDto.CreateUserId;
                    correctionVehiclePermitCreditDto.lastUpdTs = vehicleRestrictionContainerDto.lastUpdTs;
                    correctionVehiclePermitCreditDto.LastUpdUserId = vehicleRestrictionContainerDto.LastUpdUserId;
                    correctionVehiclePermitCreditDto.OfficeId = vehicleRestrictionContainerDto.OfficeId;
                    // Both this correction insert and its log entry happen before the fetched DTO
                    // is changed below, so they record the credit's original supplement,
                    // workstation and timestamps.
                    _correctionVehiclePermitCreditDao.insert(correctionVehiclePermitCreditDto);
                    irpTransLog.insertTransLog(
                        irpSessionContext,
                        irpSessionContext.getTransectionId(),
                        DBTablesNames.MCS_IR_COR_VEH_PMT_CREDIT,
                        "I",
                        "A",
                        "IVEH",
                        correctionVehiclePermitCreditDto.getString());

                    // The fetched DTO is reused as the new live record. It is moved to the
                    // session's supplement number and restamped with the session workstation,
                    // user, office and the current time.
                    vehicleRestrictionContainerDto.SuppNo = irpSessionContext.SupplementNbr;
                    // This negates the fetched object itself, independently of the correction
                    // copy, so an actual amount of 40 is also written as -40 in the live row.
                    vehicleRestrictionContainerDto.ActualCreditPermitAmount = vehicleRestrictionContainerDto.ActualCreditPermitAmount * -1;
                    vehicleRestrictionContainerDto.WorkStationId = irpSessionContext.WorkstationId;
                    vehicleRestrictionContainerDto.createTs = DateTime.Now;
                    vehicleRestrictionContainerDto.CreateUserId = irpSessionContext.UserId;
                    vehicleRestrictionContainerDto.lastUpdTs = DateTime.Now;
                    vehicleRestrictionContainerDto.LastUpdUserId = irpSessionContext.UserId;
                    vehicleRestrictionContainerDto.OfficeId = irpSessionContext.OfficeId;
                    // Inserts a new live permit credit row from the modified DTO. The row it was
                    // fetched from is not changed here.
                    _vehiclePermitCreditDao.insertVehiclePermitCredit(vehicleRestrictionContainerDto);
                    irpTransLog.insertTransLog(
                        irpSessionContext,
                        irpSessionContext.getTransectionId(),
                        DBTablesNames.MCS_IR_VEH_PMT_CREDIT,
                        "I",
                        "A",
                        "IVEH",
                        vehicleRestrictionContainerDto.getString());                    
                }

                //Check whether any subsequence supplements exist having effect on this record
                //insert these records.
                subsequenceEffectOnSupplements(query);
            }
            catch (Exception exception)
            {
                // Any failure in the steps above is logged as fatal and rethrown as a new
                // Exception whose message carries the original message, with the original kept as
                // the inner exception.
                Applogger.fatal("Exception in UndoProcessor.vehicleUndoProcessor() -", exception);
                throw new Exception("Exception in UndoProcessor.vehicleUndoProcessor() -" + exception.Message, exception);
            }

            Applogger.debug("Exiting UndoProcessor.vehicleUndoProcessor()");
        }
        private CorrectionRegistrantDto convertCorReg(RegistrantDto tempRegistrantDto, int uid, SessionContext irpSessionContext)
        {
            CorrectionRegistrantDto correctionRegistrantDto = new CorrectionRegistrantDto();
            correctionRegistrantDto = ConvertDtoToCorrectionDto.RegistrantDtoTocorrectionRegistrantDto(tempRegistrantDto);
            correctionRegistrantDto.setCorUid(uid);
            correctionRegistrantDto.setLastUpdTs(DateTime.Now);
            correctionRegistrantDto.setLastUpdUserId(irpSessionContext.getUserId());
            correctionRegistrantDto.OfficeId = irpSessionContext.OfficeId;

            return correctionRegistrantDto;
        }
        private RegistrantDto getRegistrantDto(int regId, string OfficeId, string userId)
        {
            RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(regId);
            registrantDto.setLastUpdTs(DateTime.Now);
            registrantDto.OfficeId = OfficeId;
            registrantDto.setLastUpdUserId(userId);
            registrantDto.setRegSttsCd("");
            registrantDto.setLegalWgtQ(0);
            registrantDto.setTaxIdType("");
            registrantDto.setTmpAuthNbr("");
            registrantDto.setRegIssDt(DateTime.MinValue);
            registrantDto.setRegEffDt(DateTime.MinValue);
            registrantDto.setTmpAuthIssDt(DateTime.MinValue );
            registrantDto.setTmpAuthEffDt(DateTime.MinValue );
            registrantDto.setTmpAuthExpDt(DateTime.MinValue);
            registrantDto.setCabCardIssDt(DateTime.MinValue);
            registrantDto.setShipmentDt(DateTime.MinValue);
            return registrantDto;
        }

        /// <summary>
        /// Process the "Undo" code subsequent effects on supplements.
        /// </summary>
        /// <param name="query">query</param>
        private void subsequenceEffectOnSupplements(ErrorQuery query)
        {
            Applogger.debug("Entering UndoProcessor.subsequenceEffectOnSupplements()");
            IrpTransLog irpTransLog = this._irpTransLog;
            try
            {
                // Reads the subsequent rows from the working correction vehicle-supplement table,
                // unlike the base helper that reads the original store. It uses the caller's key,
                // including the vehicle id.
                CorrectionVehicleSupplementDto[] vehicleSupplementDtos = _correctionVehicleSupplementDao.fetchSubsequentSuppDetails(
                    query.getAccountNbr(),
                    query.getFltNbr(),
                    query.getFltExpCcyy(),
                    query.getFltExpMm(),
                    query.getSupNbr(),
                    query.getCorUid(),
                    query.getVehId());

                // Each subsequent row becomes its own key. The row supplies the account, fleet,
                // expiry, supplement number and vehicle id, while the correction uid stays the
                // caller's.
                for (int i = 0; i < vehicleSupplementDtos.Length; i++)
                {
                    ErrorQuery errorQuery = new ErrorQuery(vehicleSupplementDtos[i].getAccountNo(),
                        vehicleSupplementDtos[i].getFleetNo(),
                        vehicleSupplementDtos[i].getFltExpCcYy(),
                        vehicleSupplementDtos[i].getFltExpMm(),
                        vehicleSupplementDtos[i].getSupNo(),
                        query.getCorUid(),
                        vehicleSupplementDtos[i].getVehId());

                    // The original supplement for that later supplement number is read so it can
                    // be copied if the working table lacks it.
                    CorrectionSupplementDto correctionSupplementDto = _correctionOriginalSupplementDao.get(errorQuery.getAccountNbr(), errorQuery.getFltNbr(),
                        errorQuery.getFltExpCcyy(), errorQuery.getFltExpMm(), errorQuery.getSupNbr(), errorQuery.getCorUid());
                    ////FormVehicle Supplement Details
                    CorrectionSupplementDto correctionSupplementDtoTemp = _correctionSupplementDao.get(errorQuery.getAccountNbr(),
                        errorQuery.getFltNbr(), errorQuery.getFltExpCcyy(),
                        errorQuery.getFltExpMm(),
                        errorQuery.getSupNbr(),
                        errorQuery.getCorUid());

                    // As in vehicleUndoProcessor, an existing working supplement row is left
                    // alone, so several vehicle rows under one supplement add it only once.
                    if (correctionSupplementDtoTemp == null)
                    {
                        this._correctionSupplementDao.insert(correctionSupplementDto);
                    }
                    // Logs the vehicle supplement row before the session transaction id is stamped
                    // onto it.
                    irpTransLog.insertTransLog(
                        irpSessionContext,
                        irpSessionContext.getTransectionId(),
                        DBTablesNames.MCS_IR_COR_VEH_SUP,
                        "I",
                        "A",
                        "IVEH",
                        vehicleSupplementDtos[i].getString());

                    ////Update Vehicle Supplement Details
                    vehicleSupplementDtos[i].setSrvcTransId(irpSessionContext.getTransectionId());

                    // Re-inserts the row into the same working table it was read from, now
                    // carrying the current transaction id.
                    _correctionVehicleSupplementDao.insert(vehicleSupplementDtos[i]);
                }
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in UndoProcessor.subsequenceEffectOnSupplements() -", exception);
                throw new Exception("Exception in UndoProcessor.subsequenceEffectOnSupplements() -" + exception.Message, exception);
            }
            Applogger.debug("Exiting UndoProcessor.subsequenceEffectOnSupplements()");
        }

        /// <summary>
        /// Supplement of Supplement Undo processor.
        /// </summary>
        /// <param name="query">query</param>
        private void suppUndoProcessor(ErrorQuery query)
        {
            throw new Exception("This is to be implemented.");
        }
    }
}
