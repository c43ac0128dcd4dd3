/*
 * Records error corrections for one vehicle on an IRP fleet supplement. It copies vehicle,
 * registrant, supplement and vehicle-supplement rows into correction tables, inserts the corrected
 * rows and, for some vehicle-supplement codes, writes live rows too. insertCorrVehicle settles the
 * vehicle and registrant ids, builds the correction registrant, and syncs comments and documents
 * through insertUpdateDocuments. It then calls insertInToCorrVehSupp, which writes
 * vehicle-supplement rows, adds fees via FillandinsertCorrVehSuppFee and copies results into later
 * supplements through subsequenceEffectOnSupplementsForDo. Branches follow the session's
 * vehicle-supplement code, its IRP function and the configured base jurisdiction, and most writes
 * are followed by an IrpTransLog entry.
 */
namespace IRPServiceLayer.ErrorCorrection.Service.Impl
{
    using IRPDataLayer.Standard.Dao;
    using System;
    using System.Collections.Generic;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Dto.Errorcorrection;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Util;
    using ConvertDtoToCorrectionDto = IRPServiceLayer.Standard.ErrorCorrection.Util.ConvertDtoToCorrectionDto;
    using DBTablesNames = Utility.Standard.Util.DBTablesNames;
    using IrpTransLog = IRPServiceLayer.Standard.Util.IrpTransLog;
    using IRPServiceLayer.Standard.Service.IQuery;
    using GenDataLayer.Standard.Dao;
    using IRPDataLayer.ErrorCorrection.Dao;
    using GenServiceLayer.Standard.Service.IQuery;
    using GenServiceLayer.Standard.Service.ICommand;
    using IRPServiceLayer.Standard.Service.ICommand;
    using ConvertCorrectionDtoToDto = IRPServiceLayer.Standard.ErrorCorrection.Util.ConvertCorrectionDtoToDto;
    using Utility.Standard.Vo.Enterprise;

    /// <summary>
    /// Keeps only injected DAOs and services plus one session slot set by Init. Each public method
    /// takes its own SessionContext and reads the account number, fleet number, fleet expiry year
    /// and month, supplement numbers and correction uid from it, so one instance can serve calls
    /// for different sessions.
    /// </summary>
    public class DoProcessor : ErrorProcessor
    {
        /// <summary>
        /// A single static logger is shared by every instance; its messages name the method that
        /// wrote them, and the catch blocks log at fatal level before rethrowing.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(DoProcessor));
        private readonly UsdotAddrChangeDao _usdotAddrChangeDao;
        private readonly FleetDao _fleetDao;
        private readonly IrpTransLog _irpTransLog;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly VehiclePermitCreditDao _vehiclePermitCreditDao;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IWeightGroupCommandService _iWeightGroupCommandService = null;
        private readonly IVehicleCommandService _iVehicleCommandService = null;
        private readonly IMileageQueryService _iMileageQueryService = null;
        private readonly McsDocumentDao _mcsDocumentDao = null;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao = null;
        private readonly CdSrvcFeeTypeDao _cdSrvcFeeTypeDao = null;
        private readonly McsIrCorRegOwnerAddrDao _mcsIrCorRegOwnerAddrDao = null;
        private readonly ICommentCommandService _iCommentCommandService = null;
        private readonly IDocumentQueryService _iDocumentQueryService = null;
        private readonly IDocumentCommandService _iDocumentCommandService = null;
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice = null;
        /// <summary>
        /// Not readonly, unlike the injected dependencies, because Init assigns it after
        /// construction.
        /// </summary>
        private SessionContext irpSessionContext = null;
        private readonly CorrectionFleetDao _correctionFleetDao = null;
        private readonly CorrectionVehiclePermitCreditDao _correctionVehiclePermitCreditDao = null;
        private readonly ExchRateDao _exchRateDao = null;
        private readonly McsIrRegOwnerAddrDao _mcsIrRegOwnerAddrDao = null;

        /// <summary>
        /// Receives every DAO and service the class needs. The sixteen DAOs in the base call go to
        /// ErrorProcessor, which supplies the fields this class uses without declaring them, such
        /// as _vehicleDao, _registrantDao, _correctionVehicleDao, _correctionSupplementDao and
        /// _correctionOriginalVehicleSupplementDao. The remaining dependencies are kept in the
        /// fields declared above.
        /// </summary>
        public DoProcessor(
            FleetDao fleetDao,
            UsdotAddrChangeDao usdotAddrChangeDao,
            VehicleDao vehicleDao,
            VehicleSupplementDao vehicleSupplementDao,
            CorrectionMileageDao correctionMileageDao,
            CorrectionDao correctionDao,
            IrpTransLog irpTransLog,
            RegistrantDao registrantDao,
            VehiclePermitCreditDao vehiclePermitCreditDao,
            CorrectionFleetDao correctionFleetDao,
            CorrectionOriginalMileageDao correctionOriginalMileageDao,
            WeightGroupDao weightGroupDao,
            CorrectionOriginalSupplementDao correctionOriginalSupplementDao,
            CorrectionOriginalVehicleDao correctionOriginalVehicleDao,
            CorrectionOriginalVehicleSupplementDao correctionOriginalVehicleSupplementDao,
            CorrectionOriginalWeightDao correctionOriginalWeightDao,
            CorrectionOriginalWeightGroupDao correctionOriginalWeightGroupDao,
            CorrectionRegistrantDao correctionRegistrantDao,
            CorrectionSupplementDao correctionSupplementDao,
            CorrectionVehicleDao correctionVehicleDao,
            CorrectionVehicleSuppFeeDao correctionVehicleSuppFeeDao,
            CorrectionVehicleSupplementDao correctionVehicleSupplementDao,
            CorrectionVehiclePermitCreditDao correctionVehiclePermitCreditDao,
            IWeightGroupQueryService iWeightGroupQueryService,
            IWeightGroupCommandService iWeightGroupCommandService,
            IVehicleCommandService iVehicleCommandService,
            IMileageQueryService iMileageQueryService,
            McsDocumentDao mcsDocumentDao,
            McsDocumentRelIrpDao mcsDocumentRelIrpDao,
            McsIrRegOwnerAddrDao mcsIrRegOwnerAddrDao,
            CdSrvcFeeTypeDao cdSrvcFeeTypeDao,
            McsIrCorRegOwnerAddrDao mcsIrCorRegOwnerAddrDao,
            ICommentCommandService iCommentCommandService,
            IDocumentQueryService iDocumentQueryService,
            IDocumentCommandService iDocumentCommandService,
            IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice,
            ExchRateDao exchRateDao
        )
            : base(
                registrantDao,
                vehicleDao,
                correctionDao,
                correctionMileageDao,
                correctionOriginalMileageDao,
                weightGroupDao,
                correctionOriginalSupplementDao,
                correctionOriginalVehicleDao,
                correctionOriginalVehicleSupplementDao,
                correctionOriginalWeightDao,
                correctionOriginalWeightGroupDao,
                correctionRegistrantDao,
                correctionSupplementDao,
                correctionVehicleDao,
                correctionVehicleSuppFeeDao,
                correctionVehicleSupplementDao
              )
        {
            // Dependencies are stored exactly as passed; a null one is first noticed when a method
            // that uses it runs.
            this._iDocumentCommandService = iDocumentCommandService;
            this._iDocumentQueryService = iDocumentQueryService;
            this._mcsIrCorRegOwnerAddrDao = mcsIrCorRegOwnerAddrDao;
            this._iVehicleCommandService = iVehicleCommandService;
            this._iMileageQueryService = iMileageQueryService;
            this._mcsDocumentDao = mcsDocumentDao;
            this._mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            this._mcsIrRegOwnerAddrDao = mcsIrRegOwnerAddrDao;
            this._cdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
            // _registrantDao is a field from ErrorProcessor; it is handed to the base constructor
            // and also assigned here.
            this._registrantDao = registrantDao;
            this._vehiclePermitCreditDao = vehiclePermitCreditDao;
            this._usdotAddrChangeDao = usdotAddrChangeDao;
            this._correctionFleetDao = correctionFleetDao;
            this._fleetDao = fleetDao;
            this._vehicleSupplementDao = vehicleSupplementDao;
            this._irpTransLog = irpTransLog;
            this._correctionVehiclePermitCreditDao = correctionVehiclePermitCreditDao;
            this._iWeightGroupQueryService = iWeightGroupQueryService;
            this._iWeightGroupCommandService = iWeightGroupCommandService;
            this._iCommentCommandService = iCommentCommandService;
            this._iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
            this._exchRateDao = exchRateDao;
        }

        public void Init(SessionContext irpSessionContext)
        {
            this.irpSessionContext = irpSessionContext;
        }

        /// <summary>
        /// Makes sure correction-table copies exist for every vehicle that the original supplement
        /// copy lists in the given weight group. For each such row, it adds the supplement header,
        /// the vehicle-supplement row, the vehicle and the registrant only when the correction
        /// table lacks them, so calling it twice for the same weight group adds nothing the second
        /// time. On normal completion the result is always null, so failures reach the caller only
        /// as exceptions.
        /// </summary>
        public AppErrors transferVehicleForWeightChange(SessionContext irpSessionContext, int weightGrpNbr)
        {
            long transectionId = irpSessionContext.getTransectionId();
            int corUid = irpSessionContext.getCorUid();
            int accountNumber = irpSessionContext.getAccountNumber();
            short fleetNumber = irpSessionContext.getFleetNumber();
            short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
            short fleetExpMm = irpSessionContext.getFleetExpMm();
            short supplementNbr = irpSessionContext.getSupplementNbr();
            short oldSupplementNbr = irpSessionContext.getOldSupplementNbr();

            IrpTransLog irpTransLog = _irpTransLog;
            CorrectionVehicleSupplementDto corrVehSuppDto = null;
            CorrectionVehicleDto correctionVehicleDto = null;
            CorrectionRegistrantDto correctionRegistrantDto = null;
            VehicleDto vehicleDetails = null;
            RegistrantDto registrantDto = null;
            try
            {
                // The rows come from the correction-original vehicle-supplement table and are
                // keyed by the old supplement number and the correction uid. They reflect the
                // fleet as it stood before the correction, limited to weightGrpNbr.
                CorrectionVehicleSupplementDto[] corrVehSuppDtoArray =
                    _correctionOriginalVehicleSupplementDao.fetchCorrOriVehDetailsForWeightChange(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, oldSupplementNbr, corUid, weightGrpNbr);
                // A null array is treated like an empty one, and the loop body does not run.
                for (int i = 0; corrVehSuppDtoArray != null && i < corrVehSuppDtoArray.Length; i++)
                {
                    // The supplement header is looked up under the row's own supplement number,
                    // which may differ from the session's. When the header is missing, the
                    // correction-original header for that number is inserted, so the vehicle rows
                    // below have a parent supplement.
                    CorrectionSupplementDto corrSuppDto = _correctionSupplementDao.get(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), corrVehSuppDtoArray[i].getSupNo(), irpSessionContext.getCorUid());
                    if (corrSuppDto == null)
                    {
                        CorrectionSupplementDto correctionOriginalSupplementDto = _correctionOriginalSupplementDao.get(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), corrVehSuppDtoArray[i].getSupNo(), irpSessionContext.getCorUid());
                        _correctionSupplementDao.insert(correctionOriginalSupplementDto);
                    }

                    // The existence check uses the full key of the row itself: account, fleet,
                    // expiry, supplement, correction uid and vehicle id. Only a missing row is
                    // inserted and logged as an after-image ("A") of an insert ("I").
                    corrVehSuppDto = _correctionVehicleSupplementDao.get(corrVehSuppDtoArray[i].getAccountNo(), corrVehSuppDtoArray[i].getFleetNo(), corrVehSuppDtoArray[i].getFltExpCcYy(), corrVehSuppDtoArray[i].getFltExpMm(), corrVehSuppDtoArray[i].getSupNo(), corrVehSuppDtoArray[i].getCorUid(), corrVehSuppDtoArray[i].getVehId());
                    if (corrVehSuppDto == null)
                    {
                        _correctionVehicleSupplementDao.insert(corrVehSuppDtoArray[i]);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_SUP, "I",
                             "A", "", corrVehSuppDtoArray[i].getString());
                    }

