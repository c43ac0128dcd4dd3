/*
 * Error-correction write paths for a vehicle: corrected vehicle, registrant, owner address,
 * vehicle supplement and permit credit data are written into the live tables through the DAOs.
 * Each method takes its keys from the session context: account, fleet number, fleet expiry year
 * and month, old and current supplement numbers, and the correction uid. Most writes are paired
 * with trans log entries. An update gets a "U"/"B" entry holding the stored row before the change
 * and a "U"/"A" entry holding the row after it, while an insert gets a single "I"/"A" entry.
 * Within each method the vehicle and registrant are written before the vehicle supplement. Every
 * method logs any exception as fatal and rethrows it wrapped with the method name.
 */
using System;
using System.Collections.Generic;
using Unity;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Util;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class VehicleCommandService : IVehicleCommandService
    {
        /// <summary>
        /// Upserts the vehicle and the registrant, then resolves the "P" and "M" owner addresses.
        /// After that it either updates or inserts the vehicle supplement, depending on the
        /// original service type, and when the base jurisdiction is "ID" it copies the correction
        /// permit credits for the vehicle.
        /// </summary>
        public void insertVehicleForErrorCorrection(SessionContext irpSessionContext, VehicleDto ecVehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto,
            string remoteAddrs)
        {
            try
            {

                // Local alias of the shared trans log, so every log entry in this method goes
                // through the same object.
                IrpTransLog irpTransLog = _irpTransLog;
                string ecVehicleDtoLastUpdUserId = ecVehicleDto.getLastUpdUserId();
                string vehicleSupplementDtoSrvcTypeInd = vehicleSupplementDto.getSrvcTypeInd();
                int transectionID = irpSessionContext.getTransectionId();
                int accountNumber = irpSessionContext.getAccountNumber();
                short fleetNumber = irpSessionContext.getFleetNumber();
                short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
                short fleetExpMm = irpSessionContext.getFleetExpMm();
                short oldSupplementNbr = irpSessionContext.getOldSupplementNbr();
                short supplementNbr = irpSessionContext.getSupplementNbr();
                int corUid = irpSessionContext.getCorUid();

                // The existence check uses the vehicle id and sequence number carried on the
                // supplement DTO, not those on ecVehicleDto.
                VehicleDto vehicleDto_Temp =
                    _vehicleDao.fetchVehicleDetails(vehicleSupplementDto.getVehId(), vehicleSupplementDto.getSeqNo());

                if (vehicleDto_Temp == null)
                {
                    // No stored vehicle exists, so the corrected vehicle is inserted as given and
                    // gets only an insert/after log entry.
                    _vehicleDao.insertVehicle(ecVehicleDto);
                    irpTransLog.insertTransLog(irpSessionContext, transectionID, DBTablesNames.MCS_IR_VEH, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, ecVehicleDto.getString());
                    
                }
                else
                {
                    // The stored row is logged as the before image ahead of any change to the
                    // corrected DTO.
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, vehicleDto_Temp.getString());
                    ecVehicleDto.setSharedF("Y");
                    ecVehicleDto.setPhoenixVehId(vehicleDto_Temp.getPhoenixVehId());
                    ecVehicleDto.setLastUpdTs(DateTime.Now);
                    ecVehicleDto.setLastUpdUserId(irpSessionContext.getUserId());
                    ecVehicleDto.OfficeId = irpSessionContext.OfficeId;
                    _vehicleDao.updateVehicle(ecVehicleDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, ecVehicleDto.getString());
                }

                // The registrant follows the same upsert pattern as the vehicle and is keyed by
                // the incoming registrant id.
                RegistrantDto registrantDto_TEMP = _registrantDao.fetchRegistrantDetails(registrantDto.getRegId());

                // Set before the branch, so both an updated and an inserted registrant carry the
                // current session supplement number.
                registrantDto.SupNo = irpSessionContext.SupplementNbr;
                if (registrantDto_TEMP != null) {
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, registrantDto_TEMP.getString());
                    registrantDto.setLastUpdTs(DateTime.Now);
                    registrantDto.setLastUpdUserId(irpSessionContext.getUserId());
                    registrantDto.OfficeId = irpSessionContext.OfficeId;
                    _registrantDao.updateRegistrant(registrantDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, registrantDto.getString());
                }
                else
                {
                    // With no stored registrant, the incoming DTO is inserted without the audit
                    // stamping done in the update branch.
                    _registrantDao.insertRegistrant(registrantDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, registrantDto.getString());

                      // The correction supplement is read under the old supplement number and the
                      // correction uid. getSuppTypeInd is called on the result with no null check,
                      // so this path needs that correction row to exist; otherwise the catch below
                      // wraps the exception.
                      CorrectionSupplementDto correctionSupplementDto = _correctionSupplementDao
                                        .get(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, oldSupplementNbr,
                        corUid);
                      string suppTypeInd = correctionSupplementDto.getSuppTypeInd();
                }

                // Four lookups keyed by registrant id: the "P" and "M" rows from the correction
                // address table and from the live address table.
                McsIrCorRegOwnerAddrDto mcsIrCorRegOwnerAddrDtoP = _mcsIrCorRegOwnerAddrDao.getMcsIrCorRegOwnerAddrDto("P", registrantDto.getRegId());
                McsIrCorRegOwnerAddrDto mcsIrCorRegOwnerAddrDtoM = _mcsIrCorRegOwnerAddrDao.getMcsIrCorRegOwnerAddrDto("M", registrantDto.getRegId());
                McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDtoP = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", registrantDto.getRegId());
                McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDtoM = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", registrantDto.getRegId());

                // A live address takes precedence. It is re-saved with only its audit fields
                // refreshed, and the correction row is not copied onto it. The correction row is
                // converted and inserted only when no live row exists, and if neither exists
                // nothing is written for that type.
                if (mcsIrRegOwnerAddrDtoP != null)
                {
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, mcsIrRegOwnerAddrDtoP.getString());
                    mcsIrRegOwnerAddrDtoP.LastUpdTs = DateTime.Now;
                    mcsIrRegOwnerAddrDtoP.LastUpdUserid = irpSessionContext.getUserId();
                    mcsIrRegOwnerAddrDtoP.WorkStationId = irpSessionContext.WorkstationId;
                    _mcsIrRegOwnerAddrDao.updateMcsIrRegOwnerAddrDto(mcsIrRegOwnerAddrDtoP);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, mcsIrRegOwnerAddrDtoP.getString());

                }
                else if (mcsIrCorRegOwnerAddrDtoP != null)
                {

                    // The correction row is re-keyed to the registrant just written and stamped
                    // with session audit data, so the converted live row carries them.
                    mcsIrCorRegOwnerAddrDtoP.RegId = registrantDto.RegID;
                    mcsIrCorRegOwnerAddrDtoP.LastUpdTs = DateTime.Now;
                    mcsIrCorRegOwnerAddrDtoP.LastUpdUserid = irpSessionContext.UserId;
                    mcsIrCorRegOwnerAddrDtoP.OfficeId = irpSessionContext.OfficeId;
                    mcsIrCorRegOwnerAddrDtoP.WorkStationId = irpSessionContext.WorkstationId;
                    _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(
                        ConvertCorrectionDtoToDto.McsIrCorRegOwnerAddDtoToMcsIrRegOwnerAddrDto(
                            mcsIrCorRegOwnerAddrDtoP));
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, ConvertCorrectionDtoToDto.McsIrCorRegOwnerAddDtoToMcsIrRegOwnerAddrDto(mcsIrCorRegOwnerAddrDtoP).getString());
                }

                // Same precedence rules as for "P": update the live "M" row if present, else
                // insert the converted correction row, else do nothing.
                if (mcsIrRegOwnerAddrDtoM != null)
                {
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, mcsIrRegOwnerAddrDtoM.getString());
                    mcsIrRegOwnerAddrDtoM.LastUpdTs = DateTime.Now;
                    mcsIrRegOwnerAddrDtoM.LastUpdUserid = irpSessionContext.getUserId();
                    mcsIrRegOwnerAddrDtoM.WorkStationId = irpSessionContext.WorkstationId;
                    _mcsIrRegOwnerAddrDao.updateMcsIrRegOwnerAddrDto(mcsIrRegOwnerAddrDtoM);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, mcsIrRegOwnerAddrDtoM.getString());

                }
                else if (mcsIrCorRegOwnerAddrDtoM != null)
                {
                    mcsIrCorRegOwnerAddrDtoM.RegId = registrantDto.RegID;
                    mcsIrCorRegOwnerAddrDtoM.LastUpdTs = DateTime.Now;
                    mcsIrCorRegOwnerAddrDtoM.LastUpdUserid = irpSessionContext.UserId;
                    mcsIrCorRegOwnerAddrDtoM.OfficeId = irpSessionContext.OfficeId;
                    mcsIrCorRegOwnerAddrDtoM.WorkStationId = irpSessionContext.WorkstationId;
                    _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(
                        ConvertCorrectionDtoToDto.McsIrCorRegOwnerAddDtoToMcsIrRegOwnerAddrDto(
                            mcsIrCorRegOwnerAddrDtoM));
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, ConvertCorrectionDtoToDto.McsIrCorRegOwnerAddDtoToMcsIrRegOwnerAddrDto(mcsIrCorRegOwnerAddrDtoM).getString());
                }

                vehicleSupplementDto.setSrvcTypeInd(vehicleSupplementDtoSrvcTypeInd);
                DateTime srvcTs = ecVehicleDto.getVehicleSrvcTs();
                // The supplement is written under the current supplement number, while its
                // effective date below is looked up under the old one.
                vehicleSupplementDto.setSupNo(irpSessionContext.getSupplementNbr());
                vehicleSupplementDto.setVehicleSrvcTs(srvcTs);
                vehicleSupplementDto.setLastUpdUserId(ecVehicleDtoLastUpdUserId);

                // Effective date of the supplement being corrected, taken from the old supplement
                // number.
                DateTime vehSupEffDt = _iVehicleQueryService.getSuppEffDate(irpSessionContext.getAccountNumber(),
                    irpSessionContext.getFleetNumber(),
                    irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(),
                    irpSessionContext.getOldSupplementNbr());
                vehicleSupplementDto.setVehSupEffDt(vehSupEffDt);
                // Comments are reset to empty rather than carried over from the incoming DTO.
                vehicleSupplementDto.setComments("");
                vehicleSupplementDto.setCreateTs(DateTime.Now);
                vehicleSupplementDto.setCreateUserId(irpSessionContext.getUserId());
                vehicleSupplementDto.setLastUpdTs(DateTime.Now);
                vehicleSupplementDto.OfficeId = irpSessionContext.OfficeId;
                vehicleSupplementDto.WorkStationId = irpSessionContext.WorkstationId;

                // A "CVN" type is recoded to "AXT" before the write. The new-plate flag is set to
                // "A" only when the credential check reports the documents as collected.
                if (StringUtil.equalsIgnoreCase(vehicleSupplementDtoSrvcTypeInd, "CVN"))
                {
                    vehicleSupplementDto.setSrvcTypeInd("AXT");
                    // A fresh CredencialAssignment is resolved from the Unity container on each
                    // call and must be given the session through Init before isDocumentsCollected
                    // is called.
                    CredencialAssignment credencialAssignment =
                        _iUnityContainer.Resolve<CredencialAssignment>();
                    credencialAssignment.Init(irpSessionContext);
                    SupplementDto supplementDto = _supplementDao.getSupplement(vehicleSupplementDto.AccountNo,
                        vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr,
                        vehicleSupplementDto.FltExpM,
                        vehicleSupplementDto.SuppNo);
                    // Errors collected into appErrors stay local to this block, and only the
                    // boolean result decides the new-plate flag.
                    AppErrors appErrors = new AppErrors();
                    if (credencialAssignment.isDocumentsCollected(supplementDto, vehicleSupplementDto, ref appErrors))
                    {
                        vehicleSupplementDto.setNewPlateF("A");
                    }

                }

                // The original service types "AVE", "RWC", "AAC" and "AFL" update the existing
                // supplement row. Every other type, including a recoded "CVN", inserts a new row.
                if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDtoSrvcTypeInd, new[]{
                "AVE",
                "RWC",
                "AAC",
                "AFL"}))
                {

                    // The stored supplement row under the current supplement number and vehicle id
                    // supplies the before image. It is dereferenced without a null check, so this
                    // branch needs that row to exist.
                    VehicleSupplementDto vehicleSupplementDto_Temp =
                        _vehicleSupplementDao.getVehicleSupplementDetails(vehicleSupplementDto.getAccountNo(),
                            vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(),
                            vehicleSupplementDto.getFltExpMm(),
                            vehicleSupplementDto.getSupNo(), vehicleSupplementDto.getVehId());
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, vehicleSupplementDto_Temp.getString());
                    _vehicleSupplementDao.updateVehSupp(vehicleSupplementDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, vehicleSupplementDto.getString());

                    // Permit credits are copied only when the configured base jurisdiction equals
                    // "ID", compared ignoring case.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        // The correction credits for this vehicle are keyed by the old supplement
                        // number and the correction uid. An empty list skips the loop and writes
                        // nothing.
                        List<CorrectionVehiclePermitCreditDto> correctionVehiclePermitCreditDto =
                            _correctionVehiclePermitCreditDao
                                .fetchCorrctionCorrectionVehiclePermitCreditDtoList(accountNumber, fleetNumber,
                                    fleetExpCcYy, fleetExpMm, oldSupplementNbr, vehicleSupplementDto.VehID, corUid);

                        foreach (CorrectionVehiclePermitCreditDto correctionVehiclePermitCreditDto_TO in correctionVehiclePermitCreditDto)
                        {
                            // The before image is fetched with the same keys on every iteration,
                            // with an empty string as the last key, so each iteration logs the
                            // same stored credit row.
                            VehiclePermitCreditDto vehiclePermitCreditDto_TE = _vehiclePermitCreditDao.getVehiclePermitCreditDetails(
                                vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(),
                                vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(),
                                vehicleSupplementDto.getSupNo(), vehicleSupplementDto.VehID, string.Empty);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_PMT_CREDIT, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, vehiclePermitCreditDto_TE.getString());
                            // The correction credit is used as a live credit, and its supplement
                            // number and audit fields are overwritten so the row is saved under
                            // the current supplement.
                            VehiclePermitCreditDto vehiclePermitCreditDto = correctionVehiclePermitCreditDto_TO;
                            vehiclePermitCreditDto.SuppNo = irpSessionContext.getSupplementNbr();
                            vehiclePermitCreditDto.createTs = DateTime.Now;
                            vehiclePermitCreditDto.CreateUserId = irpSessionContext.getUserId();
                            vehiclePermitCreditDto.lastUpdTs = DateTime.Now;
                            vehiclePermitCreditDto.LastUpdUserId = irpSessionContext.getUserId();
                            vehiclePermitCreditDto.OfficeId = irpSessionContext.OfficeId;
                            _vehiclePermitCreditDao.updateVehiclePermitCredit(vehiclePermitCreditDto);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_PMT_CREDIT, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, vehiclePermitCreditDto.getString());
                        }
                    }
                }
                else
                {
                    // Types outside the update list get a new supplement row, and with no prior
                    // row there is no before entry.
                    _vehicleSupplementDao.insertVehicleSupplement(vehicleSupplementDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, vehicleSupplementDto.getString());
                    // Same credit copy as the update branch, but each credit is inserted and
                    // logged only as an insert/after entry.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        List<CorrectionVehiclePermitCreditDto> correctionVehiclePermitCreditDto =
                            _correctionVehiclePermitCreditDao
                                .fetchCorrctionCorrectionVehiclePermitCreditDtoList(accountNumber, fleetNumber,
                                    fleetExpCcYy, fleetExpMm, oldSupplementNbr, vehicleSupplementDto.VehID, corUid);

                        foreach (CorrectionVehiclePermitCreditDto correctionVehiclePermitCreditDto_TO in correctionVehiclePermitCreditDto)
                        {
                            VehiclePermitCreditDto vehiclePermitCreditDto = correctionVehiclePermitCreditDto_TO;
                            vehiclePermitCreditDto.SuppNo = irpSessionContext.getSupplementNbr();
                            vehiclePermitCreditDto.createTs = DateTime.Now;
                            vehiclePermitCreditDto.CreateUserId = irpSessionContext.getUserId();
                            vehiclePermitCreditDto.lastUpdTs = DateTime.Now;
                            vehiclePermitCreditDto.LastUpdUserId = irpSessionContext.getUserId();
                            vehiclePermitCreditDto.OfficeId = irpSessionContext.OfficeId;
                            _vehiclePermitCreditDao.insertVehiclePermitCredit(vehiclePermitCreditDto);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_PMT_CREDIT, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, vehiclePermitCreditDto.getString());
                        }

                    }
                }
            }
            catch (Exception exception)
            {
                // The exception is logged with its object, then rethrown with the method name
                // prefixed and the original kept as the inner exception.
                logger.fatal("Exception at VehicleCommandService.insertVehicleForErrorCorrection()  : ", exception);
                throw new Exception(
                    "Exception at VehicleCommandService.insertVehicleForErrorCorrection() : " + exception.Message,
                    exception);
            }

            // Reached only on success, because the catch always rethrows.
            logger.debug("Exiting VehicleCommandService.insertVehicleForErrorCorrection()");
        }

        /// <summary>
        /// Inserts the corrected vehicle as a new sequence and always inserts the registrant. It
        /// then inserts any "P" and "M" correction addresses into the live table and updates the
        /// vehicle supplement row found under the old supplement number. An "UPDATE VEHICLE"
        /// activity is recorded last.
        /// </summary>
        public void updateVehicleForErrorCorrection(SessionContext irpSessionContext, VehicleDto ecVehicleDto,
            RegistrantDto registrantDto, VehicleSupplementDto ecVehicleSupplementDto, string remoteAddr)
        {
            logger.debug("Entered in -- VehicleCommandService.updateVehicleForErrorCorrection()");

            try
            {
                // Vehicle, registrant and supplement log entries use this transaction id from the
                // supplement DTO, while the address entries below use the session transaction id.
                int srvcTransId = ecVehicleSupplementDto.getSrvcTransId();

                IrpTransLog irpTransLog = _irpTransLog;

                int accountNumber = irpSessionContext.getAccountNumber();
                short fleetNumber = irpSessionContext.getFleetNumber();
                short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
                short fleetExpMm = irpSessionContext.getFleetExpMm();
                short supplementNbr = irpSessionContext.getSupplementNbr();
                short oldSupplementNbr = irpSessionContext.getOldSupplementNbr();
                int corUid = irpSessionContext.getCorUid();

                if (ecVehicleDto != null)
                {
                    // The DAO supplies the next sequence number for this vehicle id, so the insert
                    // adds a new version of the vehicle instead of changing the stored one.
                    ecVehicleDto.setSeqNo(
                        _vehicleDao.getNextSeqNoInVehID(ecVehicleDto.VehicleID));
                    _vehicleDao.insertVehicle(ecVehicleDto);
                    irpTransLog.insertTransLog(irpSessionContext, srvcTransId, DBTablesNames.MCS_IR_VEH, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, ecVehicleDto.getString());
                }
                VehicleSupplementDto vehicleSupplementDto =
                    _vehicleSupplementDao
                        .getVehicleSupplementDetails(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm,
                            oldSupplementNbr,
                            ecVehicleDto.getVehId());

                // The registrant is inserted unconditionally, with no existence check as in the
                // insert method.
                _registrantDao.insertRegistrant(registrantDto);
                irpTransLog.insertTransLog(irpSessionContext, srvcTransId, DBTablesNames.MCS_IR_REG, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, registrantDto.getString());

                // Only correction addresses are consulted here. Each one present is inserted into
                // the live table without looking for an existing live row.
                McsIrCorRegOwnerAddrDto mcsIrCorRegOwnerAddrDtoP = _mcsIrCorRegOwnerAddrDao.getMcsIrCorRegOwnerAddrDto("P", registrantDto.getRegId());
                McsIrCorRegOwnerAddrDto mcsIrCorRegOwnerAddrDtoM = _mcsIrCorRegOwnerAddrDao.getMcsIrCorRegOwnerAddrDto("M", registrantDto.getRegId());

                if (mcsIrCorRegOwnerAddrDtoP != null)
                {

                    mcsIrCorRegOwnerAddrDtoP.RegId = registrantDto.RegID;
                    mcsIrCorRegOwnerAddrDtoP.LastUpdTs = DateTime.Now;
                    mcsIrCorRegOwnerAddrDtoP.LastUpdUserid = irpSessionContext.UserId;
                    mcsIrCorRegOwnerAddrDtoP.OfficeId = irpSessionContext.OfficeId;
                    _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(
                        ConvertCorrectionDtoToDto.McsIrCorRegOwnerAddDtoToMcsIrRegOwnerAddrDto(
                            mcsIrCorRegOwnerAddrDtoP));
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, ConvertCorrectionDtoToDto.McsIrCorRegOwnerAddDtoToMcsIrRegOwnerAddrDto(mcsIrCorRegOwnerAddrDtoP).getString());
                }

                if (mcsIrCorRegOwnerAddrDtoM != null)
                {

                    mcsIrCorRegOwnerAddrDtoM.RegId = registrantDto.RegID;
                    mcsIrCorRegOwnerAddrDtoM.LastUpdTs = DateTime.Now;
                    mcsIrCorRegOwnerAddrDtoM.LastUpdUserid = irpSessionContext.UserId;
                    mcsIrCorRegOwnerAddrDtoM.OfficeId = irpSessionContext.OfficeId;
                    _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(
                        ConvertCorrectionDtoToDto.McsIrCorRegOwnerAddDtoToMcsIrRegOwnerAddrDto(
                            mcsIrCorRegOwnerAddrDtoM));
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, ConvertCorrectionDtoToDto.McsIrCorRegOwnerAddDtoToMcsIrRegOwnerAddrDto(mcsIrCorRegOwnerAddrDtoM).getString());
                }

                // Before image of the stored supplement row, logged ahead of the update.
                irpTransLog.insertTransLog(irpSessionContext, srvcTransId, DBTablesNames.MCS_IR_VEH_SUPP, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, vehicleSupplementDto.getString());

                // The service type and supplement number come from the stored row, so the update
                // keeps them and ignores those values on the incoming DTO. The type is trimmed of
                // padding.
                ecVehicleSupplementDto.setSrvcTypeInd(vehicleSupplementDto.getSrvcTypeInd().Trim());
                ecVehicleSupplementDto.setSupNo(vehicleSupplementDto.getSupNo());

                ecVehicleSupplementDto.SeqNo = ecVehicleDto.SequenceNo;
                ecVehicleSupplementDto.setLastUpdTs(DateTime.Now);
                ecVehicleSupplementDto.setLastUpdUserId(irpSessionContext.getUserId());
                ecVehicleSupplementDto.OfficeId = irpSessionContext.OfficeId;
                ecVehicleSupplementDto.WorkStationId = irpSessionContext.WorkstationId;
                _vehicleSupplementDao.updateVehSupp(ecVehicleSupplementDto);
                irpTransLog.insertTransLog(irpSessionContext, srvcTransId, DBTablesNames.MCS_IR_VEH_SUPP, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, ecVehicleSupplementDto.getString());

                // The activity entry uses an application type derived from the session's
                // intrastate flag and is written only after every write above succeeded.
                _activityLog.addActivityToLog(
                    Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet),
                    irpSessionContext.getUserId(),
                    irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(),
                    remoteAddr, "UPDATE VEHICLE", irpSessionContext.getAccountNumber(),
                    irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(),
                    irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(),
                    string.Empty, ecVehicleDto.getVehId(), irpSessionContext);
            }

            catch (Exception ex)
            {
                // The exception is concatenated into the message text here rather than passed as a
                // separate argument, and it is still kept as the inner exception of the rethrow.
                logger.fatal("Exception in VehicleCommandService.updateVehicleForErrorCorrection() " + ex);
                throw new Exception("VehicleCommandService.updateVehicleForErrorCorrection() - " + ex.Message, ex);
            }
            logger.debug("Exit from -- VehicleCommandService.updateVehicleForErrorCorrection()");
        }

        /// <summary>
        /// Saves the given fleet vehicle record through the fleet vehicle DAO's update. No trans
        /// log entry is written for it.
        /// </summary>
        public void removeVehicleDetailForErrorCorrection(SessionContext irpSessionContext,
            FleetVehicleDto fleetVehicleDto)
        {
            logger.debug("Entering -- VehicleCommandService.removeVehicleDetailForErrorCorrection()");

            try
            {
                int accountNumber = irpSessionContext.getAccountNumber();
                short fleetNumber = irpSessionContext.getFleetNumber();
                short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
                short fleetExpMm = irpSessionContext.getFleetExpMm();
                short oldSupplementNbr = irpSessionContext.getOldSupplementNbr();
                short supplementNbr = irpSessionContext.getSupplementNbr();
                int corUid = irpSessionContext.getCorUid();

                // The DTO is passed through unchanged, so the caller must have already set the
                // fields that express the removal.
                _fleetVehicleDao.update(fleetVehicleDto);
               
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleCommandService.removeVehicleDetailForErrorCorrection()  : ",
                    exception);
                throw new Exception(
                    "Exception at VehicleCommandService.removeVehicleDetailForErrorCorrection() : " + exception.Message,
                    exception);
            }

            logger.debug("Exiting VehicleCommandService.removeVehicleDetailForErrorCorrection()");
        }

        /// <summary>
        /// Deletes the vehicle's fee and supplement fee rows under the old supplement number, then
        /// removes its supplement detail for the given sequence number. No trans log entries are
        /// written.
        /// </summary>
        public void deleteVehicleForErrorCorrection(SessionContext irpSessionContext, int vehId, int seqNo)
        {
            logger.debug("Entering -- VehicleCommandService.deleteVehicleForErrorCorrection()");

            try
            {
                int accountNumber = irpSessionContext.getAccountNumber();
                short fleetNumber = irpSessionContext.getFleetNumber();
                short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
                short fleetExpMm = irpSessionContext.getFleetExpMm();
                short oldSupplementNbr = irpSessionContext.getOldSupplementNbr();

                // Fee rows are removed before the supplement detail, and all three calls share the
                // same account, fleet, expiry and old-supplement keys.
                _vehicleFeeDao
                    .deleteVehicleFee(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, oldSupplementNbr, vehId);
                _vehicleFeeDao.deleteVehicleSuppFee(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm,
                    oldSupplementNbr, vehId);
                // seqNo is used only in this final call, and the fee deletes are keyed by vehicle
                // id alone.
                removeVehicleSuppDetail(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, oldSupplementNbr, vehId,
                    seqNo);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleCommandService.deleteVehicleForErrorCorrection()  : ", exception);
                throw new Exception(
                    "Exception at VehicleCommandService.deleteVehicleForErrorCorrection() : " + exception.Message,
                    exception);
            }

            logger.debug("Exiting VehicleCommandService.deleteVehicleForErrorCorrection()");
        }

        /// <summary>
        /// Inserts a vehicle supplement row under the current supplement number, with its effective
        /// date looked up under that same current number rather than the old one.
        /// </summary>
        public bool insertVehicleSupForErrorCorrectionWhenAxf(SessionContext irpSessionContext,
            VehicleSupplementDto vehicleSupplementDto,
            string remoteAddrs)
        {
            logger.debug("Entering VehicleCommandService.insertVehicleSupForErrorCorrectionWhenAxf()");
            bool isValid = false;
            // One timestamp is taken up front, so the create and last-update times on the row are
            // identical.
            DateTime currTs = DateTime.Now;

            IrpTransLog irpTransLog = _irpTransLog;

            try
            {
                long transectionId = irpSessionContext.getTransectionId();

                vehicleSupplementDto.setSupNo(irpSessionContext.getSupplementNbr());
                // The effective-date lookup uses the current supplement number, unlike
                // insertVehicleForErrorCorrection, which uses the old one.
                DateTime vehSupEffDt = _iVehicleQueryService.getSuppEffDate(irpSessionContext.getAccountNumber(),
                    irpSessionContext.getFleetNumber(),
                    irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(),
                    irpSessionContext.getSupplementNbr());
                vehicleSupplementDto.setVehSupEffDt(vehSupEffDt);
                vehicleSupplementDto.setCreateTs(currTs);
                vehicleSupplementDto.setCreateUserId(irpSessionContext.getUserId());
                vehicleSupplementDto.setLastUpdTs(currTs);
                vehicleSupplementDto.setLastUpdUserId(irpSessionContext.getUserId());
                // The insert is logged only as an insert/after entry under the session transaction
                // id.
                _vehicleSupplementDao.insertVehicleSupplement(vehicleSupplementDto);
                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, vehicleSupplementDto.getString());
                isValid = true;
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleCommandService.insertVehicleSupForErrorCorrectionWhenAxf()  : ",
                    exception);
                throw new Exception(
                    "Exception at VehicleCommandService.insertVehicleSupForErrorCorrectionWhenAxf() : " +
                    exception.Message, exception);
            }

            logger.debug("Exiting VehicleCommandService.insertVehicleSupForErrorCorrectionWhenAxf()");
            // The method only returns true, because any failure leaves through the rethrow in the
            // catch.
            return isValid;
        }
    }
}
