/*
 * Carries out the vehicle-level writes of an error correction: adding or replacing a vehicle,
 * updating an existing vehicle and its registrant, undoing a vehicle correction, and bringing
 * attached document records in line with the screen. The entry points insertCorrVehicle,
 * updateVehicle and processUndo each open a read-committed TransactionScope and call Complete only
 * as the last step inside it, so an exception before that point rolls back the writes made inside
 * the scope. insertCorrVehicle and processUndo hand the core work to DoProcessor and UndoProcessor
 * and then write an activity-log entry. updateVehicle does its row updates itself, records before
 * and after images through IrpTransLog, and calls insertUpdateDocuments, which matches documents
 * by document type. Failures caught inside each try block are logged as fatal and rethrown as a
 * new Exception that keeps the original as the inner exception.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.ErrorCorrection.Service.Impl;
using IRPServiceLayer.Standard.ErrorCorrection.Util;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    /// <summary>
    /// Keeps no per-call state beyond its injected collaborators and the static logger, so every
    /// method reads its account, fleet, expiry, supplement and correction keys from the
    /// SessionContext it is given.
    /// </summary>
    public class VehicleErrorCorrectionCommandService : IVehicleErrorCorrectionCommandService
    {
        /// <summary>
        /// The null initializers never survive construction: the constructor assigns every one of
        /// these readonly fields from its matching parameter, without null checks.
        /// </summary>
        private readonly CorrectionDao _correctionDao = null;
        private readonly MileageDao _mileageDao = null;
        private readonly CorrectionMileageDao _correctionMileageDao = null;
        private readonly CorrectionOriginalMileageDao _correctionOriginalMileageDao = null;
        private readonly CorrectionSupplementDao _correctionSupplementDao = null;
        private readonly CorrectionOriginalVehicleSupplementDao _correctionOriginalVehicleSupplementDao = null;
        private readonly VehicleSupplementDao _vehicleSupplementDao = null;
        private readonly VehicleFeeDao _vehicleFeeDao = null;
        private readonly CorrectionOriginalVehicleFeeDao _correctionOriginalVehicleFeeDao = null;
        private readonly CorrectionOriginalWeightDao _correctionOriginalWeightDao = null;
        private readonly WeightGroupDao _weightGroupDao = null;
        private readonly WeightGroupSelectionDao _weightGroupSelectionDao = null;
        private readonly CorrectionOriginalWeightGroupDao _correctionOriginalWeightGroupDao = null;
        private readonly CorrectionOriginalSupplementDao _correctionOriginalSupplementDao = null;
        private readonly CorrectionVehicleSupplementDao _correctionVehicleSupplementDao = null;
        private readonly CorrectionVehicleDao _correctionVehicleDao = null;
        private readonly CorrectionRegistrantDao _correctionRegistrantDao = null;
        private readonly RegistrantDao _registrantDao = null;
        private readonly VehicleDao _vehicleDao = null;
        private readonly FleetVehicleDao _fleetVehicleDao = null;
        private readonly FleetDao _fleetDao = null;
        private readonly SupplementDao _supplementDao = null;
        private readonly UsdotAddrChangeDao _usdotAddrChangeDao = null;
        private readonly DoProcessor _doProcessor = null;
        /// <summary>
        /// Writes the transaction-log rows that updateVehicle and insertInToCorReg emit around each
        /// insert or update; a row is tagged "B" when it carries values read before a change and
        /// "A" when it carries values after it.
        /// </summary>
        private readonly IrpTransLog _irpTransLog;
        private readonly IVehicleCommandService _iVehicleCommandService;
        private readonly TransLog _transLog = null;
        private readonly ActivityLog _activityLog = null;
        private readonly McsDocumentDao _mcsDocumentDao;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao;
        private readonly ICommentCommandService _iCommentCommandService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        /// <summary>
        /// Must be initialised with the session through Init before processUndo is called on it;
        /// processUndo in this class makes that call first.
        /// </summary>
        private readonly UndoProcessor _undoProcessor;
        /// <summary>
        /// Static, so one logger is shared by every instance of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(VehicleErrorCorrectionCommandService));
        /// <summary>
        /// Receives every collaborator by constructor injection and stores it as given; nothing is
        /// created here, so callers control the DAO and service lifetimes.
        /// </summary>
        public VehicleErrorCorrectionCommandService(FleetVehicleDao fleetVehicleDao,
            MileageDao mileageDao, RegistrantDao registrantDao, FleetDao fleetDao, SupplementDao supplementDao, UsdotAddrChangeDao usdotAddrChangeDao, VehicleDao vehicleDao, VehicleFeeDao vehicleFeeDao, VehicleSupplementDao vehicleSupplementDao, WeightGroupDao weightGroupDao, WeightGroupSelectionDao weightGroupSelectionDao, CorrectionDao correctionDao, CorrectionMileageDao correctionMileageDao, CorrectionOriginalMileageDao correctionOriginalMileageDao, CorrectionOriginalSupplementDao correctionOriginalSupplementDao, CorrectionOriginalVehicleFeeDao correctionOriginalVehicleFeeDao, CorrectionOriginalVehicleSupplementDao correctionOriginalVehicleSupplementDao, CorrectionOriginalWeightDao correctionOriginalWeightDao, CorrectionOriginalWeightGroupDao correctionOriginalWeightGroupDao, CorrectionRegistrantDao correctionRegistrantDao, CorrectionSupplementDao correctionSupplementDao, CorrectionVehicleDao correctionVehicleDao, CorrectionVehicleSupplementDao correctionVehicleSupplementDao, McsDocumentDao mcsDocumentDao, McsDocumentRelIrpDao mcsDocumentRelIrpDao, IVehicleCommandService iVehicleCommandService, ICommentCommandService iCommentCommandService, IMcsEventLogCommandService iMcsEventLogCommandService, IDocumentQueryService iDocumentQueryService, DoProcessor doProcessor, TransLog transLog, ActivityLog activityLog, UndoProcessor undoProcessor, IrpTransLog irpTransLog)
        {
            _iMcsEventLogCommandService = iMcsEventLogCommandService;
            _iDocumentQueryService = iDocumentQueryService;
            _mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _iVehicleCommandService = iVehicleCommandService;

            _mcsDocumentDao = mcsDocumentDao;
            _fleetDao = fleetDao;
            _correctionDao = correctionDao;
            _correctionMileageDao = correctionMileageDao;
            _correctionOriginalMileageDao = correctionOriginalMileageDao;
            _correctionSupplementDao = correctionSupplementDao;
            _mileageDao = mileageDao;
            _supplementDao = supplementDao;
            _correctionOriginalVehicleSupplementDao = correctionOriginalVehicleSupplementDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _vehicleFeeDao = vehicleFeeDao;
            _correctionOriginalVehicleFeeDao = correctionOriginalVehicleFeeDao;
            _correctionOriginalWeightDao = correctionOriginalWeightDao;
            _weightGroupDao = weightGroupDao;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _correctionOriginalWeightGroupDao = correctionOriginalWeightGroupDao;
            _correctionOriginalSupplementDao = correctionOriginalSupplementDao;
            _correctionVehicleSupplementDao = correctionVehicleSupplementDao;
            _correctionVehicleDao = correctionVehicleDao;
            _correctionRegistrantDao = correctionRegistrantDao;
            _usdotAddrChangeDao = usdotAddrChangeDao;
            _registrantDao = registrantDao;
            _vehicleDao = vehicleDao;
            _fleetVehicleDao = fleetVehicleDao;
            _iCommentCommandService = iCommentCommandService;
            _doProcessor = doProcessor;
            _transLog = transLog;
            _activityLog = activityLog;
            _irpTransLog = irpTransLog;
            _undoProcessor = undoProcessor;
        }
        /// <summary>
        /// This method is used to insert vehicle details, vehicle supplements and veh fee records in error corr level.
        /// </summary>
        /// <param name="irpSessionContext"> session context object.</param>
        /// <param name="vehicleDto">VehicleDto object vehicle details to be displayed in vehicle screen.</param>
        /// <param name="registrantDto">RegistrantDto object.</param>
        /// <param name="corrVehSupDto">CorrectionVehicleSupplementDto object for tracking the supplement  info for vehicles.</param>
        /// <param name="corVehPmtCreditDtoList"> object of list of MCS_IR_COR_VEH_PMT_CREDIT.</param>
        public void insertCorrVehicle(SessionContext irpSessionContext, VehicleDto vehicleDto,
            RegistrantDto registrantDto,
            CorrectionVehicleSupplementDto corrVehSupDto,
            List<CorrectionVehiclePermitCreditDto> corVehPmtCreditDtoList,
            CorrectionSupplementDto corrSuppDto, string vehId, List<CommentDtoVO> commentList, List<DocumentsVo> allDocumetVos, List<McsIrCorRegOwnerAddrDto> regAddrDtoList, OldVehicleDto oldVehicleDto, CorrectionVehicleSuppFeeDto corrVehicleSuppFeeDto, string remoteAddr, McsEventLogDto overrideEventDto, UsdotAddrChangeDto changeAddrDto, string scanDocumentsNowOrLater)
        {
            // All of the vehicle, supplement, fee, comment, document, owner-address and USDOT work
            // is done by DoProcessor; this method only adds the transaction boundary, the optional
            // override event and the activity-log entry.
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.insertCorrVehicle()");
            DoProcessor doProcessor = _doProcessor;
            // The TimeSpan constructor takes hours, minutes and seconds, so the setting is read as
            // minutes: a TransactionTimeout of 10 lets the scope run for 10 minutes before it is
            // aborted.
            var opts = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
            };
            try
            {
                // TransactionScopeOption.Required joins a transaction the caller already has open,
                // or starts a new one, so these writes commit or roll back together with the
                // caller's.
                using (TransactionScope tsa = new TransactionScope(TransactionScopeOption.Required, opts))
                {
                    // remoteAddr and overrideEventDto are not passed to the processor; they are
                    // used only below, for the event log and the activity log.
                    doProcessor.insertCorrVehicle(irpSessionContext, vehicleDto, registrantDto, corrVehSupDto, corVehPmtCreditDtoList, corrSuppDto, vehId, commentList, allDocumetVos, regAddrDtoList, oldVehicleDto, corrVehicleSuppFeeDto, changeAddrDto , scanDocumentsNowOrLater);
                    // The override event is optional; its VehId is read from vehicleDto after the
                    // processor call, so it holds whatever vehicle id the DTO carries at that
                    // point.
                    if (overrideEventDto != null)
                    {
                        overrideEventDto.VehId = vehicleDto.VehicleID;
                        _iMcsEventLogCommandService.insertMcsEventLogDto(overrideEventDto, irpSessionContext);
                    }

                    // The activity label is chosen from the session: function "EOD" with vehicle
                    // supplement "AXV" gives "REPLACE VEHICLE", "EOD" with any other supplement
                    // gives "ADD VEHICLE", and any other function gives "DELETE VEHICLE". For
                    // example, function "eod" and supplement "AXT" yields "ADD VEHICLE", since
                    // both comparisons ignore case.
                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.getOfficeId(), irpSessionContext.WorkstationId, remoteAddr, (irpSessionContext.getIrpFunction().EqualsIgnoreCase("EOD") && irpSessionContext.getVehSupp().EqualsIgnoreCase("AXV")) ? "REPLACE VEHICLE" : (irpSessionContext.getIrpFunction().EqualsIgnoreCase("EOD") ? "ADD VEHICLE" : "DELETE VEHICLE"), irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), "",vehicleDto.VehicleID , irpSessionContext.IsInternal);
                    // Complete is the last statement in the scope, so an exception from the
                    // processor, the event log or the activity log leaves the scope incomplete and
                    // its writes are rolled back when it is disposed.
                    tsa.Complete();
                }


            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, so callers still get the
                // underlying stack trace behind the generic message.
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.insertCorrVehicle() while fetching Supplements : " + ex);
                throw new Exception("Exception at VehicleErrorcorrectionServiceImpl.insertCorrVehicle() while fetching Supplements : " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.insertCorrVehicle()");
        }

        /// <summary>
        /// Makes the stored documents for one vehicle (module "VEH") match the given list, keyed by
        /// document type. For example, if REG and INV are stored and the list holds REG and TTL,
        /// REG is updated in place under its stored number, TTL is inserted, and INV is deleted.
        /// The method opens no transaction of its own; when updateVehicle calls it, it runs inside
        /// updateVehicle's scope.
        /// </summary>
        public void insertUpdateDocuments(List<DocumentsVo> allDocuments, SessionContext context, int vehId)
        {
            logger.info("Entering VehicleErrorcorrectionServiceImpl.insertUpdateDocuments()");
            List<McsDocumentDto> mcsDocuments = new List<McsDocumentDto>();
            List<McsDocumentRelIrpDto> mcsDocumentRelIrps = new List<McsDocumentRelIrpDto>();
            try
            {
                // Each incoming document becomes a document row and a relation row, built in the
                // same order, both stamped with the session's account, office, user and
                // workstation and with the current time.
                foreach (var document in allDocuments)
                {
                    var mcsDocument = convertDocumentvoToMcsDocumentDto(document);
                    mcsDocument.AccountNbr = context.AccountNumber;
                    mcsDocument.ApplicationType = "IRP";
                    mcsDocument.LastUpdTs = DateTime.Now;
                    mcsDocument.OfficeId = context.OfficeId;
                    mcsDocument.LastUpdUserid = context.UserId;
                    mcsDocument.WorkStationId = context.WorkstationId;
                    mcsDocuments.Add(mcsDocument);

                    // The relation row ties the document to this fleet, expiry, supplement and
                    // vehicle under module "VEH"; its DocNbr starts as the screen's DocNo and may
                    // be replaced below.
                    var mcsDocumentRelIrp = convertDocumentVotoMcsDocumentRelIrp(document);
                    mcsDocumentRelIrp.AccountNbr = context.AccountNumber;
                    mcsDocumentRelIrp.FlExpCcyy = context.FleetExpCcYy;
                    mcsDocumentRelIrp.FlExpMm = context.FleetExpMm;
                    mcsDocumentRelIrp.FlNbr = context.FleetNumber;
                    mcsDocumentRelIrp.LastUpdTs = DateTime.Now;
                    mcsDocumentRelIrp.OfficeId = context.OfficeId;
                    mcsDocumentRelIrp.LastUpdUserid = context.UserId;
                    mcsDocumentRelIrp.VehId = vehId;
                    mcsDocumentRelIrp.ModuleName = "VEH";
                    mcsDocumentRelIrp.SupNbr = context.SupplementNbr;
                    mcsDocumentRelIrp.WorkStationId = context.WorkstationId;
                    mcsDocumentRelIrps.Add(mcsDocumentRelIrp);
                }

                // Reads the relation rows already stored for exactly this account, fleet, expiry,
                // supplement and vehicle, so documents belonging to other vehicles or supplements
                // are never matched or deleted.
                var existingDocument = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr, vehId, "VEH");

                // First pass, over the incoming documents: reuse the stored number when the type
                // already exists, otherwise insert new rows.
                foreach (var newDocument in mcsDocumentRelIrps)
                {
                    bool isMatched = false;
                    foreach (var existDocument in existingDocument)
                    {
                        // The type comparison ignores case and stops at the first hit, so if two
                        // incoming documents share a type, both resolve to the same stored row.
                        if (existDocument.DocType.EqualsIgnoreCase(newDocument.DocType))
                        {
                            isMatched = true;
                            newDocument.DocNbr = existDocument.DocNbr;
                            _mcsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(newDocument);
                            break;
                        }
                    }
                    // The first incoming document of the same type takes the relation row's DocNbr
                    // and is updated. For a matched type that number is the stored one copied just
                    // above; for an unmatched type it is still the screen's DocNo.
                    foreach (var newMcsDocument in mcsDocuments)
                    {
                        if (newMcsDocument.DocType.EqualsIgnoreCase(newDocument.DocType))
                        {
                            newMcsDocument.DocNbr = newDocument.DocNbr;                           
                            _mcsDocumentDao.updateMcsDocumentDto(newMcsDocument);

                            logger.info("McsDocumentDtoAfter : " + newMcsDocument.getString());
                            break;
                        }
                    }
                    // No stored row has this type, so the document row is inserted first and its
                    // relation row after it.
                    if(!isMatched)
                    {
                        foreach (var newMcsDocument in mcsDocuments)
                        {
                            if (newMcsDocument.DocType.EqualsIgnoreCase(newDocument.DocType))
                            {
                                _mcsDocumentDao.insertMcsDocumentDto(newMcsDocument);
                                // The relation row takes the document row's DocNbr as it stands
                                // after the insert call, so both rows carry the same number.
                                newDocument.DocNbr = newMcsDocument.DocNbr;
                                _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(newDocument);
                                logger.info("McsDocumentDto insert : " + newMcsDocument.getString());
                                break;
                            }
                        }
                    }
                }
                // Second pass, over the stored rows: any type that is absent from the incoming
                // list is removed. An empty incoming list therefore deletes every stored document
                // of this vehicle and supplement.
                foreach (var existDocument in existingDocument)
                {
                    bool isMatched = false;
                    foreach (var newDocument in mcsDocumentRelIrps)
                    {
                        if (existDocument.DocType.EqualsIgnoreCase(newDocument.DocType))
                        {
                            isMatched = true;
                            break;
                        }
                    }
                    if(!isMatched)
                    {
                        // The relation row is deleted before the document row it points to, using
                        // the stored DocNbr for both deletes.
                        _mcsDocumentRelIrpDao.deleteMcsDocumentRelIrpDto(existDocument.DocNbr);
                        _mcsDocumentDao.deleteMcsDocumentDto(existDocument.DocNbr);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleErrorcorrectionServiceImpl.insertUpdateDocuments():" + ex);
                throw new Exception("Exception in VehicleErrorcorrectionServiceImpl.insertUpdateDocuments():" + ex.Message, ex);
            }
            logger.info("Exiting VehicleErrorcorrectionServiceImpl.insertUpdateDocuments()");
        }
        /// <summary>
        /// Copies only the screen fields the document table needs; account, office and audit fields
        /// are stamped by the caller.
        /// </summary>
        private McsDocumentDto convertDocumentvoToMcsDocumentDto(DocumentsVo documentVo)
        {
            var mcsDocumentDto = new McsDocumentDto();
            mcsDocumentDto.DocNbr = documentVo.DocNo;
            // A blank reference number is stored as 0; otherwise the text is converted to a long,
            // so "12345" becomes 12345.
            mcsDocumentDto.DocRefNbr = documentVo.DocumentRefNo.isBlank() ? 0 : documentVo.DocumentRefNo.ConvertToLongInt();
            mcsDocumentDto.DocStatInd = documentVo.Status;
            mcsDocumentDto.DocType = documentVo.DocumentCode;
            mcsDocumentDto.QueueId = documentVo.QueueId;
            return mcsDocumentDto;
        }
        /// <summary>
        /// Only the number and type are copied; insertUpdateDocuments fills the account, fleet,
        /// vehicle and audit keys.
        /// </summary>
        private McsDocumentRelIrpDto convertDocumentVotoMcsDocumentRelIrp(DocumentsVo documentVo)
        {
            var mcsDocumentRelIrpDto = new McsDocumentRelIrpDto();
            mcsDocumentRelIrpDto.DocNbr = documentVo.DocNo;
            mcsDocumentRelIrpDto.DocType = documentVo.DocumentCode;
            return mcsDocumentRelIrpDto;
        }
        /// <summary>
        /// Copies a vehicle and its registrant into the correction tables under the session's
        /// correction UID. Each table gets its transaction-log entry before the insert, and no
        /// transaction scope is opened here, so atomicity depends on the caller's ambient
        /// transaction.
        /// </summary>
        public void insertInToCorReg(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.insertInToCorReg()");
            IrpTransLog irpTransLog = _irpTransLog;
            //varibale declaration
            int uid = irpSessionContext.getCorUid();
            try
            {
                //insert in to MCS_IR_COR_VEH
                CorrectionVehicleDto corrVehicleDto = convertCorVeh(vehicleDto, uid, irpSessionContext);
                // The "I"/"A" log entry is written before the row exists, using the DTO's string
                // form, so it records what is about to be inserted.
                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId, DBTablesNames.MCS_IR_COR_VEH, "I", "A", TransLog.VEHICLE, corrVehicleDto.getString());
                _correctionVehicleDao.insert(corrVehicleDto);

                CorrectionRegistrantDto corrregistrantDto = convertCorReg(registrantDto, uid, irpSessionContext);
                // The correction registrant is filed under the session's old supplement number,
                // which replaces any supplement number the conversion set.
                corrregistrantDto.setSupNo(irpSessionContext.getOldSupplementNbr());
                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId, DBTablesNames.MCS_IR_COR_REG, "I", "A", TransLog.VEHICLE, corrregistrantDto.getString());
                _correctionRegistrantDao.insertMcsIrCorRegDto(corrregistrantDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.insertInToCorReg() while fetching Supplements : " + ex);
                throw new Exception("Exception at VehicleErrorcorrectionServiceImpl.insertInToCorReg() while fetching Supplements : " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.insertInToCorReg()");
        }
        /// <summary>
        /// The initial new instance is discarded when the conversion succeeds; if the conversion
        /// throws, the error is rethrown with this method's name and the original as inner
        /// exception.
        /// </summary>
        private CorrectionVehicleDto convertCorVeh(VehicleDto tempVehicleDto, int uid, SessionContext irpSessionContext)
        {
            CorrectionVehicleDto corrVehicleDto = new CorrectionVehicleDto();
            try
            {
                corrVehicleDto = ConvertDtoToCorrectionDto.VehicleDtoToCorrectionVehicleDto(tempVehicleDto);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in VehicleErrorCorrectionQueryService.convertCorVeh():" + ex.Message, ex);
            }
            // These stamps run after the conversion, so they overwrite any UID, timestamp, user or
            // workstation copied from the source vehicle.
            corrVehicleDto.setCorUid(uid);
            corrVehicleDto.setLastUpdTs(DateTime.Now);
            corrVehicleDto.setLastUpdUserId(irpSessionContext.getUserId());
            corrVehicleDto.WorkStationId = irpSessionContext.WorkstationId;
            return corrVehicleDto;
        }
        /// <summary>
        /// Works like convertCorVeh, except that no workstation id is stamped on the registrant
        /// copy.
        /// </summary>
        private CorrectionRegistrantDto convertCorReg(RegistrantDto tempRegistrantDto, int uid, SessionContext irpSessionContext)
        {
            CorrectionRegistrantDto corrRegistrantDto = new CorrectionRegistrantDto();
            try
            {
                corrRegistrantDto = ConvertDtoToCorrectionDto.RegistrantDtoTocorrectionRegistrantDto(tempRegistrantDto);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in VehicleErrorCorrectionQueryService.convertCorReg():" + ex.Message, ex);
            }

            corrRegistrantDto.setCorUid(uid);
            corrRegistrantDto.setLastUpdTs(DateTime.Now);
            corrRegistrantDto.setLastUpdUserId(irpSessionContext.getUserId());
            return corrRegistrantDto;
        }
        /// <summary>
        /// This method is used to update MCS_IR_VEH, MCS_IR_COR_VEH_SUP and MCS_IR_REG details
        /// </summary>
        /// <param name="irpSessionContext"> session context object.</param>
        /// <param name="vehicleDto"> VehicleDto for updating MCS_IR_VEH.</param>
        /// <param name="registrantDto"> RegistrantDto for updating MCS_IR_REG.</param>
        /// <param name="correctionVehicleSupplementDto"> CorrectionVehicleSupplementDto for updating MCS_IR_COR_VEH_SUP.</param>
        /// <returns>boolean true if update done successfully otherwise returns false.</returns>
        public bool updateVehicle(SessionContext irpSessionContext, VehicleDto vehicleDto,
                                    RegistrantDto registrantDto, CorrectionVehicleSupplementDto correctionVehicleSupplementDto, List<CommentDtoVO> commentList, List<DocumentsVo> allDocumetVos, McsEventLogDto overrideEventDto,UsdotAddrChangeDto changeAddrDto ,string scanDocumentsNowOrLater)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.updateVehicle()");
            // status becomes true only after the scope is disposed without error, and every
            // exception is rethrown, so the method either returns true or throws.
            bool status = false;
            IrpTransLog irpTransLog = _irpTransLog;
            var opts = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
            };
            try
            {
                using (TransactionScope tsa = new TransactionScope(TransactionScopeOption.Required, opts))
                {
                    //doing updates in vehicle
                    int transactionId = irpSessionContext.TransectionId;
                    // The vehicle id comes from the correction supplement DTO, while the remaining
                    // keys come from the session.
                    int vehId = correctionVehicleSupplementDto.VehID;
                    int accountNumber = irpSessionContext.AccountNumber;
                    short fleetNumber = irpSessionContext.FleetNumber;
                    short flExpCcyy = irpSessionContext.FleetExpCcYy;
                    short flExpMm = irpSessionContext.FleetExpMm;
                    short supNo = irpSessionContext.SupplementNbr;
                    int uid = irpSessionContext.CorUid;
                    DateTime lastUpdTs = DateTime.Now;
                    //CR:23670 -VAD W229 - getting seqNo from veh_sup record
                    VehicleSupplementDto tmpVehSupDto = _vehicleSupplementDao.fetchVehicleSuppDetailsByVinInd(correctionVehicleSupplementDto.AccountNo, correctionVehicleSupplementDto.FleetNo, correctionVehicleSupplementDto.FltExpYr, correctionVehicleSupplementDto.FltExpM, correctionVehicleSupplementDto.SuppNo, vehicleDto.VIN);
                    // The sequence number is taken from the stored vehicle supplement matched by
                    // VIN under the DTO's own account, fleet, expiry and supplement; a null result
                    // would throw here, inside the scope, so nothing is committed.
                    int seqNo = tmpVehSupDto.SeqNo;
                    vehicleDto.SequenceNo = seqNo;
                    // Before the vehicle is written, it is marked shared and stamped with the
                    // session user and the single timestamp used for every write in this call.
                    vehicleDto.SharedFlag = "Y";
                    vehicleDto.LastUpdTs = lastUpdTs;
                    vehicleDto.LastUpdUserId = irpSessionContext.UserId;
                    _vehicleDao.updateVehicle(vehicleDto);

                    // The vehicle is logged once, after its update, as an "A" entry.
                    irpTransLog.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_VEH, "U", "A", TransLog.VEHICLE, vehicleDto.getString());
                    //Log the correction vehicle supplement record with old values
                    CorrectionVehicleSupplementDto corrvehSuppDto = _correctionVehicleSupplementDao.get(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(),
                       irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.OldSupplementNbr, irpSessionContext.CorUid, vehId);
                    // The "B" image is the correction supplement row read under the session's old
                    // supplement number and correction UID, taken before the update below changes
                    // it.
                    irpTransLog.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_COR_VEH_SUP,
                         "U", "B", TransLog.VEHICLE, corrvehSuppDto.getString());
                    //CR:23670 -VAD W229 - Setting NEW_PLATE_F = 'N' and NEW_STKR_F = blank from vehicle_supplement
                    correctionVehicleSupplementDto.NewPlateF = "N";
                    correctionVehicleSupplementDto.NewStkrF = "";
                    // The update uses the incoming DTO with the plate flag forced to "N" and the
                    // sticker flag cleared, regardless of what the screen sent.
                    _correctionVehicleSupplementDao.update(correctionVehicleSupplementDto);
                    
                    irpTransLog.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_COR_VEH_SUP,
                        "U", "A", TransLog.VEHICLE, correctionVehicleSupplementDto.getString());

                    //Update record in registrant

                    RegistrantDto regDto = _registrantDao.fetchRegistrantDetails(corrvehSuppDto.RegId);
                    // The registrant is located through the stored correction supplement's RegId;
                    // if the incoming registrant has a different id, the exception aborts the
                    // scope and rolls back the vehicle and supplement updates made so far.
                    if (regDto.RegID != registrantDto.RegID)
                        throw new Exception("Registrant details not mathch with earlier details");

                    // The "B" image of the registrant is logged here, but its matching "A" entry
                    // is written only at the very end of the scope.
                    irpTransLog.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_REG, "U", "B", TransLog.VEHICLE, regDto.getString());


                    //keep the gross weight, do not update the gross weight
                    if (Constants.IsCanadianJurisdiction)
                    {
                        // Gross weight is carried over from the stored registrant so the update
                        // cannot change it: the kilogram field for Canadian jurisdictions, the
                        // quantity field otherwise.
                        registrantDto.GrossWgtKgs = regDto.GrossWgtKgs;
                    }
                    else
                    {
                        registrantDto.setGrossWgtQ(regDto.getGrossWgtQ());
                    }
                    
                    registrantDto.setLastUpdUserId(irpSessionContext.UserId);
                    registrantDto.setLastUpdTs(lastUpdTs);
                    // A blank permit issue location or badge number in the session is stored as an
                    // empty string rather than copied through as blank text.
                    registrantDto.PortLocation = ((irpSessionContext.PermitIssueLocation.isNotBlank()) ? irpSessionContext.PermitIssueLocation : string.Empty);
                    registrantDto.BadgeNumber = ((irpSessionContext.BadgeNbr.isNotBlank()) ? irpSessionContext.BadgeNbr : string.Empty);
                    _registrantDao.updateRegistrant(registrantDto);

                    // Comments are saved against the vehicle with -1 as the document id and module
                    // "VEH", inside the same scope as the vehicle update.
                    int docId = -1;
                    int vehicleId = vehicleDto.getVehId();
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, commentList, vehicleId, (docId), "VEH", TransLog.VEHICLE);
                    // Scanning is considered only when at least one document was submitted.
                    if (allDocumetVos != null && allDocumetVos.Count > 0)
                    {
                        string redirectionUrl = "";
                        // With "Y" or "L", the session is loaded with the registrant's TIN, USDOT
                        // number and module name before the DMS lookup; any errors it returns are
                        // added to the session, and because the list is passed by ref it may be
                        // replaced.
                        if (scanDocumentsNowOrLater.EqualsIgnoreCaseOr("Y", "L"))
                        {
                            irpSessionContext.Tin = registrantDto.TIN;
                            irpSessionContext.UsdotNo = registrantDto.UsdotNo;
                            irpSessionContext.ModuleName = "VEHICLE";
                            // Start CR:5052 API - Improvement in DMS Scanning from IRP
                            irpSessionContext.AppErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(irpSessionContext, "IRP", "VIN", vehicleDto.VIN, out redirectionUrl, ref allDocumetVos));
                        }
                        // Only "Y" opens the DMS page now: the redirection URL is put on the
                        // session when it is not blank, while "L" only requests the URL.
                        if (scanDocumentsNowOrLater.EqualsIgnoreCaseOr("Y") && redirectionUrl.isNotBlank())
                        {
                            irpSessionContext.OpenDMSUrl = redirectionUrl;
                        }
                    }
                    // Runs inside this method's scope, so a failure while saving documents also
                    // rolls back the vehicle, supplement and registrant updates.
                    insertUpdateDocuments(allDocumetVos, irpSessionContext, vehicleId);
                    if (overrideEventDto != null)
                    {
                        overrideEventDto.VehId = vehicleId;
                        _iMcsEventLogCommandService.insertMcsEventLogDto(overrideEventDto, irpSessionContext);
                    }
                    // A submitted address change updates the stored row with the same account,
                    // expiry, fleet, supplement and USDOT number, or is inserted if none exists.
                    if (changeAddrDto != null)
                    {
                        UsdotAddrChangeDto existingChangeAddrDto = _usdotAddrChangeDao.getMcsIrUsdotAddrChangeDto(changeAddrDto.AccountNbr, changeAddrDto.FlExpCcyy, changeAddrDto.FlExpMm, changeAddrDto.FlNbr, changeAddrDto.SupNbr, changeAddrDto.UsdotNbr);
                        if (existingChangeAddrDto != null)
                        {
                            _iVehicleCommandService.updateUsdotAddrChangeDto(changeAddrDto, existingChangeAddrDto, irpSessionContext, TransLog.VEHICLE);
                        }
                        else
                        {
                            _iVehicleCommandService.insertUsdotAddrChangeDto(changeAddrDto, irpSessionContext, TransLog.VEHICLE);
                        }

                    }
                    else
                    {
                        // Without an address change, the delete is issued for the session's
                        // account, expiry, fleet and supplement with 0 in the USDOT-number
                        // position.
                        _iVehicleCommandService.deleteMcsIrUsdotAddrChangeDto(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getFleetNumber(), irpSessionContext.getSupplementNbr(), 0, irpSessionContext, TransLog.VEHICLE);
                    }


                    // Logging the registrant's "A" image last means it is written only when every
                    // step above has succeeded.
                    irpTransLog.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_REG, "U", "A", TransLog.VEHICLE, registrantDto.getString());
                    tsa.Complete();
                }
                // Reached only after tsa.Complete and the scope's disposal both ran without an
                // exception.
                status = true;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleErrorcorrectionServiceImpl.updateVehicle() " + ex);
                throw new Exception("VehicleErrorcorrectionServiceImpl.updateVehicle() - " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exit from -- VehicleErrorcorrectionServiceImpl.updateVehicle()");
            return status;
        }
        /// <summary>
        /// This method is to process undo operation 
        /// </summary>
        /// <param name="irpSessionContext"> session context to decide the backend processing</param>
        /// <param name="vehicleId"> vehicle id of the vehicle for composite fleet</param>
        /// <param name="commentList"> comment list to update in IRP_COMMENT</param>
        /// <param name="vehicleDto"> vehicle object to set comments in screen</param>
        /// <returns></returns>
        public AppErrors processUndo(SessionContext irpSessionContext, int vehicleId,
            List<CommentDtoVO> commentList, VehicleDto vehicleDto, string remoteAddr, string PlateStatus)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.processUndo()");
            UndoProcessor undoProcessor = _undoProcessor;
            // Init must come before processUndo so the processor works with this session's
            // context.
            undoProcessor.Init(irpSessionContext);

            // The undo is keyed by the session's old supplement number and correction UID,
            // together with the vehicle id passed in, not the one in vehicleDto.
            ErrorQuery query = new ErrorQuery(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getOldSupplementNbr(), irpSessionContext.getCorUid(), vehicleId);
            int docId = -1;
            int vehicleIdDB = vehicleDto.getVehId();
            // Comments are saved before this method's scope opens and outside the try block, so a
            // failed undo does not roll them back and an error here is not wrapped.
            _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, commentList, vehicleId, docId, "VEH", TransLog.VEHICLE);
            AppErrors appErrors = new AppErrors();
            var opts = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
            };
            try
            {
                using (TransactionScope tsa = new TransactionScope(TransactionScopeOption.Required, opts))
                {
                    // PlateStatus is passed through unchanged; this method does not inspect it.
                    undoProcessor.processUndo(query, PlateStatus);
                    // The label depends only on the vehicle supplement: "AVE", in any case, gives
                    // "ADD VEHICLE", and every other value gives "DELETE VEHICLE".
                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.getOfficeId(), irpSessionContext.WorkstationId, remoteAddr, (irpSessionContext.getVehSupp().EqualsIgnoreCase("AVE")) ? "ADD VEHICLE" : "DELETE VEHICLE", irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), "", vehicleId, irpSessionContext.IsInternal);
                    tsa.Complete();
                }

                //Check if there is any other canceled vehiclesupp with latest supnbr and add message CI-254
                VehicleSupplementDto vehSupDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(),
                                              irpSessionContext.getFleetExpMm(), vehicleId, new string[] { "VCF", "VCT" }, new string[] {});
                // This lookup runs after the undo has committed, so it sees the result of the
                // undo: a supplement with status "VCF" or "VCT" at the highest supplement number
                // adds an informational message instead of failing.
                if (vehSupDto != null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPERRCORR94));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.processUndo() while fetching Supplements : " + ex);
                throw new Exception("Exception at VehicleErrorcorrectionServiceImpl.processUndo() while fetching Supplements : " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.processUndo()");
            // The returned errors are empty unless the supplement lookup above found a record.
            return appErrors;
        }
    }
}