                    // The vehicle is keyed by correction uid, vehicle id and sequence number. A
                    // missing one is rebuilt from the live vehicle row at that exact sequence and
                    // stamped by convertCorVeh; unlike the supplement rows, it gets no
                    // transaction-log entry.
                    correctionVehicleDto = _correctionVehicleDao.get(corrVehSuppDtoArray[i].getCorUid(), corrVehSuppDtoArray[i].getVehId(), corrVehSuppDtoArray[i].getSeqNo());
                    if (correctionVehicleDto == null)
                    {
                        vehicleDetails = _vehicleDao.fetchVehicleDetails(corrVehSuppDtoArray[i].getVehId(), corrVehSuppDtoArray[i].getSeqNo());
                        CorrectionVehicleDto correctionVehicleDto2 = convertCorVeh(vehicleDetails, corUid, irpSessionContext);
                        _correctionVehicleDao.insert(correctionVehicleDto2);
                    }

                    // A missing correction registrant is built from the live registrant and filed
                    // under the old supplement number, matching how insertCorrVehicle files
                    // correction registrants.
                    correctionRegistrantDto = _correctionRegistrantDao.get(corrVehSuppDtoArray[i].getCorUid(), corrVehSuppDtoArray[i].getRegId());
                    if (correctionRegistrantDto == null)
                    {
                        registrantDto = _registrantDao.fetchRegistrantDetails(corrVehSuppDtoArray[i].getRegId());
                        CorrectionRegistrantDto correctionRegistrantDto2 = convertCorReg(registrantDto, corUid, irpSessionContext);
                        correctionRegistrantDto2.setSupNo(irpSessionContext.getOldSupplementNbr());
                        _correctionRegistrantDao.insertMcsIrCorRegDto(correctionRegistrantDto2);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message of the caught exception is carried into the new one.
                throw new Exception(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Main entry for adding or changing a vehicle inside a correction. The order matters.
        /// Registrant and vehicle ids are settled first, because every row written afterwards
        /// copies them. The correction vehicle and registrant are written before documents and
        /// comments, which are keyed by the final vehicle id. insertInToCorrVehSupp runs after the
        /// CVF branch has stored the old vehicle id it depends on. regAddrDtoList must not be null,
        /// because it is enumerated unconditionally near the end.
        /// </summary>
        public void insertCorrVehicle(SessionContext irpSessionContext,
            VehicleDto vehicleDto,
            RegistrantDto registrantDto,
            CorrectionVehicleSupplementDto corrVehSupDto,
            List<CorrectionVehiclePermitCreditDto> corVehPmtCreditDtoList,
            CorrectionSupplementDto corrSuppDto,
            string vehId,
            List<CommentDtoVO> commentList,
            List<DocumentsVo> allDocumetVos,
            List<Utility.Standard.Dto.Errorcorrection.McsIrCorRegOwnerAddrDto> regAddrDtoList,
            OldVehicleDto oldVehicleDto,
            CorrectionVehicleSuppFeeDto corrVehicleSuppFeeDto,
            UsdotAddrChangeDto changeAddrDto,
            string scanDocumentsNowOrLater)
        {
            Applogger.debug("Entered in -- DoProcessor.insertCorrVehicle()");
            IrpTransLog irpTransLog = _irpTransLog;
            int vehIdNew;
            int corUid = irpSessionContext.getCorUid();
            int accountNumber = irpSessionContext.getAccountNumber();
            short fleetNumber = irpSessionContext.getFleetNumber(); 
            short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
            short fleetExpMm = irpSessionContext.getFleetExpMm();
            short supplementNbr = irpSessionContext.getSupplementNbr();
            short oldSupplementNbr = irpSessionContext.getOldSupplementNbr();

            try
            {
                // A VIN lookup decides the vehicle path below. A null result means the VIN has no
                // live vehicle, so a new vehicle id is drawn; otherwise the existing id is reused
                // with a new sequence number.
                VehicleDto oldVehicleDetails = _vehicleDao.getVehicleDetails(vehicleDto.getVin());
                // addrRegId remembers the registrant id the caller passed in, so that owner
                // addresses can still be read from it after a CVF reset. For example, regId 500
                // with code CVF is reset to 0, a fresh id such as 901 is drawn, addresses are read
                // for 500 and later copied onto 901. A caller id of 0 draws a fresh id, and the
                // addresses are read for that new id.
                int newRegId = 0;
                int addrRegId = registrantDto.getRegId();
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "CVF"))
                {
                    registrantDto.setRegId(0);
                }

                if (!(registrantDto.getRegId() > 0))
                {
                    newRegId = _registrantDao.getRegId();
                    registrantDto.setRegId(newRegId);
                }
                if (!(addrRegId > 0))
                {
                    addrRegId = registrantDto.getRegId();
                }
                // The "P" and "M" owner-address rows are read here, before any new registrant row
                // exists. They are written back only in the AVE/CVF branch, under the final
                // registrant id.
                McsIrRegOwnerAddrDto mcsIrRegOwnerPhysicalAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", addrRegId);
                McsIrRegOwnerAddrDto mcsIrRegOwnerMailingAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", addrRegId);

                // For EOU with AXV, the local registrantDto is swapped for the stored registrant
                // when one is found. All later setters then act on that fetched object, and the
                // caller's instance is left alone.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOU") && StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "AXV"))
                {
                    RegistrantDto regDetails = _registrantDao.fetchRegistrantDetails(registrantDto.getRegId());
                    if (regDetails != null)
                    {
                        registrantDto = regDetails;
                    }
                }

                // The maximum weight group is read with the registrant's weight group and the old
                // supplement number. Only fleets that are not intrastate take values from it: the
                // quantity comes from this record, and the kilogram weight comes from getGVW for
                // the configured base jurisdiction.
                WeightGroupDto maxWeightGroup = new WeightGroupDto();
                maxWeightGroup = _weightGroupDao.fetchMaxWeightGroup(accountNumber, fleetNumber, registrantDto.getWgtGrpNo(), fleetExpCcYy, fleetExpMm, oldSupplementNbr);
                if (!irpSessionContext.IsIntrastateFleet)
                {
                    int grossWgtQ = maxWeightGroup.getMaxGrossWgtQ();
                    int grossWgtKgs = _iVehicleSupplementCommandSevice.getGVW(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, oldSupplementNbr,
                        registrantDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);
                    registrantDto.setLastUpdUserId(irpSessionContext.getUserId());
                    registrantDto.GrossWgtKgs = grossWgtKgs;
                    registrantDto.setGrossWgtQ(grossWgtQ);
                }

                // These supplement flags are reset to empty strings for every call, whatever the
                // caller set, and the office id is taken from the session.
                corrVehSupDto.ChngSupEffDTF = String.Empty;
                corrVehSupDto.Mcs150F = String.Empty;
                corrVehSupDto.MoreDocsF = String.Empty;
                corrVehSupDto.OfficeId = irpSessionContext.OfficeId;
                corrVehSupDto.OtherDocF = String.Empty;
                corrVehSupDto.SafeF = String.Empty;
                corrVehSupDto.ShortTermLeageFlag = String.Empty;
                corrVehSupDto.WaiveF = String.Empty;
                corrVehSupDto.FedVehUseTaxF = String.Empty;

                // This is the new-vehicle path. vehiTempId keeps the id the caller supplied before
                // it is overwritten, because the CVN copy below reads the live vehicle stored
                // under that earlier id.
                if (oldVehicleDetails == null)
                {
                    int vehiTempId = vehicleDto.getVehId();
                    vehIdNew = _vehicleDao.getNewVehId();
                    vehicleDto.setVehId(vehIdNew);
                    corrVehSupDto.setVehId(vehIdNew);
                    registrantDto.setVehId(vehIdNew);
                    // The new id and sequence number must be set on vehicleDto before
                    // convertCorVeh runs, because the conversion copies them into the correction
                    // vehicle row.
                    int nextSeqNoInVehID = _vehicleDao.getNextSeqNoInVehID(vehIdNew);
                    vehicleDto.setSeqNo(nextSeqNoInVehID);
                    corrVehSupDto.setSeqNo(nextSeqNoInVehID);
                    CorrectionVehicleDto corrVehDto = convertCorVeh(vehicleDto, corUid, irpSessionContext);
                    _correctionVehicleDao.insert(corrVehDto);
                    irpTransLog.insertTransLog(irpSessionContext, 0, DBTablesNames.MCS_IR_COR_VEH, "I", "A", "IVEH", corrVehDto.getString());
               
                    // For CVN, the vehicle found under the caller's original id is copied into the
                    // correction vehicle table as well. The correction table then holds both the
                    // new vehicle and the one it replaces.
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new String[] { "CVN" }))
                    {
                        CorrectionVehicleDto correctionVehicleDto20 = new CorrectionVehicleDto();
                        VehicleDto vehicleDetails2 = _vehicleDao.getAllVehicleDetails(vehiTempId);
                        correctionVehicleDto20 = ConvertDtoToCorrectionDto.VehicleDtoToCorrectionVehicleDto(vehicleDetails2);
                        correctionVehicleDto20.setCorUid(corUid);
                        correctionVehicleDto20.WorkStationId = irpSessionContext.WorkstationId;
                        _correctionVehicleDao.insert(correctionVehicleDto20);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH, "I", "A", "IVEH",
                            correctionVehicleDto20.getString());
                    }
                }
                else
                {
                    // This is the known-VIN path. The live vehicle id is kept and the next
                    // sequence number under it is used. The corrected row is written to both the
                    // correction and the correction-original vehicle tables, so the original
                    // snapshot also contains the new sequence.
                    vehIdNew = oldVehicleDetails.getVehId();
                    vehicleDto.setVehId(vehIdNew);
                    int nextSeqNoInVehID2 = _vehicleDao.getNextSeqNoInVehID(vehIdNew);
                    vehicleDto.setSeqNo(nextSeqNoInVehID2);
                    registrantDto.setVehId(vehIdNew);
                    corrVehSupDto.setVehId(vehIdNew);
                    corrVehSupDto.setSeqNo(nextSeqNoInVehID2);
                    CorrectionVehicleDto correctionVehicleNew = convertCorVeh(vehicleDto, corUid, irpSessionContext);
                    _correctionVehicleDao.insert(correctionVehicleNew);
                    irpTransLog.insertTransLog(irpSessionContext, 0, DBTablesNames.MCS_IR_COR_VEH, "I", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, correctionVehicleNew.getString());
                    _correctionOriginalVehicleDao.insert(correctionVehicleNew);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_ORI_VEH, "I", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, correctionVehicleNew.getString());
                }
                // The registrant id is copied only here, after any reset or new allocation above,
                // so the vehicle supplement always points at the final registrant.
                corrVehSupDto.setRegId(registrantDto.getRegId());

                // The USD purchase amount is the CAD amount times the rate for the purchase date.
                // For example, rate 0.75 and 2000 CAD give 1500. A rate of zero or below copies
                // the CAD amount unchanged.
                decimal exRate = _exchRateDao.getCurrentExchangeRate(registrantDto.PurchaseDt);
                if (exRate > 0.0m) registrantDto.PurchaseMUsd = exRate * registrantDto.PurchaseMCad;
                else registrantDto.PurchaseMUsd = registrantDto.PurchaseMCad;

                // The conversion runs after the exchange-rate step so the USD amount reaches the
                // correction registrant. The row is filed under the old supplement number, like
                // every correction registrant written here.
                CorrectionRegistrantDto correctionRegistrantDtoNew = convertCorReg(registrantDto, corUid, irpSessionContext);
                correctionRegistrantDtoNew.setSupNo(irpSessionContext.getOldSupplementNbr());
                
                // For the four replacement codes, plate state is inherited from the vehicle's
                // highest-numbered live supplement. If that row's plate flag is "A" or "N", the
                // flag becomes "N", and plate number, type and year are copied only when neither
                // side is personalized ("Y" or "E"). If only the old side is personalized, the
                // flag becomes "Y". For other old flags, a non-personalized vehicle gets "Y" and a
                // personalized one "N".
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new String[]{ "CVF", "CVN", "CFF", "CFN" }))
                {
                    VehicleSupplementDto vehicleSupplementForMaxSupNbr = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(corrVehSupDto.getAccountNo(), corrVehSupDto.getFleetNo(), corrVehSupDto.getFltExpCcYy(), corrVehSupDto.getFltExpMm(), corrVehSupDto.getVehId());
                    if (vehicleSupplementForMaxSupNbr != null)
                    {
                        RegistrantDto regDetails2 = _registrantDao.fetchRegistrantDetails(vehicleSupplementForMaxSupNbr.getRegId());
                        // Comparisons written with == on strings match the exact characters, case
                        // included, unlike the StringUtil checks around them.
                        if (vehicleSupplementForMaxSupNbr.getNewPlateF() == "A" || vehicleSupplementForMaxSupNbr.getNewPlateF() == "N")
                        {
                            corrVehSupDto.setNewPlateF("N");
                            if (!StringUtil.equalsIgnoreCaseOr(corrVehSupDto.getPersonalizedF(), new String[]{ "Y", "E" }) && !StringUtil.equalsIgnoreCaseOr(vehicleSupplementForMaxSupNbr.getPersonalizedF(), new String[]{ "Y", "E" }))
                            {
                                correctionRegistrantDtoNew.setPlateNbr(regDetails2.getPlateNbr());
                                correctionRegistrantDtoNew.setPlateType(regDetails2.getPlateType());
                                correctionRegistrantDtoNew.setPlateCcYy(regDetails2.getPlateCcYy());
                            }
                            else if (!StringUtil.equalsIgnoreCaseOr(corrVehSupDto.getPersonalizedF(), new String[]{ "Y", "E" }) && StringUtil.equalsIgnoreCaseOr(vehicleSupplementForMaxSupNbr.getPersonalizedF(), new String[]{ "Y", "E" }))
                            {
                                corrVehSupDto.setNewPlateF("Y");
                            }
                        }
                        else
                        {
                            if (!StringUtil.equalsIgnoreCaseOr(corrVehSupDto.getPersonalizedF(), new String[]{ "Y", "E" }))
                            {
                                corrVehSupDto.setNewPlateF("Y");
                            }
                            else
                            {
                                corrVehSupDto.setNewPlateF("N");
                            }
                        }
                        // Inventory assignment, trailer fee invoice date and the trailer last-fee
                        // year are copied whenever a highest supplement exists, whichever plate
                        // branch ran.
                        corrVehSupDto.setInvAssignf(vehicleSupplementForMaxSupNbr.getInvAssignf());
                        corrVehSupDto.setTrlFeeInvDate(vehicleSupplementForMaxSupNbr.getTrlFeeInvDate());
                        correctionRegistrantDtoNew.setTrlLstFeeCcYy(regDetails2.getTrlLstFeeCcYy());
                    }
                }
                // Comments are stored against the final vehicle id with sequence number -1, under
                // module "VEH".
                int vehSeqNo = -1;
                int vehIdNew2 = vehicleDto.getVehId();
                _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, commentList, vehIdNew2, vehSeqNo, "VEH", GenServiceLayer.Standard.Util.TransLog.VEHICLE);
                // Scanning runs only when documents exist. "Y" and "L" both ask the document
                // service for a scan redirection and add any returned errors to the session. Only
                // "Y" with a non-blank URL stores that URL for the caller to open. The list is
                // passed by ref, so the service may hand back a different list.
                if (allDocumetVos != null && allDocumetVos.Count > 0)
                {
                    string openScanFiles = "";
                    if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, new string[] { "Y", "L" }))
                    {
                        irpSessionContext.Tin = registrantDto.TIN;
                        irpSessionContext.UsdotNo = registrantDto.UsdotNo;
                        irpSessionContext.ModuleName = "VEHICLE";
                        irpSessionContext.AppErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(irpSessionContext, "IRP", "VIN", vehicleDto.VIN, out openScanFiles, ref allDocumetVos));
                    }
                    if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, new string[] { "Y" }) && StringUtil.isNotBlank(openScanFiles))
                    {
                        irpSessionContext.OpenDMSUrl = openScanFiles;
                    }
                }

                // Documents are synced against the final vehicle id. A null list becomes an empty
                // one, and insertUpdateDocuments then deletes every document link already stored
                // for this vehicle and supplement.
                insertUpdateDocuments(allDocumetVos ?? new List<DocumentsVo>(), irpSessionContext, corrVehSupDto.VehID);
                // For AXV, the vehicle being exchanged out is copied into the correction tables.
                // Its previous supplement row gives the sequence number and registrant id. The
                // vehicle at that sequence and its registrant are converted, and the registrant is
                // filed under the old supplement number. getOldVehId is parsed with
                // Convert.ToInt32, where a null string gives 0 and non-numeric text throws.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "AXV"))
                {
                    string oldVehIdString = irpSessionContext.getOldVehId();
                    CorrectionVehicleSupplementDto corrVehSuppDto = null;
                    corrVehSuppDto = _correctionOriginalVehicleSupplementDao.getPreviouesSuppVeh(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, oldSupplementNbr, corUid, Convert.ToInt32(oldVehIdString));
                    int seqNo = corrVehSuppDto.getSeqNo();
                    int regId = corrVehSuppDto.getRegId();
                    VehicleDto vehTemp = _vehicleDao.fetchVehicleDetails(Convert.ToInt32(oldVehIdString), seqNo);
                    CorrectionVehicleDto correctionVehicleTemp = convertCorVeh(vehTemp, corUid, irpSessionContext);
                    _correctionVehicleDao.insert(correctionVehicleTemp);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH, "I", "A", "IVEH", correctionVehicleTemp.getString());
                    RegistrantDto regTemp = _registrantDao.fetchRegistrantDetails(regId);
                    CorrectionRegistrantDto correctionRegistrantTemp = convertCorReg(regTemp, corUid, irpSessionContext);
                    correctionRegistrantTemp.setSupNo(irpSessionContext.getOldSupplementNbr());

                    // When the new vehicle takes a new plate, its correction registrant loses the
                    // plate number, type, year and sticker, while keeping the permanent cab-card
                    // flag of the old registrant. The sticker number is also cleared on
                    // registrantDto, which the AVE/CVF branch may write to the live table.
                    if (corrVehSupDto.getNewPlateF() == "Y")
                    {
                        correctionRegistrantDtoNew.setPlateCcYy("");
                        correctionRegistrantDtoNew.setPlateNbr("");
                        correctionRegistrantDtoNew.setPlateType("");
                        correctionRegistrantDtoNew.CcPermnentF = correctionRegistrantTemp.CcPermnentF;
                        correctionRegistrantDtoNew.setStkrNbr(String.Empty);
                        correctionRegistrantDtoNew.setStkrCcYy("");
                        registrantDto.setStkrNbr("");
                    }

                    // For EOD, the new registrant carries the old plate. Plate year and type come
                    // along only when the plate number is not empty. Issue date, effective date,
                    // permanent flag and sticker type are always copied, and the sticker number
                    // and year are copied unless a new plate was chosen.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD"))
                    {
                        correctionRegistrantDtoNew.setPlateNbr(correctionRegistrantTemp.getPlateNbr());
                        if (!StringUtil.isEmpty(correctionRegistrantDtoNew.PlateNbr))
                        {
                            correctionRegistrantDtoNew.setPlateCcYy(correctionRegistrantTemp.getPlateCcYy());
                            correctionRegistrantDtoNew.setPlateType(correctionRegistrantTemp.getPlateType());
                        }
                        else
                        {
                            correctionRegistrantDtoNew.setPlateCcYy("");
                            correctionRegistrantDtoNew.setPlateType("");
                        }
                        // When neither a new plate nor an existing plate was chosen, the whole
                        // plate identity and the trailer last-fee year are taken from the old
                        // registrant.
                        if (corrVehSupDto.NewPlateF != "Y" && corrVehSupDto.ExistingPlateF != "Y")
                        {
                            correctionRegistrantDtoNew.PlateNbr = correctionRegistrantTemp.PlateNbr;
                            correctionRegistrantDtoNew.setPlateCcYy(correctionRegistrantTemp.getPlateCcYy());
                            correctionRegistrantDtoNew.setPlateType(correctionRegistrantTemp.getPlateType());
                            correctionRegistrantDtoNew.TrlLstFeeCcYy = correctionRegistrantTemp.getTrlLstFeeCcYy();
                        }
                        correctionRegistrantDtoNew.setRegIssDt(correctionRegistrantTemp.getRegIssDt());
                        correctionRegistrantDtoNew.setRegEffDt(correctionRegistrantTemp.getRegEffDt());
                        correctionRegistrantDtoNew.setCcPermnentF(correctionRegistrantTemp.getCcPermnentF());
                        if (corrVehSupDto.getNewPlateF() == "Y")
                        {
                            correctionRegistrantDtoNew.setStkrNbr(String.Empty);
                            correctionRegistrantDtoNew.setStkrCcYy(String.Empty);
                        }
                        else
                        {
                            correctionRegistrantDtoNew.setStkrNbr(correctionRegistrantTemp.getStkrNbr());
                            correctionRegistrantDtoNew.setStkrCcYy(correctionRegistrantTemp.getStkrCcYy());
                        }
                        correctionRegistrantDtoNew.setStkrType(correctionRegistrantTemp.getStkrType());
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOU"))
                    {
                        // For EOU, the cab-card issue date and registration issue date are reset
                        // to DateTime.MinValue.
                        correctionRegistrantDtoNew.CabCardIssueDate = DateTime.MinValue;
                        correctionRegistrantDtoNew.setRegIssDt(DateTime.MinValue);
                    }
                    // The old registrant's correction row is inserted first. The new registrant's
                    // issue date is then reset to DateTime.MinValue for every AXV function, which
                    // overrides the EOD copy above.
                    _correctionRegistrantDao.insertMcsIrCorRegDto(correctionRegistrantTemp);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_REG, "I", "A", "IVEH", correctionRegistrantTemp.getString());
                    correctionRegistrantDtoNew.setRegIssDt(DateTime.MinValue);
                }
                correctionRegistrantDtoNew.OfficeId = irpSessionContext.OfficeId;
                // For AVE with an existing plate, the trailer last-fee year is taken from the
                // previous-year registrant, but only when its plate number matches the new one,
                // ignoring case.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new String[] { "AVE" }) && StringUtil.equalsIgnoreCase(corrVehSupDto.ExistingPlateF, "Y"))
                {
                    RegistrantDto oldRegistrarntDto = _iVehicleCommandService.getOldYearRegistarntDto(corrVehSupDto, vehicleDto);
                    if (oldRegistrarntDto != null && StringUtil.equalsIgnoreCase(oldRegistrarntDto.PlateNbr, correctionRegistrantDtoNew.PlateNbr))
                        correctionRegistrantDtoNew.TrlLstFeeCcYy = oldRegistrarntDto.TrlLstFeeCcYy;
                }
                // The new correction registrant is inserted on every path and logged with the
                // session's transaction id.
                _correctionRegistrantDao.insertMcsIrCorRegDto(correctionRegistrantDtoNew);
                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_REG, "I", "A", "IVEH", correctionRegistrantDtoNew.getString());

                // Storing vehId as the old vehicle id here is what lets insertInToCorrVehSupp take
                // its CVF branch, which requires getOldVehId() to be non-null.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "CVF"))
                {
                    irpSessionContext.setOldVehId(vehId);
                }
                // Only AVE and CVF also write live rows: the vehicle, the registrant, the owner
                // addresses and the lease addresses, each stamped with user, time and office.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(),
                    new String[] { "AVE", "CVF" }))
                {
                    vehicleDto.setLastUpdUserId(irpSessionContext.getUserId());
                    vehicleDto.setLastUpdTs(DateTime.Now);
                    _vehicleDao.insertVehicle(vehicleDto);
                    vehicleDto.OfficeId = irpSessionContext.OfficeId;
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH, "I", "A", "IVEH", vehicleDto.getString());

                    registrantDto.setLastUpdUserId(irpSessionContext.getUserId());
                    registrantDto.setLastUpdTs(DateTime.Now);
                    // The gross weight in kilograms is taken from the correction registrant. That
                    // value came from registrantDto when convertCorReg ran, after the weight step
                    // above.
                    registrantDto.GrossWgtKgs = correctionRegistrantDtoNew.GrossWgtKgs;
                    registrantDto.OfficeId = irpSessionContext.OfficeId;
                    registrantDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                    registrantDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                    _registrantDao.insertRegistrant(registrantDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "I", "A", "IVEH", registrantDto.getString());

                    // Owner addresses read earlier under addrRegId are re-inserted under the final
                    // registrant id, except when the base jurisdiction is "ON". A missing "P" or
                    // "M" record is skipped.
                    if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                    {
                        if (mcsIrRegOwnerPhysicalAddrDto != null)
                        {
                            mcsIrRegOwnerPhysicalAddrDto.RegId = registrantDto.RegID;
                            mcsIrRegOwnerPhysicalAddrDto.LastUpdTs = DateTime.Now;
                            mcsIrRegOwnerPhysicalAddrDto.LastUpdUserid = irpSessionContext.UserId;
                            mcsIrRegOwnerPhysicalAddrDto.WorkStationId = irpSessionContext.WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(mcsIrRegOwnerPhysicalAddrDto);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", "IVEH", mcsIrRegOwnerPhysicalAddrDto.getString());
                        }
                        if (mcsIrRegOwnerMailingAddrDto != null)
                        {
                            mcsIrRegOwnerMailingAddrDto.RegId = registrantDto.RegID;
                            mcsIrRegOwnerMailingAddrDto.LastUpdTs = DateTime.Now;
                            mcsIrRegOwnerMailingAddrDto.LastUpdUserid = irpSessionContext.UserId;
                            mcsIrRegOwnerMailingAddrDto.WorkStationId = irpSessionContext.WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(mcsIrRegOwnerMailingAddrDto);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", "IVEH", mcsIrRegOwnerMailingAddrDto.getString());
                        }
                    }

                    //VehRegOwner Lease Addr Insert

                    foreach (var regAddrDto in regAddrDtoList)
                    {
                        // Each lease address is stamped with the final registrant id, the
                        // correction uid and the session's audit fields, converted to the live
                        // address type and inserted. The conversion runs again only to produce the
                        // log text.
                        regAddrDto.RegId = registrantDto.RegID;
                        regAddrDto.CorUid = irpSessionContext.CorUid;
                        regAddrDto.OfficeId = irpSessionContext.getOfficeId();
                        regAddrDto.LastUpdTs = DateTime.Now;
                        regAddrDto.LastUpdUserid = irpSessionContext.UserId;
                        regAddrDto.WorkStationId = irpSessionContext.WorkstationId;
                        _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(ConvertCorrectionDtoToDto.McsIrCorRegOwnerAddDtoToMcsIrRegOwnerAddrDto(regAddrDto));
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", "IVEH", ConvertCorrectionDtoToDto.McsIrCorRegOwnerAddDtoToMcsIrRegOwnerAddrDto(regAddrDto).getString());

                    }
                }
                VehicleSupplementDto corrVehSuppDto2 = null;

                // corrVehSuppDto2 is filled only when insertInToCorrVehSupp takes its general
                // branch and writes a live vehicle-supplement row; it stays null otherwise.
                insertInToCorrVehSupp(irpSessionContext, corrVehSupDto, corVehPmtCreditDtoList, corrSuppDto, oldVehicleDto, ref corrVehSuppDto2);

                //Usdot Addr Change
                if (changeAddrDto != null)
                {
                    // A USDOT address change is upserted: it is looked up by account, expiry,
                    // fleet, supplement and USDOT number, then updated if found or inserted if
                    // not. With no change supplied, the service is asked to delete the record for
                    // the session's current supplement, with 0 in the USDOT slot.
                    var existingUsdotAddrChange = _usdotAddrChangeDao.getMcsIrUsdotAddrChangeDto(changeAddrDto.AccountNbr,
                        changeAddrDto.FlExpCcyy, changeAddrDto.FlExpMm, changeAddrDto.FlNbr, changeAddrDto.SupNbr, changeAddrDto.UsdotNbr);
                    if (existingUsdotAddrChange != null)
                    {
                        _iVehicleCommandService.updateUsdotAddrChangeDto(changeAddrDto, existingUsdotAddrChange, irpSessionContext, GenServiceLayer.Standard.Util.TransLog.VEHICLE);
                    }
                    else
                    {
                        _iVehicleCommandService.insertUsdotAddrChangeDto(changeAddrDto, irpSessionContext, GenServiceLayer.Standard.Util.TransLog.VEHICLE);
                    }
                }
                else
                {
                    _iVehicleCommandService.deleteMcsIrUsdotAddrChangeDto(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getFleetNumber(), irpSessionContext.getSupplementNbr(), 0, irpSessionContext, GenServiceLayer.Standard.Util.TransLog.VEHICLE);
                }

                //Permit Fee
                if (corrVehicleSuppFeeDto != null)
                {
                    // The permit fee row takes its keys from the correction vehicle supplement, so
                    // it lines up with the vehicle id and supplement number written above.
                    corrVehicleSuppFeeDto.LastUpdTs = DateTime.Now;
                    corrVehicleSuppFeeDto.LastUpdUserid = irpSessionContext.UserId;
                    corrVehicleSuppFeeDto.OfficeId = irpSessionContext.OfficeId;
                    corrVehicleSuppFeeDto.VehicleId = corrVehSupDto.VehID;
                    corrVehicleSuppFeeDto.setCorUid(corrVehSupDto.getCorUid());
                    corrVehicleSuppFeeDto.AccountNbr = corrVehSupDto.AccountNo;
                    corrVehicleSuppFeeDto.FltNbr = corrVehSupDto.FleetNo;
                    corrVehicleSuppFeeDto.FltExpMm = corrVehSupDto.FltExpM;
                    corrVehicleSuppFeeDto.FltExpCcyy = corrVehSupDto.FltExpYr;
                    corrVehicleSuppFeeDto.SuppNbr = corrVehSupDto.SuppNo;
                    corrVehicleSuppFeeDto.WorkStationId = irpSessionContext.WorkstationId;
                    // With no fee type, the caller's fee row itself is not inserted, although the
                    // STFPL step below may still run.
                    if (corrVehicleSuppFeeDto.AdmFeeType != null)
                    {
                        _correctionVehicleSuppFeeDao.insertCorrVehicleSupplementFee(corrVehicleSuppFeeDto);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_SUP_FEE, "I", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, corrVehicleSuppFeeDto.getString());
                    }

                    // Outside base jurisdiction "ON", an extra STFPL fee row is written.
                    // corrVehSuppFeeDto is the same object as corrVehicleSuppFeeDto, so changing
                    // its type and amounts also changes the caller's object. For example, with
                    // AdmFeeM 25, OrigAdmFeeM 30, a sales-tax-exempt "Y" fleet and an STFPL amount
                    // of 4, the STFPL row stores 4 and 4, and the object ends with AdmFeeM 34 and
                    // type "STFPL".
                    if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                    {
                      
                        FleetDto fleetDto =  _fleetDao.fetchFleet(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm());
                        // The exemption flag is trimmed before comparison, so the fleet record and
                        // its SalesTaxExemptF must be present.
                        decimal adminFeeAmt = (fleetDto.SalesTaxExemptF.Trim() == "Y") ? corrVehicleSuppFeeDto.OrigAdmFeeM : corrVehicleSuppFeeDto.AdmFeeM;

                        CdSrvcFeeTypeDto cdSrvcFeeTypeDto = _cdSrvcFeeTypeDao.FetchRecordByAdminFeeType("STFPL");
                        // With no STFPL fee-type record, the extra row is inserted with amount
                        // 0.00.
                        decimal stfplAmount = 0.00m;
                        if (cdSrvcFeeTypeDto != null)
                        {
                            stfplAmount = cdSrvcFeeTypeDto.SrvcFeeAmt;
                        }
                        CorrectionVehicleSuppFeeDto corrVehSuppFeeDto = corrVehicleSuppFeeDto;
                        corrVehSuppFeeDto.AdmFeeType = "STFPL";
                        corrVehSuppFeeDto.AdmFeeM = stfplAmount;
                        corrVehSuppFeeDto.OrigAdmFeeM = stfplAmount;
                        _correctionVehicleSuppFeeDao.insertCorrVehicleSupplementFee(corrVehSuppFeeDto);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_SUP_FEE, "I", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, corrVehSuppFeeDto.getString());
                        corrVehicleSuppFeeDto.AdmFeeM = adminFeeAmt + stfplAmount;                      
                    }
                }
                // Lease addresses are written to the correction address table on every path, not
                // only AVE/CVF, again under the final registrant id and correction uid.
                List<McsIrRegOwnerAddrDto> mcsIrRegOwnerAddrDtoList = new List<McsIrRegOwnerAddrDto>();

                foreach (var regAddrDto in regAddrDtoList)
                {
                    regAddrDto.RegId = registrantDto.RegID;
                    regAddrDto.CorUid = irpSessionContext.CorUid;
                    regAddrDto.OfficeId = irpSessionContext.getOfficeId();
                    regAddrDto.LastUpdTs = DateTime.Now;
                    regAddrDto.LastUpdUserid = irpSessionContext.UserId;
                    regAddrDto.WorkStationId = irpSessionContext.WorkstationId;
                    _mcsIrCorRegOwnerAddrDao.insertMcsIrCorRegOwnerAddrDto(regAddrDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_REG_OWNER_ADDR, "I", "A", "IVEH", ConvertCorrectionDtoToDto.McsIrCorRegOwnerAddDtoToMcsIrRegOwnerAddrDto(regAddrDto).getString());
                    mcsIrRegOwnerAddrDtoList.Add(ConvertCorrectionDtoToDto.McsIrCorRegOwnerAddDtoToMcsIrRegOwnerAddrDto(regAddrDto));

                }

            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown with the method name prefixed and the original
                // exception kept as the inner exception.
                Applogger.fatal("Exception in DoProcessor.insertCorrVehicle() -", ex);
                throw new Exception("Exception in DoProcessor.insertCorrVehicle() -" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Maps a scanned-document entry to a document row. A blank reference number becomes 0;
        /// otherwise it is parsed as a long, so "12345" becomes 12345.
        /// </summary>
        private McsDocumentDto convertDocumentvoToMcsDocumentDto(DocumentsVo documentVo)
        {
            McsDocumentDto mcsDocumentDto = new McsDocumentDto();
            mcsDocumentDto.DocNbr = documentVo.DocNo;
            mcsDocumentDto.DocRefNbr = StringUtil.isBlank(documentVo.DocumentRefNo) ? 0 : StringUtil.ConvertToLongInt(documentVo.DocumentRefNo);           
            mcsDocumentDto.DocStatInd = documentVo.Status;
            mcsDocumentDto.DocType = documentVo.DocumentCode;
            mcsDocumentDto.QueueId = documentVo.QueueId;
            return mcsDocumentDto;
        }

        /// <summary>
        /// Carries only the document number and type; insertUpdateDocuments fills in the fleet,
        /// supplement and vehicle keys.
        /// </summary>
        private McsDocumentRelIrpDto convertDocumentVotoMcsDocumentRelIrp(DocumentsVo documentVo)
        {
            McsDocumentRelIrpDto relIrpDto = new McsDocumentRelIrpDto();
            relIrpDto.DocNbr = documentVo.DocNo;
            relIrpDto.DocType = documentVo.DocumentCode;
            return relIrpDto;
        }
        /// <summary>
        /// Makes the stored document links for one vehicle on the current supplement match
        /// allDocuments, matching by document type without regard to case. Suppose the new types
        /// are A and B and the stored types are B and C. B is updated and takes over its stored
        /// document number, A gets a new document row and link, and C's link and document are
        /// deleted. An empty list deletes every stored link for the vehicle.
        /// </summary>
        public void insertUpdateDocuments(List<DocumentsVo> allDocuments, SessionContext context, int vehId)
        {
            Applogger.info("Entering DoProcessor.insertUpdateDocuments()");
            IrpTransLog irpTransLog = _irpTransLog;
            List<McsDocumentDto> newMcsDocumentDtos = new List<McsDocumentDto>();
            List<McsDocumentRelIrpDto> newMcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();
            try
            {
                // The incoming entries are converted twice, into document rows and link rows, and
                // each gets the session's audit fields. Both lists keep the order of allDocuments.
                foreach (DocumentsVo item in allDocuments)
                {
                    McsDocumentDto mcsDocumentDto = convertDocumentvoToMcsDocumentDto(item);
                    mcsDocumentDto.AccountNbr = context.AccountNumber;
                    mcsDocumentDto.ApplicationType = "IRP";
                    // Under EOU, every document is marked as not required, whatever status the
                    // entry carried.
                    if (StringUtil.equalsIgnoreCase(context.IrpFunction, "EOU"))
                    {
                        mcsDocumentDto.DocStatus = Constants.DocumentStatus.NOTREQUIRED;
                    }
                    mcsDocumentDto.LastUpdTs = DateTime.Now;
                    mcsDocumentDto.OfficeId = context.OfficeId;
                    mcsDocumentDto.LastUpdUserid = context.UserId;
                    mcsDocumentDto.WorkStationId = context.WorkstationId;
                    newMcsDocumentDtos.Add(mcsDocumentDto);
                    McsDocumentRelIrpDto mcsDocumentRelIrpDto = convertDocumentVotoMcsDocumentRelIrp(item);
                    mcsDocumentRelIrpDto.AccountNbr = context.AccountNumber;
                    mcsDocumentRelIrpDto.FlExpCcyy = context.getFleetExpCcYy();
                    mcsDocumentRelIrpDto.FlExpMm = context.getFleetExpMm();
                    mcsDocumentRelIrpDto.FlNbr = context.getFleetNumber();
                    mcsDocumentRelIrpDto.LastUpdTs = DateTime.Now;
                    mcsDocumentRelIrpDto.OfficeId = context.OfficeId;
                    mcsDocumentRelIrpDto.LastUpdUserid = context.UserId;
                    mcsDocumentRelIrpDto.VehId = vehId;
                    mcsDocumentRelIrpDto.ModuleName = "VEH";
                    mcsDocumentRelIrpDto.SupNbr = context.getSupplementNbr();
                    mcsDocumentRelIrpDto.WorkStationId = context.WorkstationId;
                    newMcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDto);
                }

                // The stored links are read for the current supplement number, not the old one,
                // under module "VEH".
                List<McsDocumentRelIrpDto> oldMcsDocRelDtoListForVehId = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(context.AccountNumber, (int)context.getFleetNumber(),
                    (int)context.getFleetExpCcYy(), (int)context.getFleetExpMm(), (int)context.getSupplementNbr(), vehId, "VEH");

                // For each incoming link, the first stored link of the same type supplies its
                // document number. That link is updated, with before- and after-images logged, and
                // marked as existing so no insert follows.
                foreach (McsDocumentRelIrpDto item in newMcsDocumentRelIrpDtos)
                {
                    bool isOldRecord = false;
                    foreach (McsDocumentRelIrpDto item2 in oldMcsDocRelDtoListForVehId)
                    {
                        if (StringUtil.equalsIgnoreCase(item2.DocType, item.DocType))
                        {
                            irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "B", GenServiceLayer.Standard.Util.TransLog.VEHICLE, item2.getString());
                            isOldRecord = true;
                            item.DocNbr = item2.DocNbr;
                            _iDocumentCommandService.updateMcsDocumentRelIrpDto(item);
                            irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, item.getString());
                            break;
                        }
                    }
                    // The first document row of the same type is then looked up under the link's
                    // document number. If a stored document exists, it is updated with that
                    // number, which also applies to a new entry whose own DocNo already names a
                    // stored document.
                    foreach (McsDocumentDto item3 in newMcsDocumentDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(item3.DocType, item.DocType))
                        {
                            McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto((item.DocNbr));
                            if (mcsDocumentDto != null)
                            {
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "B", GenServiceLayer.Standard.Util.TransLog.VEHICLE, mcsDocumentDto.getString());
                                item3.DocNbr = item.DocNbr;
                                _iDocumentCommandService.updateMcsDocumentDto(item3);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, item3.getString());
                                Applogger.info(
                                    "McsDocumentDtoBefore : " + mcsDocumentDto.getString() + " ,McsDocumentDtoAfter : " + item3.getString());
                            }
                            break;
                        }
                    }

                    // For a type with no stored link, the matching document row is inserted first.
                    // The link then takes whatever DocNbr the document carries after insertion and
                    // is inserted after it.
                    if (!isOldRecord)
                    {
                        foreach (McsDocumentDto item4 in newMcsDocumentDtos)
                        {
                            if (StringUtil.equalsIgnoreCase(item4.DocType, item.DocType))
                            {
                                _mcsDocumentDao.insertMcsDocumentDto(item4);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, item4.getString());
                                item.DocNbr = item4.DocNbr;
                                _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(item);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "I", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, item.getString());
                                Applogger.info(
                                    "McsDocumentDto insert : " + item4.getString());
                                break;
                            }
                        }
                    }
                }
                // A stored link whose type no longer appears among the incoming ones is deleted
                // together with its document. Each is read before deletion so the log holds a
                // before-image.
                foreach (McsDocumentRelIrpDto item5 in oldMcsDocRelDtoListForVehId)
                {
                    bool isThere = false;
                    foreach (McsDocumentRelIrpDto item6 in newMcsDocumentRelIrpDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(item5.DocType, item6.DocType))
                        {
                            isThere = true;
                            break;
                        }
                    }
                    if (!isThere)
                    {
                        McsDocumentRelIrpDto mcsDocumentRelIrpDto2 = _iDocumentQueryService.getMcsDocumentRelIrpDto(item5.DocNbr);
                        _iDocumentCommandService.deleteMcsDocumentRelIrpDto(item5.DocNbr);
                        irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "D", "B", GenServiceLayer.Standard.Util.TransLog.VEHICLE, mcsDocumentRelIrpDto2.getString());
                        McsDocumentDto deletedMcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(item5.DocNbr);
                        irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "D", "B", GenServiceLayer.Standard.Util.TransLog.VEHICLE, deletedMcsDocumentDto.getString());
                        _iDocumentCommandService.deleteMcsDocumentDto(item5.DocNbr);
                    }
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DoProcessor.insertUpdateDocuments():" + ex);
                throw new Exception("Exception in DoProcessor.insertUpdateDocuments():" + ex.Message, ex);
            }
            Applogger.info("Exiting DoProcessor.insertUpdateDocuments()");
        }

        #region -- PRIVATE METHODS ---
        /// <summary>
        /// Writes the correction vehicle-supplement rows for the current vehicle, choosing the path
        /// by vehicle-supplement code. AXV writes an old row as "AXF" and a new row as "AXT". CVF
        /// and CVN write the new row and, for CVN, the old one. Any other code, or CVF/CVN without
        /// an old vehicle id, writes a correction row and a live row. Every path ends by copying
        /// the result into later supplements.
        /// </summary>
        protected void insertInToCorrVehSupp(SessionContext irpSessionContext, CorrectionVehicleSupplementDto correctionVehicleSupplementDto, List<CorrectionVehiclePermitCreditDto> corVehPmtCreditDtoList, CorrectionSupplementDto correctionSupplementDto, OldVehicleDto oldVehicleDto, ref VehicleSupplementDto vehSuppDto)
        {
            Applogger.debug("Entered in -- DoProcessor.insertInToCorrVehSupp()");
            IrpTransLog irpTransLog = _irpTransLog;
            try
            {

                // The correction fleet and both versions of the old supplement header are read up
                // front. The fleet type is used by the AXV plate choice, and the original header
                // fills a missing correction header.
                CorrectionFleetDto corrFleet = _correctionFleetDao.getCorrFlDetails(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getCorUid());
                var corrOldSupplement = _correctionOriginalSupplementDao.get(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getOldSupplementNbr(), irpSessionContext.getCorUid());
                var corrSupplementDto = _correctionSupplementDao.get(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getOldSupplementNbr(), irpSessionContext.getCorUid());

                // A missing correction supplement header is built from the caller's object plus
                // the original header's indicators under the old supplement number. Only base
                // jurisdiction "ID" keeps the original QuatPaymF and OneTimeMailFlag; others get "
                // " and "N".
                if (corrSupplementDto == null)
                {
                    correctionSupplementDto.setOldCarrierTypeInd(corrOldSupplement.getOldCarrierTypeInd());
                    correctionSupplementDto.setOldCommdtClassInd(corrOldSupplement.getOldCommdtClassInd());
                    correctionSupplementDto.setSuppStateInd(corrOldSupplement.getSuppStateInd());
                    correctionSupplementDto.setSuppNbr(irpSessionContext.getOldSupplementNbr());
                    correctionSupplementDto.setSuppTypeInd(corrOldSupplement.getSuppTypeInd());
                    correctionSupplementDto.OfficeId = irpSessionContext.OfficeId;
                    correctionSupplementDto.PenaltyOverF = " ";
                    correctionSupplementDto.QuatPaymF = !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID")
                        ? " "
                        : corrOldSupplement.QuatPaymF;
                    correctionSupplementDto.OneTimeMailFlag = !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID")
                        ? "N"
                        : corrOldSupplement.OneTimeMailFlag;
                    correctionSupplementDto.PortLocation = corrOldSupplement.PortLocation;
                    correctionSupplementDto.BadgeNumber = corrOldSupplement.BadgeNumber;

                    // A blank pickup location or delivery type is stored as a single space
                    // instead.
                    if (StringUtil.isBlank(correctionSupplementDto.PickupLocation))
                    {
                        correctionSupplementDto.PickupLocation = " ";
                    }
                    if (StringUtil.isBlank(correctionSupplementDto.ElecDeliveryType))
                    {
                        correctionSupplementDto.ElecDeliveryType = " ";
                    }
                    //---- Inserting In to CorrSupp Table -----
                    _correctionSupplementDao.insert(correctionSupplementDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_SUP, "I", "A", "IVEH", correctionSupplementDto.getString());
                }
                // For CVF, the trailer fee invoice date is taken from this vehicle's row in the
                // original supplement copy when one exists.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "CVF"))
                {
                    CorrectionVehicleSupplementDto existingCorrVehSupp = _correctionOriginalVehicleSupplementDao.get(correctionVehicleSupplementDto.getAccountNo(), correctionVehicleSupplementDto.getFleetNo(), correctionVehicleSupplementDto.getFltExpCcYy(), correctionVehicleSupplementDto.getFltExpMm(), correctionVehicleSupplementDto.getSupNo(), correctionVehicleSupplementDto.getCorUid(), correctionVehicleSupplementDto.getVehId());
                    if (existingCorrVehSupp != null)
                    {
                        correctionVehicleSupplementDto.setTrlFeeInvDate(existingCorrVehSupp.getTrlFeeInvDate());
                    }
                }
                // For AXV, the outgoing vehicle's previous row is re-filed under the old
                // supplement number with service type "AXF" and the session's transaction id.
                // getOldVehId must parse as a number, and a row must exist, because it is used
                // without a null check.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "AXV"))
                {
                    CorrectionVehicleSupplementDto oldVehSuppDto = null;
                    oldVehSuppDto = _correctionOriginalVehicleSupplementDao.getPreviouesSuppVeh(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getOldSupplementNbr(), irpSessionContext.getCorUid(), Convert.ToInt32(irpSessionContext.getOldVehId()));
                    oldVehSuppDto.setSupNo(irpSessionContext.getOldSupplementNbr());
                    oldVehSuppDto.setSrvcTransId(irpSessionContext.getTransectionId());
                    oldVehSuppDto.setSrvcTypeInd("AXF");
                    oldVehSuppDto.OfficeId = irpSessionContext.OfficeId;
                    // Under EOD, the deletion date, reason and plate return date come from
                    // oldVehicleDto, which must then be supplied.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD"))
                    {
                        oldVehSuppDto.setDelDt(oldVehicleDto.getDelDt());
                        oldVehSuppDto.setDelReasonInd(oldVehicleDto.getDelReasonInd());
                        CorrectionVehicleSupplementDto correctionVehicleSupplementDto2 = oldVehSuppDto;
                        var pltReturnDt = oldVehicleDto.PltReturnDt;
                        correctionVehicleSupplementDto2.PlateReturnDate = oldVehicleDto.PltReturnDt;
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOU"))
                    {
                        // Under EOU, the deletion details move from the incoming row to the old
                        // row, and the incoming row's deletion date is cleared.
                        oldVehSuppDto.setDelReasonInd(correctionVehicleSupplementDto.DelReasonInd);
                        oldVehSuppDto.setDelDt(correctionVehicleSupplementDto.DelDt);
                        correctionVehicleSupplementDto.DelDt = DateTime.MinValue;
                        // Positive credit amounts on the old row are negated, so 120.50 becomes
                        // -120.50; zero and negative amounts are left as they are.
                        if (oldVehSuppDto.CntyStateCreditConAmt > decimal.Zero) oldVehSuppDto.CntyStateCreditConAmt = decimal.MinusOne * oldVehSuppDto.CntyStateCreditConAmt;
                        if (oldVehSuppDto.CountyCreditConsumedAmt > decimal.Zero) oldVehSuppDto.CountyCreditConsumedAmt = decimal.MinusOne * oldVehSuppDto.CountyCreditConsumedAmt;
                    }
                    // Unless a new plate was chosen, the plate flag is derived. A CONVERTER_GEAR
                    // fleet gives "A". An old flag of "A" or "N", or a non-empty old plate number,
                    // gives "N". Anything else gives "Y". The personalized flag is copied from the
                    // old row; with a new plate it is forced to "N".
                    if (correctionVehicleSupplementDto.getNewPlateF() != "Y")
                    {
                        if (StringUtil.equalsIgnoreCase(corrFleet.FltType, Constants.CMVFleetTypes.CONVERTER_GEAR))
                        {
                            correctionVehicleSupplementDto.setNewPlateF("A");
                        }
                        else if (oldVehSuppDto.getNewPlateF() == "A" || oldVehSuppDto.getNewPlateF() == "N" || oldVehSuppDto.ExistingPlateNbr != "")
                        {
                            correctionVehicleSupplementDto.setNewPlateF("N");
                        }
                        else
                        {
                            correctionVehicleSupplementDto.setNewPlateF("Y");
                        }
                        correctionVehicleSupplementDto.setPersonalizedF(oldVehSuppDto.getPersonalizedF());
                    }
                    else
                    {
                        correctionVehicleSupplementDto.setPersonalizedF("N");
                    }
                    // The old "AXF" row is inserted before the new "AXT" row; both share the old
                    // supplement number and transaction id.
                    _correctionVehicleSupplementDao.insert(oldVehSuppDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_SUP, "I", "A", "IVEH", oldVehSuppDto.getString());
                    correctionVehicleSupplementDto.setSupNo(irpSessionContext.getOldSupplementNbr());
                    correctionVehicleSupplementDto.setSrvcTypeInd("AXT");
                    correctionVehicleSupplementDto.setSrvcTransId(irpSessionContext.getTransectionId());
                    correctionVehicleSupplementDto.LastUpdUserId = irpSessionContext.UserId;
                    correctionVehicleSupplementDto.OfficeId = irpSessionContext.OfficeId;
                    correctionVehicleSupplementDto.WorkStationId = irpSessionContext.WorkstationId;
                    _correctionVehicleSupplementDao.insert(correctionVehicleSupplementDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_SUP, "I", "A", "IVEH", correctionVehicleSupplementDto.getString());

                    // Under base jurisdiction "DC", inspection fee rows are added, except under
                    // EOU.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        if (!StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOU"))
                        {
                            FillandinsertCorrVehSuppFee(correctionVehicleSupplementDto, irpSessionContext, irpSessionContext.getTransectionId());
                        }
                    }
                    // Under base jurisdiction "ID", each permit credit gets the new row's keys,
                    // the correction uid and audit fields, and is inserted into the correction
                    // permit-credit table only.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        if (corVehPmtCreditDtoList != null)
                        {
                            foreach (CorrectionVehiclePermitCreditDto item in corVehPmtCreditDtoList)
                            {
                                item.AccountNo = correctionVehicleSupplementDto.AccountNo;
                                item.FleetNo = correctionVehicleSupplementDto.FleetNo;
                                item.FltExpYr = correctionVehicleSupplementDto.FltExpYr;
                                item.FltExpM = correctionVehicleSupplementDto.FltExpM;
                                item.SuppNo = correctionVehicleSupplementDto.SuppNo;
                                item.VehID = correctionVehicleSupplementDto.VehID;
                                item.RegID = correctionVehicleSupplementDto.RegId;
                                item.setCorUid(irpSessionContext.getCorUid());
                                item.WorkStationId = irpSessionContext.WorkstationId;
                                item.createTs = DateTime.Now;
                                item.CreateUserId = irpSessionContext.getUserId();
                                item.lastUpdTs = DateTime.Now;
                                item.LastUpdUserId = irpSessionContext.getUserId();
                                item.OfficeId = irpSessionContext.getOfficeId();
                                _correctionVehiclePermitCreditDao.insert(item);
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_PMT_CREDIT, "I", "A", "IVEH", item.getString());
                            }
                        }
                    }
                }
                //CVF, CVN
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "CVF") && irpSessionContext.getOldVehId() != null)
                {
                    // For CVF, the new row always takes a new plate, and its sticker flag is
                    // cleared.
                    correctionVehicleSupplementDto.setSupNo(irpSessionContext.getOldSupplementNbr());
                    correctionVehicleSupplementDto.setSrvcTypeInd(irpSessionContext.getVehSupp());
                    correctionVehicleSupplementDto.setSrvcTransId(irpSessionContext.getTransectionId());
                    correctionVehicleSupplementDto.setNewPlateF("Y");
                    correctionVehicleSupplementDto.setNewStkrF("");
                    _correctionVehicleSupplementDao.insert(correctionVehicleSupplementDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_SUP, "I",
                        "A", "IVEH", correctionVehicleSupplementDto.getString());
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        FillandinsertCorrVehSuppFee(correctionVehicleSupplementDto, irpSessionContext, irpSessionContext.getTransectionId());
                    }
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "CVN") && irpSessionContext.getOldVehId() != null)
                {
                    correctionVehicleSupplementDto.setSupNo(irpSessionContext.getOldSupplementNbr());
                    correctionVehicleSupplementDto.setSrvcTypeInd(irpSessionContext.getVehSupp());
                    correctionVehicleSupplementDto.setSrvcTransId(irpSessionContext.getTransectionId());
                    _correctionVehicleSupplementDao.insert(correctionVehicleSupplementDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_SUP, "I", "A", "IVEH", correctionVehicleSupplementDto.getString());
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        FillandinsertCorrVehSuppFee(correctionVehicleSupplementDto, irpSessionContext, irpSessionContext.getTransectionId());
                    }
                    CorrectionVehicleSupplementDto oldVehSuppDto = null;
                    oldVehSuppDto = _correctionOriginalVehicleSupplementDao.getPreviouesSuppVeh(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getOldSupplementNbr(), irpSessionContext.getCorUid(), Convert.ToInt32(irpSessionContext.getOldVehId()));
                    if (oldVehSuppDto != null)
                    {
                        oldVehSuppDto.setSupNo(irpSessionContext.getOldSupplementNbr());
                        oldVehSuppDto.setSrvcTransId(irpSessionContext.getTransectionId());
                        oldVehSuppDto.setSrvcTypeInd("AXF");
                        // These flag changes happen after the new row was inserted. They reach
                        // only the query and the copies made in
                        // subsequenceEffectOnSupplementsForDo.
                        correctionVehicleSupplementDto.setNewPlateF("N");
                        correctionVehicleSupplementDto.setNewStkrF("");
                        _correctionVehicleSupplementDao.insert(oldVehSuppDto);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_SUP, "I", "A", "IVEH", oldVehSuppDto.getString());
                    }
                }
                else
                {
                    // The general path is taken by every other code, and also by CVF or CVN when
                    // no old vehicle id is set. Plate and sticker flags are derived from the code,
                    // and the permit location and badge number come from the session, defaulting
                    // to empty.
                    correctionVehicleSupplementDto.setSupNo(irpSessionContext.getOldSupplementNbr());
                    correctionVehicleSupplementDto.setSrvcTransId(irpSessionContext.getTransectionId());
                    correctionVehicleSupplementDto.setSrvcTypeInd(irpSessionContext.getVehSupp());
                    correctionVehicleSupplementDto = addNewPlateFlagInCorVehSupDto(correctionVehicleSupplementDto, irpSessionContext);
                    correctionVehicleSupplementDto = addNewStickerFlagInCorVehSupDto(correctionVehicleSupplementDto, irpSessionContext);
                    correctionVehicleSupplementDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                    correctionVehicleSupplementDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                    _correctionVehicleSupplementDao.insert(correctionVehicleSupplementDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_SUP, "I", "A", "IVEH", correctionVehicleSupplementDto.getString());
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        FillandinsertCorrVehSuppFee(correctionVehicleSupplementDto, irpSessionContext, irpSessionContext.getTransectionId());
                    }
                    // The live vehicle-supplement row is a converted copy filed under the current
                    // supplement number, while the correction row keeps the old number. It is
                    // returned to the caller through vehSuppDto.
                    VehicleSupplementDto vehSuppDto2 = ConvertCorrectionDtoToDto.VehicleSupplementDtoToCorrectionVehicleSupplementDto(correctionVehicleSupplementDto);
                    vehSuppDto2.setSupNo(irpSessionContext.getSupplementNbr());
                    vehSuppDto2.setLastUpdTs(DateTime.Now);
                    vehSuppDto2.setLastUpdUserId(irpSessionContext.getUserId());
                    vehSuppDto2.OfficeId = irpSessionContext.OfficeId;
                    _vehicleSupplementDao.insertVehicleSupplement(vehSuppDto2);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "I", "A", "IVEH", vehSuppDto2.getString());
                    vehSuppDto = vehSuppDto2;
                    //ID- insert veh permit credit
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        // Under "ID", each permit credit is written twice. The correction row uses
                        // the correction supplement number. The live row, converted from it, uses
                        // the current supplement number and fresh audit stamps.
                        if(corVehPmtCreditDtoList != null)
                        {
                            foreach (CorrectionVehiclePermitCreditDto item2 in corVehPmtCreditDtoList)
                            {
                                item2.AccountNo = vehSuppDto2.AccountNo;
                                item2.FleetNo = vehSuppDto2.FleetNo;
                                item2.FltExpYr = vehSuppDto2.FltExpYr;
                                item2.FltExpM = vehSuppDto2.FltExpM;
                                item2.SuppNo = correctionVehicleSupplementDto.SuppNo;
                                item2.VehID = vehSuppDto2.VehID;
                                item2.RegID = vehSuppDto2.RegId;
                                item2.setCorUid(correctionVehicleSupplementDto.getCorUid());
                                item2.WorkStationId = irpSessionContext.WorkstationId;
                                item2.createTs = DateTime.Now;
                                item2.CreateUserId = irpSessionContext.getUserId();
                                item2.lastUpdTs = DateTime.Now;
                                item2.LastUpdUserId = irpSessionContext.getUserId();
                                item2.OfficeId = irpSessionContext.getOfficeId();
                                _correctionVehiclePermitCreditDao.insert(item2);
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_PMT_CREDIT, "I", "A", "IVEH", item2.getString());


                                VehiclePermitCreditDto vehPmtDto = ConvertCorrectionDtoToDto.VehiclePermitCreditDtoToCorrectionVehiclePermitCreditDto(item2);
                    
                                vehPmtDto.SuppNo = irpSessionContext.getSupplementNbr(); 
                                vehPmtDto.lastUpdTs = DateTime.Now;
                                vehPmtDto.LastUpdUserId = irpSessionContext.getUserId();
                                vehPmtDto.createTs = DateTime.Now;
                                vehPmtDto.CreateUserId = irpSessionContext.getUserId();
                                vehPmtDto.OfficeId = irpSessionContext.OfficeId;
                                _vehiclePermitCreditDao.insertVehiclePermitCredit(vehPmtDto);
                            
                                irpTransLog.insertTransLog(
                                   irpSessionContext,
                                   irpSessionContext.getTransectionId(),
                                   DBTablesNames.MCS_IR_VEH_PMT_CREDIT,
                                   "I",
                                   "A",
                                   "IVEH",
                                   vehPmtDto.getString());
                            }

                      
                        }
                    }
                }
                // The query is keyed by the supplement number now on the correction row, which
                // every branch set to the old supplement number, plus the session's correction
                // uid.
                ErrorQuery query = new ErrorQuery(correctionVehicleSupplementDto.getAccountNo(), correctionVehicleSupplementDto.getFleetNo(), correctionVehicleSupplementDto.getFltExpCcYy(), correctionVehicleSupplementDto.getFltExpMm(), correctionVehicleSupplementDto.getSupNo(), irpSessionContext.getCorUid(), correctionVehicleSupplementDto.getVehId());
                subsequenceEffectOnSupplementsForDo(irpSessionContext, query, correctionVehicleSupplementDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DoProcessor.insertInToCorrVehSupp() -", ex);
                throw new Exception("Exception in DoProcessor.insertInToCorrVehSupp() -" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Copies the corrected vehicle row into the supplements that follow the given one. For
        /// each later "AJU" or "CFF" supplement, the header and a copy of the vehicle row are
        /// inserted under that supplement's number and type. A later "CWT" supplement is copied
        /// only when the weight group does not change. The DAO must return an array, empty when
        /// there are none, because it is indexed without a null check.
        /// </summary>
        private void subsequenceEffectOnSupplementsForDo(SessionContext irpSessionContext, ErrorQuery query, CorrectionVehicleSupplementDto corrVehSuppDto)
        {
            IrpTransLog irpTransLog = _irpTransLog;
            try
            {
                CorrectionSupplementDto[] correctionSupplementDtoArray = _correctionOriginalSupplementDao.fetchDoSubsequentSuppDetails(query.getAccountNbr(), query.getFltNbr(), query.getFltExpCcyy(), query.getFltExpMm(), query.getSupNbr(), query.getCorUid());
                for (int i = 0; i < correctionSupplementDtoArray.Length; i++)
                {
                    //AJU
                    if (StringUtil.equalsIgnoreCaseOr(correctionSupplementDtoArray[i].getSuppTypeInd(), new String[] { "AJU", "CFF" }))
                    {
                        //Insert Veh corr Veh Supp
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_SUP, "I", "A", "IVEH", correctionSupplementDtoArray[i].getString());
                        // Here the transaction-log entry is written before the insert it
                        // describes, the reverse of the order used elsewhere in this class.
                        _correctionSupplementDao.insert(correctionSupplementDtoArray[i]);
                        CorrectionVehicleSupplementDto corrVehSupDtoNew = new CorrectionVehicleSupplementDto();
                        corrVehSupDtoNew = ConvertDtoToCorrectionDto.corrVehicleSuppDtoToCorrVehicleSuppDto(corrVehSuppDto);
                        corrVehSupDtoNew.setSrvcTypeInd(correctionSupplementDtoArray[i].getSuppTypeInd());
                        corrVehSupDtoNew.setSupNo(correctionSupplementDtoArray[i].getSuppNbr());
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_SUP, "I", "A", "IVEH", corrVehSupDtoNew.getString());
                        _correctionVehicleSupplementDao.insert(corrVehSupDtoNew);
                    }
                    else if (StringUtil.equalsIgnoreCase(correctionSupplementDtoArray[i].getSuppTypeInd(), "CWT"))
                    {
                        // Only the first future-weight row of the CWT supplement is considered.
                        short suppNbr = correctionSupplementDtoArray[i].getSuppNbr();
                        CorrectionVehicleSupplementDto[] corrVehSuppDtoArray = null;
                        corrVehSuppDtoArray = _correctionOriginalVehicleSupplementDao.fetchFutureChangeWtGroupNo(query.getAccountNbr(), query.getFltNbr(), query.getFltExpCcyy(), query.getFltExpMm(), suppNbr, query.getCorUid());

                        //Currently Considering the First Row
                        if (corrVehSuppDtoArray != null && corrVehSuppDtoArray.Length > 0)
                        {
                            // The CWT supplement is copied only when the live registrant of that
                            // first row has the same weight group as the correction registrant.
                            // For example, live group 3 against corrected group 3 copies the
                            // supplement, while 3 against 4 leaves it alone. Both registrants must
                            // exist, because their weight groups are read directly.
                            RegistrantDto corrVehicleOldRegDto = _registrantDao.fetchRegistrantDetails(corrVehSuppDtoArray[0].getRegId());
                            int corrVehicleOldWtGrpNo = corrVehicleOldRegDto.getWgtGrpNo();
                            RegistrantDto corrRegDto = _correctionRegistrantDao.get(corrVehSuppDto.getCorUid(), corrVehSuppDto.getRegId());
                            int correctionNewWtGrpNo = corrRegDto.getWgtGrpNo();
                            if (corrVehicleOldWtGrpNo == correctionNewWtGrpNo)
                            {
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_SUP, "I", "A", "IVEH", correctionSupplementDtoArray[i].getString());
                                _correctionSupplementDao.insert(correctionSupplementDtoArray[i]);
                                CorrectionVehicleSupplementDto corrVehSupDtoNew = new CorrectionVehicleSupplementDto();
                                corrVehSupDtoNew = ConvertDtoToCorrectionDto.corrVehicleSuppDtoToCorrVehicleSuppDto(corrVehSuppDto);
                                corrVehSupDtoNew.setSrvcTypeInd(correctionSupplementDtoArray[i].getSuppTypeInd());
                                corrVehSupDtoNew.setSupNo(correctionSupplementDtoArray[i].getSuppNbr());
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_SUP, "I", "A", "IVEH", corrVehSupDtoNew.getString());
                                _correctionVehicleSupplementDao.insert(corrVehSupDtoNew);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DoProcessor.subsequenceEffectOnSupplementsForDo() -", ex);
                throw new Exception("Exception in DoProcessor.subsequenceEffectOnSupplementsForDo() -" + ex.Message, ex);
            }

            Applogger.debug("Exiting DoProcessor.subsequenceEffectOnSupplementsForDo()");
        }

        /// <summary>
        /// Converts a live vehicle to a correction vehicle and stamps it with the correction uid,
        /// the current time, and the user, office and workstation from the session. A conversion
        /// failure is rethrown with the method name prefixed.
        /// </summary>
        private CorrectionVehicleDto convertCorVeh(VehicleDto tempVehicleDto, int uid, SessionContext irpSessionContext)
        {
            CorrectionVehicleDto correctionVehicleDto = new CorrectionVehicleDto();
            try
            {
                correctionVehicleDto = ConvertDtoToCorrectionDto.VehicleDtoToCorrectionVehicleDto(tempVehicleDto);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in DoProcessor.convertCorVeh():" + ex.Message, ex);
            }
            correctionVehicleDto.setCorUid(uid);
            correctionVehicleDto.setLastUpdTs(DateTime.Now);
            correctionVehicleDto.setLastUpdUserId(irpSessionContext.getUserId());
            correctionVehicleDto.OfficeId = irpSessionContext.OfficeId;
            correctionVehicleDto.WorkStationId = irpSessionContext.WorkstationId;
            return correctionVehicleDto;
        }

        /// <summary>
        /// Converts a live registrant the same way as convertCorVeh, and also sets the permit
        /// location and badge number from the session, using empty strings when those are blank.
        /// The supplement number is left to the caller.
        /// </summary>
        private CorrectionRegistrantDto convertCorReg(RegistrantDto tempRegistrantDto, int uid, SessionContext irpSessionContext)
        {
            CorrectionRegistrantDto correctionRegistrantDto = new CorrectionRegistrantDto();
            correctionRegistrantDto = ConvertDtoToCorrectionDto.RegistrantDtoTocorrectionRegistrantDto(tempRegistrantDto);
            correctionRegistrantDto.setCorUid(uid);
            correctionRegistrantDto.setLastUpdTs(DateTime.Now);
            correctionRegistrantDto.setLastUpdUserId(irpSessionContext.getUserId());
            correctionRegistrantDto.OfficeId = irpSessionContext.OfficeId;
            correctionRegistrantDto.WorkstationId = irpSessionContext.WorkstationId;
            correctionRegistrantDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
            correctionRegistrantDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
            return correctionRegistrantDto;
        }
        /// <summary>
        /// Sets the new-plate flag from the vehicle-supplement code. AJU, CWT, DEV, AXV, RCC and
        /// AFF give "N"; RWC, RNC and XFF give "Y". AFL, AAC, AVE and RTG give "N" with an existing
        /// plate and "Y" otherwise, so AVE with ExistingPlateF "y" gives "N". Codes not listed keep
        /// the flag the row already had. The same object is returned.
        /// </summary>
        private CorrectionVehicleSupplementDto addNewPlateFlagInCorVehSupDto(CorrectionVehicleSupplementDto correctionVehicleSupplementDto, SessionContext irpSessionContext)
        {
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[]
                {
                    "AJU",
                    "CWT",
                    "DEV",
                    "AXV",
                    "RCC"
                }))
            {
                correctionVehicleSupplementDto.setNewPlateF("N");
            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[]
            {
                "CVF",
                "CVN",
                "CFF",
                "CFN"
            }))
            {
            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[]
            {
                "RWC",
                "RNC"
            }))
            {
                correctionVehicleSupplementDto.setNewPlateF("Y");
            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[]
            {
                "AFL",
                "AAC",
                "AVE",
                "RTG"
            }))
            {
                if (StringUtil.equalsIgnoreCase(correctionVehicleSupplementDto.ExistingPlateF, "Y"))
                {
                    correctionVehicleSupplementDto.setNewPlateF("N");
                }
                else
                {
                    correctionVehicleSupplementDto.setNewPlateF("Y");
                }
            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[]
            {
                "XFF"
            }))
            {
                correctionVehicleSupplementDto.setNewPlateF("Y");
            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[]
            {
                "AFF"
            }))
            {
                correctionVehicleSupplementDto.setNewPlateF("N");
            }
            return correctionVehicleSupplementDto;
        }

        /// <summary>
        /// Makes the sticker flag follow the plate flag, except that EOD with AVE and an existing
        /// plate always gets "Y". For example, AVE under EOU with an existing plate gets the plate
        /// flag, "N".
        /// </summary>
        private CorrectionVehicleSupplementDto addNewStickerFlagInCorVehSupDto(CorrectionVehicleSupplementDto correctionVehicleSupplementDto, SessionContext irpSessionContext)
        {
            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "AVE") && StringUtil.equalsIgnoreCase(correctionVehicleSupplementDto.ExistingPlateF, "Y"))
            {
                correctionVehicleSupplementDto.setNewStkrF("Y");
            }
            else
                correctionVehicleSupplementDto.setNewStkrF(correctionVehicleSupplementDto.getNewPlateF());
            return correctionVehicleSupplementDto;
        }
        #endregion

        #region - INSERT NEW FEES(FOR NOW ONLY EXISTING) IN CORR_VEH_SUPP_FEE -

        /// <summary>
        /// Writes three fee rows for one vehicle supplement, inspection, reinspection and late
        /// inspection, each holding the current and original amount from the supplement row. A null
        /// supplement writes nothing, and log entries use the session's transaction id.
        /// </summary>
        public void FillandinsertCorrVehSuppFee(CorrectionVehicleSupplementDto correctionVehicleSupplementDto, SessionContext irpSessionContext, int transId)
        {
            Applogger.debug("Entering FillandinsertCorrVehSuppFee");
            try
            {
                IrpTransLog irpTransLog = _irpTransLog;

                // One fee object is reused for all three inserts. Only the type and amounts change
                // between them, so the keys and audit fields set for the first row carry over to
                // the next two.
                CorrectionVehicleSuppFeeDto corrVehSuppFeeDto = new CorrectionVehicleSuppFeeDto();

                //Inspection Fee

                if (correctionVehicleSupplementDto != null)
                {
                    corrVehSuppFeeDto.LastUpdTs = DateTime.Now;
                    corrVehSuppFeeDto.LastUpdUserid = irpSessionContext.UserId;
                    corrVehSuppFeeDto.OfficeId = irpSessionContext.OfficeId;
                    corrVehSuppFeeDto.VehicleId = correctionVehicleSupplementDto.VehID;
                    corrVehSuppFeeDto.AccountNbr = correctionVehicleSupplementDto.AccountNo;
                    corrVehSuppFeeDto.FltNbr = correctionVehicleSupplementDto.FleetNo;
                    corrVehSuppFeeDto.FltExpCcyy = correctionVehicleSupplementDto.FltExpYr;
                    corrVehSuppFeeDto.FltExpMm = correctionVehicleSupplementDto.FltExpM;
                    corrVehSuppFeeDto.SuppNbr = correctionVehicleSupplementDto.SuppNo;
                    corrVehSuppFeeDto.WorkStationId = irpSessionContext.WorkstationId;
                    corrVehSuppFeeDto.AdmFeeType = "INSP";
                    corrVehSuppFeeDto.AdmFeeM = correctionVehicleSupplementDto.InspectionFee;
                    corrVehSuppFeeDto.OrigAdmFeeM = correctionVehicleSupplementDto.OriginalInspectionFee;
                    corrVehSuppFeeDto.CorUid = correctionVehicleSupplementDto.getCorUid();
                    _correctionVehicleSuppFeeDao.insertCorrVehicleSupplementFee(corrVehSuppFeeDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_SUP_FEE, "I", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, corrVehSuppFeeDto.getString());

                }

                // Reinspection Fee
                if (correctionVehicleSupplementDto != null)
                {
                    corrVehSuppFeeDto.AdmFeeType = "RINS";
                    corrVehSuppFeeDto.AdmFeeM = correctionVehicleSupplementDto.ReInspectionFee;
                    corrVehSuppFeeDto.OrigAdmFeeM = correctionVehicleSupplementDto.OriginalReInspectionFee;
                    _correctionVehicleSuppFeeDao.insertCorrVehicleSupplementFee(corrVehSuppFeeDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_SUP_FEE, "I", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, corrVehSuppFeeDto.getString());

                }

                // LateInspection Fee

                if (correctionVehicleSupplementDto != null)
                {
                    corrVehSuppFeeDto.AdmFeeType = "LINS";
                    corrVehSuppFeeDto.AdmFeeM = correctionVehicleSupplementDto.LateInspectionFee;
                    corrVehSuppFeeDto.OrigAdmFeeM = correctionVehicleSupplementDto.OriginalLateInspectionFee;
                    _correctionVehicleSuppFeeDao.insertCorrVehicleSupplementFee(corrVehSuppFeeDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_VEH_SUP_FEE, "I", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, corrVehSuppFeeDto.getString());

                }
            }

            catch (Exception ex)
            {
                // The log and exception text name VehicleServiceImpl.FillandinsertVehSuppFee, not
                // this method, so searches for DoProcessor will not find these messages.
                Applogger.fatal("Exception at VehicleServiceImpl.FillandinsertVehSuppFee() while inserting Supplement Fees : ", ex);
                throw new Exception("Exception at VehicleServiceImpl.FillandinsertVehSuppFee() while inserting Supplement Fees : " + ex.Message, ex);

            }
            Applogger.debug("Exiting VehicleServiceImpl.FillandinsertVehSuppFee(VehicleSuppFeeDto vehSuppFeeDto)");
        }
        #endregion
    }
}
