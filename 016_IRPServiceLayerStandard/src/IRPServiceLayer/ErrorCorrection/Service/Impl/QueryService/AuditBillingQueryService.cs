/*
 * Reads correction-side billing data for audit and error-correction work on a fleet supplement and
 * checks it, mostly by delegating to the DAOs and query services handed to the constructor. The
 * validate method collects document, carrier-safety and audit-mileage findings into one AppErrors
 * object. The three collectDetail methods pair original and current mileage rows by jurisdiction
 * with their fee rows and return them as flat ArrayList groups whose layout depends on typeFlag.
 * calculateInvoiceamountForFirstInstallment rebuilds an invoice amount from fee and credit sums,
 * using CalculateRegandCreditForQuaterPaymentForAudit for the quarter-split registration figures,
 * and validateMaualAdjForInstallment checks an invoice's manual adjustment against that amount.
 * Two paths also write rows: the mailing-fee calculation, and the carrier-safety part of validate.
 */
using GenDataLayer.Standard.Dao;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto;
using Constants = Utility.Standard.Util.Constants;

using IAuditQueryService = IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IAuditQueryService;
namespace IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService
{
    /// <summary>
    /// Keeps no per-call data in fields; every field is a readonly DAO or query service set once by
    /// the constructor. Each call brings its own keys, either as arguments (account number, fleet
    /// number, expiry year and month, correction uid) or through SessionContext and SupplementDto
    /// objects.
    /// </summary>
    public class AuditBillingQueryService : IAuditBillingQueryService
    {
        private readonly EntInvoiceDao _entInvoiceDao;
        private readonly CorrectionVehicleDao _correctionVehicleDao = null;
		private readonly CorrectionSupplementFeeDao _correctionSupplementFeeDao;
        private readonly FleetDao _fleetDao;
		private readonly SupplementDao _supplementDao;
        private readonly CorrectionVehicleSuppFeeDao _correctionVehicleSuppFeeDao = null;
        private readonly CorrectionSupplementDao _correctionSupplementDao;
        private readonly CorrectionDao _correctionDao;
        private readonly CodeTableDao _codeTableDao;
	    private readonly CorrectionVehicleFeeDao _correctionVehicleFeeDao;
        private readonly CorrectionOriginalVehicleSupplementDao _correctionOriginalVehicleSupplementDao;
        private readonly FleetVehicleDao _fleetVehicleDao;
        private readonly ExchRateDao _exchRateDao;
		private readonly TempFormDataDao _tempFormDataDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly CorrectionVehicleSupplementDao _correctionVehicleSupplementDao;
        private readonly McsIrAuditFeeAdjustmentDao _mcsIrAuditFeeAdjustmentDao;
        private readonly McsIrClientAuditPercentDao _mcsIrClientAuditPercentDao;
        private readonly CorrectionMileageDao _correctionMileageDao;
        private readonly CorrectionOriginalMileageDao _correctionOriginalMileageDao;
        private readonly IrpTransLog _irpTransLog;
		private readonly VehicleFeeDao _vehicleFeeDao;
        private readonly SuppFeeDao _suppFeeDao;
        private readonly CorrectionOriginalVehicleFeeDao _correctionOriginalVehicleFeeDao;
        private readonly CorrectionRegistrantDao _correctionRegistrantDao;
        private readonly IMileageQueryService _iMileageQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IDocumentTrackingQueryService _iDocumentTrackingQueryService;
		private readonly IAuditMileageQueryService _iAuditMileageQueryService;
		private readonly IAuditQueryService _iAuditQueryService;
        private readonly IIRPCViewQueryService _iIRPCViewQueryService;
        private readonly IAuditFeeAdjustmentQueryService _iAuditFeeAdjustmentQueryService;
        private readonly IVehicleErrorCorrectionQueryService _iVehicleErrorCorrectionQueryService;
        private readonly IErrorCorrectionQueryService _iErrorCorrectionQueryService;
        private readonly IErrorCorrectionPaymentQueryService _iErrorCorrectionPaymentQueryService;
        private readonly IErrorCorrectionVehiclePermitCreditQueryService _iErrorCorrectionVehiclePermitCreditQueryService;
        private readonly TransLog _transLog;
        private readonly CdSrvcFeeTypeDao _cdSrvcFeeTypeDao;
        private readonly PrismCensusDao _prismCensusDao;
        private readonly IEntInvoiceQueryService _iEntInvoiceQueryService;


        /// <summary>
        /// One static logger is shared by all instances. Several methods log under the names
        /// BillingServiceImpl or AuditBillingServiceImpl instead of this class name, so a log
        /// search should include those strings.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AuditBillingQueryService));
       
        /// <summary>
        /// Stores each injected dependency in its matching field without checking for null. A null
        /// argument only shows up when a method that uses that field runs and the call throws.
        /// </summary>
        public AuditBillingQueryService(FleetDao fleetDao, ExchRateDao exchRateDao, FleetVehicleDao fleetVehicleDao, McsIrClientAuditPercentDao mcsIrClientAuditPercentDao, IrpTransLog irpTransLog, SupplementDao supplementDao, TempFormDataDao tempFormDataDao, VehicleFeeDao vehicleFeeDao, VehicleSupplementDao vehicleSupplementDao, SuppFeeDao suppFeeDao, CorrectionDao correctionDao, CorrectionMileageDao correctionMileageDao, CorrectionOriginalMileageDao correctionOriginalMileageDao, CorrectionOriginalVehicleFeeDao correctionOriginalVehicleFeeDao, CorrectionOriginalVehicleSupplementDao correctionOriginalVehicleSupplementDao, CorrectionRegistrantDao correctionRegistrantDao, CorrectionSupplementDao correctionSupplementDao, CorrectionSupplementFeeDao correctionSupplementFeeDao, CorrectionVehicleDao correctionVehicleDao, CorrectionVehicleFeeDao correctionVehicleFeeDao, CorrectionVehicleSuppFeeDao correctionVehicleSuppFeeDao, CorrectionVehicleSupplementDao correctionVehicleSupplementDao, McsIrAuditFeeAdjustmentDao mcsIrAuditFeeAdjustmentDao, IMileageQueryService iMileageQueryService, ISupplementQueryService iSupplementQueryService, IDocumentTrackingQueryService iDocumentTrackingQueryService, IAuditMileageQueryService iAuditMileageQueryService, IAuditQueryService iAuditQueryService, IIRPCViewQueryService iIRPCViewQueryService, IAuditFeeAdjustmentQueryService iAuditFeeAdjustmentQueryService, IVehicleErrorCorrectionQueryService iVehicleErrorCorrectionQueryService, IErrorCorrectionQueryService iErrorCorrectionQueryService, IErrorCorrectionPaymentQueryService iErrorCorrectionPaymentQueryService, IErrorCorrectionVehiclePermitCreditQueryService iErrorCorrectionVehiclePermitCreditQueryService, TransLog transLog, EntInvoiceDao entInvoiceDao, CdSrvcFeeTypeDao cdSrvcFeeTypeDao, CodeTableDao codeTableDao, PrismCensusDao prismCensusDao, IEntInvoiceQueryService iEntInvoiceQueryService
        )
        {
            this._iEntInvoiceQueryService = iEntInvoiceQueryService;
            this._prismCensusDao = prismCensusDao;
            this._transLog = transLog;
            this._cdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
            this._iErrorCorrectionVehiclePermitCreditQueryService = iErrorCorrectionVehiclePermitCreditQueryService;
            this._iErrorCorrectionPaymentQueryService = iErrorCorrectionPaymentQueryService;
            this._iErrorCorrectionQueryService = iErrorCorrectionQueryService;
            this._iVehicleErrorCorrectionQueryService = iVehicleErrorCorrectionQueryService;
            this._iAuditFeeAdjustmentQueryService = iAuditFeeAdjustmentQueryService;
            this._iIRPCViewQueryService = iIRPCViewQueryService;
            this._iMileageQueryService = iMileageQueryService;
            this._iSupplementQueryService = iSupplementQueryService;
            this._iDocumentTrackingQueryService = iDocumentTrackingQueryService;
			this._iAuditMileageQueryService = iAuditMileageQueryService;
			this._iAuditQueryService = iAuditQueryService;
			this._supplementDao = supplementDao;
	        this._correctionSupplementFeeDao = correctionSupplementFeeDao;
            this._fleetDao = fleetDao;
            this._suppFeeDao = suppFeeDao;
            this._correctionSupplementDao = correctionSupplementDao;
            this._entInvoiceDao = entInvoiceDao;
            this._codeTableDao = codeTableDao;
            this._tempFormDataDao = tempFormDataDao;
            this._correctionDao = correctionDao;
            this._correctionVehicleFeeDao = correctionVehicleFeeDao;
            this._correctionOriginalVehicleSupplementDao = correctionOriginalVehicleSupplementDao;
            this._correctionOriginalVehicleFeeDao = correctionOriginalVehicleFeeDao;
            this._correctionRegistrantDao = correctionRegistrantDao;
            this._fleetVehicleDao = fleetVehicleDao;
            this._exchRateDao = exchRateDao;
	        this._vehicleFeeDao = vehicleFeeDao;
            this._correctionVehicleDao = correctionVehicleDao;
            this._vehicleSupplementDao = vehicleSupplementDao;
            this._correctionVehicleSupplementDao = correctionVehicleSupplementDao;
            this._mcsIrAuditFeeAdjustmentDao = mcsIrAuditFeeAdjustmentDao;
            this._correctionMileageDao = correctionMileageDao;
            this._correctionOriginalMileageDao = correctionOriginalMileageDao;
            this._mcsIrClientAuditPercentDao = mcsIrClientAuditPercentDao;
            this._irpTransLog = irpTransLog;
            this._correctionVehicleSuppFeeDao = correctionVehicleSuppFeeDao;
        }
        
        /// <summary>
        /// Runs three stages in order, and each adds to the same AppErrors, so one call reports
        /// everything found. The stages are the document check for internal sessions, the CView or
        /// PRISM carrier checks for open supplements, and the mileage checks when the session's IRP
        /// function is AUD. A thrown exception abandons all findings gathered so far.
        /// </summary>
        public AppErrors validate(SupplementDto supplementDto, EntInvoiceDto entInvDto, int totalVehicleEnter, string chargeAssessmentF, 
            bool simpleAudit, SessionContext irpSessionContext)
        {
            logger.debug("Entering into BillingServiceImpl.validate()");
            var errors = new AppErrors();
            
            // The correction-side vehicle lookups below use these keys. Account, fleet and expiry
            // come from the supplement. The supplement number comes from the session's old
            // supplement number rather than from the supplement itself. uid is the supplement's
            // UId.
            var accountNumber = supplementDto.getAccountNbr();
            var fleetNumber = supplementDto.getFltNbr();
            var fleetExpCcyy = supplementDto.getFltExpCcYy();
            var fleetExpMm = supplementDto.getFltExpMm();
            var supplementNbr = supplementDto.getSuppNbr();
            var uid = supplementDto.getUId();
            short oldSuppNo = irpSessionContext.getOldSupplementNbr();
            
            // Starts as true. It only changes inside the internal-session branch, and only that
            // branch uses it.
            bool isDocReqFlag = true;
            

            try
            {
                // The document check runs only for internal sessions, and only when the
                // SkipDocumentRequirment setting is not Y (compared without regard to case).
                if (!Constants.IrpSettings.SkipDocumentRequirment.equalsIgnoreCase("Y")
                    && irpSessionContext.IsInternal)
                {
                    // In demo mode, or when the base jurisdiction is one of the six listed codes,
                    // the flag becomes false; otherwise it stays true. The same value goes to
                    // checkForDocuments and into the AppError added below, so the two always
                    // agree.
                    if (Constants.IsDemo ||
                        Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("WV","ID","DC","CT","AB","BC"))
                    {
                        isDocReqFlag = false;
                    }
                    else
                    {
                        isDocReqFlag = true;
                    }


                    // errors is passed by ref, so checkForDocuments can add its own entries
                    // directly. A false return then adds IRPBILL56 on top of whatever it added.
                    if (!_iDocumentTrackingQueryService.checkForDocuments(supplementDto.AccountNbr,
                            supplementDto.FltNbr, supplementDto.SuppNbr, supplementDto.FltExpCcYy,
                            supplementDto.FltExpMm, "VEH", supplementDto.SuppTypeInd,
                            RequiredDocumentStatus.INVOICE, irpSessionContext, ref errors, false, 0,
                            isDocReqFlag, 0))
                    {
                        errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(
                            Constants.ErrorMessages.IRPBILL56).Message, isDocReqFlag));
                    }
                }

                // The carrier checks need all of these: at least one of the PRISM or CView flags
                // set to Y, supplement state indicator O, supplement type other than AUD, and an
                // operation level that is neither Fleet nor Mileage in the error-correction
                // module. The AUD comparison uses != and is case-sensitive. The other comparisons
                // ignore case.
                if ((Constants.UtilSettings.PrismValidationCheckFlag.equalsIgnoreCase("Y")
                    || Constants.UtilSettings.CViewValidationCheckFlag.equalsIgnoreCase("Y"))
                    && supplementDto.getSuppStateInd().equalsIgnoreCase("O")
                    && supplementDto.getSuppTypeInd() != "AUD"
                    && !irpSessionContext.getOperationLevel()
                        .equalsIgnoreCaseOr(Constants.ErrorCorrectionModule.Fleet,
                            Constants.ErrorCorrectionModule.Mileage))
                {
                    // CView wins when both flags are Y. Only this branch runs in that case, and
                    // none of the PRISM queries below are issued.
                    if (Constants.UtilSettings.CViewValidationCheckFlag.equalsIgnoreCase("Y"))
                    {
                        // Reads the vehicles for the old supplement number and the correction uid,
                        // then validates them for USDOT with the fixed arguments B and IRP and the
                        // session's office. Whatever validateForUsdot returns is appended as a
                        // whole.
                        var VehSuppDto = _correctionVehicleSupplementDao.fetchCorrVehDetails(accountNumber,
                            fleetNumber, fleetExpCcyy, fleetExpMm, oldSuppNo, uid);

                        errors.addAppErrors(
                            _iIRPCViewQueryService.validateForUsdot(VehSuppDto.ToList<VehicleSupplementDto>(), "B", "IRP",
                                irpSessionContext.OfficeId, irpSessionContext));
                    }
                    else if (Constants.UtilSettings.PrismValidationCheckFlag.equalsIgnoreCase("Y"))
                    {
                        // Starts as an empty list so the later Count check is valid even when the
                        // fallback query below never runs.
                        List<CorrectionVehicleSupplementDto> CorVehicleCensusFailByUSDOTEOD =
                            new List<CorrectionVehicleSupplementDto>();

                        List<CorrectionVehicleSupplementDto> CorVehicleCensusFailList =
                            _correctionVehicleSupplementDao.fetchVehicleForCensusFailByUsdotEOD(accountNumber,
                                fleetNumber, fleetExpCcyy, oldSuppNo, uid);

                        // The EOD census query runs only when the by-USDOT query returned nothing,
                        // so at most one of IRPVEH176 and IRPVEH227 is raised. Example: 2 rows
                        // from the first query give IRPVEH176 with count 2, plus two IRPVEH180
                        // lines. 0 rows there and 3 from the fallback give IRPVEH227 with count 3
                        // and no per-vehicle lines, because only the first list is itemised.
                        if (CorVehicleCensusFailList.Count == 0)
                        {
                            CorVehicleCensusFailByUSDOTEOD =
                                _correctionVehicleSupplementDao.fetchVehicleForCensusFailForEOD(accountNumber,
                                    fleetNumber, fleetExpCcyy, oldSuppNo, uid);
                        }

                        List<CorrectionVehicleSupplementDto> CorVehicleCarrierSafetyFailList =
                            _correctionVehicleSupplementDao.fetchVehicleForCarrierSafetyFailForEOD(accountNumber,
                                fleetNumber, fleetExpCcyy, oldSuppNo, uid);

                        // These three calls run the same query with a different value set and
                        // column each time: R or S in CARRIER_TYPE, A in CARRIER_STATUS_CD, and C
                        // in INTRASTATE. Each list later gets its own count message and its own
                        // IRPVEH180 lines.
                        List<CorrectionVehicleSupplementDto> CarrierTypeStatusIntraStateCountRS =
                            _correctionVehicleSupplementDao.fetchVehicleForCarrierTypeStatusIntraState(accountNumber,
                                fleetNumber, fleetExpCcyy, oldSuppNo, uid, new[] { "R", "S" }, "CARRIER_TYPE");

                        List<CorrectionVehicleSupplementDto> CarrierTypeStatusIntraStateCountA =
                            _correctionVehicleSupplementDao.fetchVehicleForCarrierTypeStatusIntraState(accountNumber,
                                fleetNumber, fleetExpCcyy, oldSuppNo, uid, new[] { "A" }, "CARRIER_STATUS_CD");

                        List<CorrectionVehicleSupplementDto> CarrierTypeStatusIntraStateCountC =
                            _correctionVehicleSupplementDao.fetchVehicleForCarrierTypeStatusIntraState(accountNumber,
                                fleetNumber, fleetExpCcyy, oldSuppNo, uid, new[] { "C" }, "INTRASTATE");

                        // All count messages are added before any per-vehicle line. The resulting
                        // error order is the summaries in query order, then VIN lines grouped by
                        // list.
                        if (CorVehicleCensusFailByUSDOTEOD.Count > 0)
                        {
                            // The count is the single format argument of the configured message.
                            // This message goes in as an AppError with false as its second
                            // argument, whereas the other counts are added as plain strings.
                            errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages
                                (Constants.ErrorMessages.IRPVEH227),
                                CorVehicleCensusFailByUSDOTEOD.Count), false));
                        }

                        if (CorVehicleCensusFailList.Count > 0)
                        {
                            errors.addAppError(
                                string.Format(
                                    Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH176),
                                    CorVehicleCensusFailList.Count));
                        }

                        if (CorVehicleCarrierSafetyFailList.Count > 0)
                        {
                            errors.addAppError(
                                string.Format(
                                    Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH177),
                                    CorVehicleCarrierSafetyFailList.Count));
                        }

                        if (CarrierTypeStatusIntraStateCountRS.Count > 0)
                        {
                            errors.addAppError(
                                string.Format(
                                    Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH232),
                                    CarrierTypeStatusIntraStateCountRS.Count));
                        }

                        if (CarrierTypeStatusIntraStateCountA.Count > 0)
                        {
                            errors.addAppError(
                                string.Format(
                                    Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH233),
                                    CarrierTypeStatusIntraStateCountA.Count));
                        }

                        if (CarrierTypeStatusIntraStateCountC.Count > 0)
                        {
                            errors.addAppError(
                                string.Format(
                                    Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH234),
                                    CarrierTypeStatusIntraStateCountC.Count));
                        }

                        // Each failing row is looked up as a registrant record and a vehicle
                        // record under uid, so IRPVEH180 can name the VIN and the unit number. A
                        // vehicle that appears in several lists is reported once for each list.
                        if (CorVehicleCensusFailList.Count > 0)
                        {
                            foreach (CorrectionVehicleSupplementDto CorVechicleDto in
                                CorVehicleCensusFailList)
                            {
                                var RegistrantDto =
                                    _correctionRegistrantDao.get(uid, CorVechicleDto.getRegId());

                                var VehicleDto = _correctionVehicleDao.get(uid, CorVechicleDto.getVehId(),
                                    CorVechicleDto.getSeqNo());

                                errors.addAppError(
                                    string.Format(
                                        Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH180),
                                        VehicleDto.getVin(), RegistrantDto.getUnitNo()));
                            }
                        }

                        if (CorVehicleCarrierSafetyFailList.Count > 0)
                        {
                            // Carrier-safety failures are reported the same way as census
                            // failures. In addition, each one leads to a possible safety-check row
                            // for the registrant's USDOT number.
                            foreach (VehicleSupplementDto VehicleSuppDto in CorVehicleCarrierSafetyFailList)
                            {
                                var RegistrantDto = _correctionRegistrantDao.get(uid, VehicleSuppDto.getRegId());

                                var VehicleDto = _correctionVehicleDao.get(uid, VehicleSuppDto.getVehId(),
                                    VehicleSuppDto.getSeqNo());

                                errors.addAppError(
                                    string.Format(
                                        Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH180),
                                        VehicleDto.getVin(), RegistrantDto.getUnitNo()));

                                // The PRISM carrier record supplies the MCSIP step. The other
                                // fields come from the session's account, fleet and expiry keys,
                                // the session user, the registrant's TIN and USDOT number, today's
                                // date as the entry date and the current time as the update stamp.
                                var prismCarrierDto = _prismCensusDao.checkPrismCarrier(RegistrantDto.getUsdotNo());
                                var ActDate = DateTime.Now;
                                var safetyCheckDto = new SafetyCheckDto();
                                safetyCheckDto.setAccountNbr(Convert.ToInt32(irpSessionContext.getAccountNumber()));
                                safetyCheckDto.setEntryDt(ActDate.Date);
                                safetyCheckDto.setFltExpCcYy(irpSessionContext.getFleetExpCcYy());
                                safetyCheckDto.setFltExpmm(irpSessionContext.getFleetExpMm());
                                safetyCheckDto.setFleetNbr(irpSessionContext.getFleetNumber());
                                safetyCheckDto.setLastUpdTs(ActDate);
                                safetyCheckDto.setLastUpdUserId(irpSessionContext.getUserId());
                                safetyCheckDto.MCS_COMMENT = "";
                                safetyCheckDto.setMcsipF("");
                                // MCSIP_STEP goes through Convert.ToInt32. A value it cannot
                                // convert throws, and the catch below turns that into the wrapped
                                // exception for the whole validate call.
                                safetyCheckDto.setMcsipLevel(Convert.ToInt32(prismCarrierDto.MCSIP_STEP));
                                safetyCheckDto.setOperationType("");
                                safetyCheckDto.setTin(RegistrantDto.TIN.ToString());
                                // UID1 is read from getMaxUid on every loop pass, just before the
                                // lookup and insert that use it.
                                safetyCheckDto.setUID1(_prismCensusDao.getMaxUid());
                                safetyCheckDto.setUsdotNo(RegistrantDto.UsdotNo);
                                safetyCheckDto.setVINId("");
                                // The row is inserted only when getSafetyCheckDto returns null for
                                // the DTO just built. That DAO decides what counts as an existing
                                // match, so which rows are reused depends on its query.
                                var SafetyDto = _prismCensusDao.getSafetyCheckDto(safetyCheckDto);

                                if (SafetyDto == null)
                                {
                                    _prismCensusDao.insertInToSafety(safetyCheckDto);
                                }
                            }
                        }

                        if (CarrierTypeStatusIntraStateCountRS.Count > 0)
                        {
                            foreach (CorrectionVehicleSupplementDto CorrectionVehicleSupplementDto in
                                CarrierTypeStatusIntraStateCountRS)
                            {
                                var RegistrantDto =
                                    _correctionRegistrantDao.get(uid, CorrectionVehicleSupplementDto.getRegId());

                                var VehicleDto = _correctionVehicleDao.get(uid,
                                    CorrectionVehicleSupplementDto.getVehId(),
                                    CorrectionVehicleSupplementDto.getSeqNo());

                                errors.addAppError(
                                    string.Format(
                                        Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH180),
                                        VehicleDto.getVin(), RegistrantDto.getUnitNo()));
                            }
                        }

                        if (CarrierTypeStatusIntraStateCountA.Count > 0)
                        {
                            foreach (CorrectionVehicleSupplementDto CorrectionVehicleSupplementDto in
                                CarrierTypeStatusIntraStateCountA)
                            {
                                var RegistrantDto =
                                    _correctionRegistrantDao.get(uid, CorrectionVehicleSupplementDto.getRegId());

                                var VehicleDto = _correctionVehicleDao.get(uid,
                                    CorrectionVehicleSupplementDto.getVehId(),
                                    CorrectionVehicleSupplementDto.getSeqNo());

                                errors.addAppError(
                                    string.Format(
                                        Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH180),
                                        VehicleDto.getVin(), RegistrantDto.getUnitNo()));
                            }
                        }

                        if (CarrierTypeStatusIntraStateCountC.Count > 0)
                        {
                            foreach (CorrectionVehicleSupplementDto CorrectionVehicleSupplementDto in
                                CarrierTypeStatusIntraStateCountC)
                            {
                                var RegistrantDto =
                                    _correctionRegistrantDao.get(uid, CorrectionVehicleSupplementDto.getRegId());

                                var VehicleDto = _correctionVehicleDao.get(uid,
                                    CorrectionVehicleSupplementDto.getVehId(),
                                    CorrectionVehicleSupplementDto.getSeqNo());

                                errors.addAppError(
                                    string.Format(
                                        Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH180),
                                        VehicleDto.getVin(), RegistrantDto.getUnitNo()));
                            }
                        }
                    }
                }

				// Mileage checks run only when the session's IRP function is AUD. Both lists use
				// the session keys, the correction uid and code U. One comes from correction
				// mileage (current), the other from the original-mileage copy.
				if (irpSessionContext.getIrpFunction().equalsIgnoreCase("AUD"))
				{
					var currMileageList =
						_correctionMileageDao.getMileageDetails(irpSessionContext.getAccountNumber(),
							irpSessionContext.getFleetNumber(),
							irpSessionContext.getFleetExpCcYy(),
							irpSessionContext.getFleetExpMm(),
							irpSessionContext.getCorUid(), "U");

					var irpMileageList =
						_correctionOriginalMileageDao.getMileageDetails(irpSessionContext.getAccountNumber(),
							irpSessionContext.getFleetNumber(),
							irpSessionContext.getFleetExpCcYy(),
							irpSessionContext.getFleetExpMm(),
							irpSessionContext.getCorUid(), "U");

					// Simple audits may not add jurisdictions. Rows with mileage type N are
					// ignored on both sides, and every remaining current jurisdiction must appear
					// among the remaining original ones.
					if (simpleAudit)
					{
						var currMilJurs = currMileageList
							.Where(dto => !dto.MileageType.Equals("N"))
							.Select(dto => dto.Jur).ToList();

						var irpMilJurs = irpMileageList
							.Where(dto => !dto.MileageType.Equals("N"))
							.Select(dto => dto.Jur).ToList();

						// flag becomes 1 at the first current jurisdiction missing from the
						// original list, and the loop stops there, so IRPAUD32 is added at most
						// once. Contains is exact and case-sensitive. Example: current A,B with
						// original A gives the error. Current A with original A,B gives none,
						// because only current jurisdictions are checked.
						var flag = 0;
						foreach (var curMilJur in currMilJurs)
						{
							if (irpMilJurs.Contains(curMilJur)) continue;
							flag++;
							break;
						}

						if (flag > 0)
						{
							errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPAUD32), false));
						}
					}

					// When charge assessment is Y, any jurisdiction present on both sides with a
					// different mileage number raises IRPAUD29. Jurisdictions on only one side are
					// not compared.
					if (chargeAssessmentF.equalsIgnoreCase("Y"))
					{
						var yflag = false;
                        foreach (var mDto in irpMileageList)
                        {
                            foreach (var mDtoCur in currMileageList)
                            {
                                // Jurisdictions are matched ignoring case but without trimming.
                                // Mileage numbers are compared with !=.
                                if (mDto.getJur().equalsIgnoreCase(mDtoCur.getJur())
                                    && (mDto.getMileageNumber() != mDtoCur.getMileageNumber()))
                                {
                                    yflag = true;
                                    errors.addAppError(new AppError(
                                        Constants.UtilSettings.ErrorMessages(
                                            Constants.ErrorMessages.IRPAUD29), false));
                                    // The inner break, followed by the yflag check in the outer
                                    // loop, ends both loops at the first mismatch. Example:
                                    // original A=100, B=50 against current A=100, B=60 adds
                                    // IRPAUD29 once when B is reached. Further differences add
                                    // nothing more.
                                    break;
                                }
                            }
                            if (yflag)
                            {
                                break;
                            }
                        }
                    }
				}
            }

            catch (Exception e)
            {
                // Any exception from the stages above, including a DAO failure halfway through, is
                // logged as fatal and rethrown wrapped with the original as inner exception.
                // Errors collected so far are lost.
                logger.fatal("Exception occured in logger.debug BillingServiceImpl.validate()");
                throw new Exception("Exception in BillingServiceImpl.validate() :" + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting from BillingServiceImpl.validate()");
            return errors;
        }

        /// <summary>
        /// Thin wrapper: returns the DAO's correction-supplement search result for the fleet keys
        /// and correction uid unchanged. A DAO failure is logged and rethrown wrapped.
        /// </summary>
        public CorrectionSupplementDto searchSupplementsFor(int accountNumber, short fleetNumber, short fleetExpYear,
            short fleetExpMonth,
            int corUid)
        {
            logger.debug("Entering AuditBillingQueryService.searchSupplementsFor()");
            CorrectionSupplementDto supplement = null;
            try
            {
                supplement = _correctionSupplementDao.fetchErrorCorrectionSearchSupplementFor(accountNumber,
                    fleetNumber, fleetExpYear, fleetExpMonth, corUid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching AuditBillingQueryService.searchSupplementsFor() from database.", e);
                throw new Exception("Exception while fetching AuditBillingQueryService.searchSupplementsFor() from database." + e.Message,
                    e);
            }
            logger.debug("Exiting AuditBillingQueryService.searchSupplementsFor()");
            return supplement;
        }

        /// <summary>
        /// Inserts one correction vehicle supplement fee row, of the type fetched under code SHP,
        /// for each correction vehicle flagged for a new plate. Vehicles are read for the session's
        /// old supplement number and correction uid. The DTO built below acts as a template: its
        /// fleet keys, old supplement number, workstation (remoteAddress), timestamp, user and
        /// office are set once and shared by every row.
        /// </summary>
        public AppErrors calculateMailingFeeForAuditErrorCorr(SessionContext context, SupplementDto suppDto, EntInvoiceDto entInvDto,
            bool mailIn, decimal adjustMailingFee, bool mailingFeeWaive, string remoteAddress, AppErrors errors, bool updateSupplement)
        {
            logger.debug("Entering into AuditBillingQueryService.calculateMailingFeeForAuditErrorCorr()");
            string mailingService = String.Empty;
            TransLog tlog = _transLog;
            try
            {
                decimal totalMailingFee = new decimal(0.00);
                var irpSupplementFeeDto = new CorrectionVehicleSuppFeeDto();
                irpSupplementFeeDto.AccountNbr = suppDto.AccountNbr;
                irpSupplementFeeDto.FltNbr = suppDto.FltNbr;
                irpSupplementFeeDto.FltExpCcyy = suppDto.FltExpCcYy;
                irpSupplementFeeDto.FltExpMm = suppDto.FltExpMm;
                irpSupplementFeeDto.SuppNbr = context.OldSupplementNbr;
                irpSupplementFeeDto.WorkStationId = remoteAddress;
                irpSupplementFeeDto.LastUpdTs = DateTime.Now;
                irpSupplementFeeDto.LastUpdUserid = context.UserId;
                irpSupplementFeeDto.OfficeId = context.OfficeId;
                
                var correVehSuppDtos = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(suppDto.AccountNbr,
                    suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, context.OldSupplementNbr, context.CorUid);
                // No vehicles, or no vehicle whose NewPlateF is Y (ignoring case), means nothing
                // is inserted.
                if (correVehSuppDtos != null && correVehSuppDtos.Count() > 0)
                {
                    var currentPlateVeh = correVehSuppDtos.ToList().Where(a => a.NewPlateF.equalsIgnoreCase("Y")).ToList();
                    if (currentPlateVeh != null && currentPlateVeh.Count() > 0)
                    {
                        // If no service-fee type row is found for SHP, nothing is inserted either.
                        CdSrvcFeeTypeDto cdSrvcTypeDto = _cdSrvcFeeTypeDao.getCdSrvcFeeTypeDto("SHP");
                        if (cdSrvcTypeDto != null)
                        {
                            // The same DTO instance is changed and passed to every insert. Any
                            // field not reassigned inside the loop keeps the same value for all
                            // rows.
                            foreach (var corVeh in currentPlateVeh)
                            {
                                irpSupplementFeeDto.VehicleId = corVeh.VehID;
                                irpSupplementFeeDto.CorUid = context.CorUid;
                                irpSupplementFeeDto.AdmFeeType = cdSrvcTypeDto.SrvcFeeType;
                                irpSupplementFeeDto.WaiveF = "N";
                                // Waiving moves the amount from AdmFeeM to OrigAdmFeeM. Example
                                // with a fee of 10.00: waived gives AdmFeeM 0, OrigAdmFeeM 10.00
                                // and WaiveF Y. Not waived gives AdmFeeM 10.00, OrigAdmFeeM 0 and
                                // WaiveF N.
                                irpSupplementFeeDto.AdmFeeM =
                                    mailingFeeWaive ? decimal.Zero : cdSrvcTypeDto.SrvcFeeAmt;
                                irpSupplementFeeDto.OrigAdmFeeM =
                                    mailingFeeWaive ? cdSrvcTypeDto.SrvcFeeAmt : decimal.Zero;
                                irpSupplementFeeDto.WaiveF = mailingFeeWaive ? "Y" : "N";

                                totalMailingFee += irpSupplementFeeDto.AdmFeeM;

                                _correctionVehicleSuppFeeDao.insertCorrVehicleSupplementFee(irpSupplementFeeDto);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception at AuditBillingQueryService.calculateMailingFeeForAuditErrorCorr().", e);
                throw new Exception("Exception at AuditBillingQueryService.calculateMailingFeeForAuditErrorCorr()." + e.Message,
                    e);
            }
            finally
            {
            }
            logger.debug("Exiting from AuditBillingQueryService.calculateMailingFeeForAuditErrorCorr()");
            // Returns the AppErrors object it was given. Nothing in this method adds to it, so the
            // inserted rows are the only outcome a caller can observe.
            return errors;
        }

        /// <summary>
        /// Thin wrapper over fetchInvDtls with an empty second argument, the same call
        /// CalculateRegandCreditForQuaterPaymentForAudit makes for the supplement's invoice.
        /// </summary>
        public EntInvoiceDto fetchInvoiceFor(int invNo)
        {
            logger.debug("entering AuditBillingQueryService.fetchInvoiceFor()");
            EntInvoiceDto entInvoiceDto = null;
            try
            {
                entInvoiceDto = _entInvoiceDao.fetchInvDtls(invNo, "");
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception at  AuditBillingQueryService.fetchInvoiceFor() while fetching Invoice Details : " + e);
                throw new Exception(
                    "Exception at AuditBillingQueryService.fetchInvoiceFor() while fetching Invoice Details : " +
                    e.Message,
                    e);
            }
            logger.debug("exiting AuditBillingQueryService.fetchInvoiceFor()");
            return entInvoiceDto;
        }

        /// <summary>
        /// Passes the query DTO to the exchange-rate DAO and returns its result unchanged. A
        /// failure is logged and rethrown wrapped.
        /// </summary>
        public ExchRateDto fetchExchRateFor(ExchRateDto exchRtDto)
        {
            logger.debug("entering AuditBillingQueryService.fetchExchRateFor()");
            ExchRateDto exchRtDtoNew = null;
            try
            {
                exchRtDtoNew = _exchRateDao.getExchRate(exchRtDto);
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception at  AuditBillingQueryService.fetchExchRateFor() while fetching Exch Rate Details : " + e);
                throw new Exception(
                    "Exception at AuditBillingQueryService.fetchExchRateFor() while fetching Invoice Details : " +
                    e.Message, e);
            }
            logger.debug("exiting AuditBillingQueryService.fetchExchRateFor()");
            return exchRtDtoNew;
        }

        /// <summary>
        /// Returns the correction supplement fee rows for the fleet keys and correction uid exactly
        /// as the DAO returns them.
        /// </summary>
        public CorrectionSupplementFeeDto[] getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear,
            short  fleetExpMonth,int corUid)
        {
            logger.debug("Entering AuditBillingQueryService.getSuppFeeFor()");
            CorrectionSupplementFeeDto[] supplementFeeData = null;
            try
            {
                supplementFeeData = _correctionSupplementFeeDao.getSupplementFeeDetail(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, corUid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching AuditBillingQueryService.getSuppFeeFor() from database.", e);
                throw new Exception("Exception while fetching AuditBillingQueryService.getSuppFeeFor() from database." + e.Message,
                    e);
            }
            logger.debug("Exiting AuditBillingQueryService.getSuppFeeFor()");
            return supplementFeeData;
        }

        /// <summary>
        /// Returns the fleet row for the account, fleet and expiry keys exactly as fetchFleet
        /// returns it.
        /// </summary>
        public FleetDto getFleet(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm)
        {
            logger.debug("Entering AuditBillingQueryService.getFleet()");
            FleetDto fleet = null;
            try
            {
                fleet = _fleetDao.fetchFleet(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching AuditBillingQueryService.getFleet() from database.", e);
                throw new Exception("Exception while fetching AuditBillingQueryService.getFleet() from database." + e.Message,
                    e);
            }
            logger.debug("Exiting AuditBillingQueryService.getFleet()");
            return fleet;
        }

		/// <summary>
		/// Pairs current correction mileage (from the audit mileage service, filtered by
		/// countryCode) with the other mileage set by jurisdiction, and appends matching fee
		/// objects into one flat ArrayList. Callers must walk the list in fixed group sizes.
		/// typeFlag 0 gives [original MileageDto, fee]. typeFlag 1 gives [original, current,
		/// correction fee, VehicleFeeDto]. typeFlag 2 gives [current, fee]. Any other typeFlag
		/// returns an empty list.
		/// </summary>
		public ArrayList collectDetailFromCorAndOriMlgForErrorCorrection(SessionContext irpSessionContext, int typeFlag, string countryCode)
		{
			logger.debug("Enter in :  AuditBillingServiceImpl.collectDetailFromCorAndOriMlgForErrorCorrection()");
			IrpTransLog iTransLog = _irpTransLog;
			ArrayList retMileageFee = new ArrayList();
			try
			{
				CorrectionMileageDto[] currMlgDtos = null;
				currMlgDtos = _iAuditMileageQueryService.fetchMileageDetails(irpSessionContext, countryCode);

				int accountNumber = irpSessionContext.getAccountNumber();
				short fleetNumber = irpSessionContext.getFleetNumber();
				short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
				short fleetExpMm = irpSessionContext.getFleetExpMm();
				// The supplement is read with the session's supplement number. The typeFlag 1 fee
				// lookup further down uses the old supplement number instead.
				short oldSuppNo = irpSessionContext.getSupplementNbr();

				MileageDto[] irpMlgDtos = null;

				SupplementDto supplementDto = _supplementDao.getSupplement(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, oldSuppNo);
				CorrectionDto correctionDto = _correctionDao.getCorDetails(irpSessionContext.getCorUid());

				// The comparison set comes from the original-mileage copy when the supplement type
				// is AUD, or when it is EOD or EOU and the correction's operation type is Mileage.
				// Otherwise it comes from correction mileage. With no supplement, irpMlgDtos stays
				// null and every loop below treats it as empty.
				if (supplementDto != null)
				{
					if (supplementDto.getSuppTypeInd().equalsIgnoreCase("AUD") || (supplementDto.getSuppTypeInd().equalsIgnoreCaseOr("EOD", "EOU") && correctionDto.getOperationType().equalsIgnoreCase(Constants.ErrorCorrectionModule.Mileage)))
					{
						MileageDto[] correctiondata = _correctionOriginalMileageDao.getMileageDetails(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, irpSessionContext.getCorUid(), countryCode);
						irpMlgDtos = correctiondata;
					}
					else
					{
						MileageDto[] correctiondata = _correctionMileageDao.getMileageDetails(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, irpSessionContext.getCorUid(), countryCode);
						irpMlgDtos = correctiondata;
					}
				}

				// Correction fees are fetched with -1 as the first argument. Only jurisdictions
				// that appear in this fee list can produce groups in the typeFlag 0 and 1 passes.
				CorrectionVehicleFeeDto[] jurFees = _iAuditQueryService.getJurisFeesForErrorCorrectionFromCorrection(-1, irpSessionContext);

				// Selecting Jurisdiction where Supplemental mileage contain it, but current mileage not contain that jurisdiction.
				if (typeFlag == 0)
				{
					// Jurisdictions are matched after trimming and ignoring case. The dictionary,
					// though, is keyed by the untrimmed jurisdiction, and Add throws on a repeated
					// key. That exception is caught below and rethrown wrapped.
					Dictionary<string, MileageDto> irpOnlyMileages = new Dictionary<string, MileageDto>();
					for (int irpCntr = 0; irpMlgDtos != null && irpCntr < irpMlgDtos.Length; irpCntr++)
					{
						MileageDto irpMlgDto = irpMlgDtos[irpCntr];
						bool found = false;
						for (int curCntr = 0; currMlgDtos != null && curCntr < currMlgDtos.Length; curCntr++)
						{
							if (currMlgDtos[curCntr].getJur().Trim().equalsIgnoreCase(irpMlgDto.getJur().Trim()))
							{
								found = true;
								break;
							}
						}

						if (!found)
						{
							irpOnlyMileages.Add(irpMlgDto.getJur(), irpMlgDto);
						}
					}

					for (int feeCntr = 0; jurFees != null && feeCntr < jurFees.Length; feeCntr++)
					{
						// This lookup uses the fee row's untrimmed jurisdiction with exact
						// dictionary matching, so a fee row whose jurisdiction differs only in
						// case or spacing is not paired. Groups follow fee-list order, not mileage
						// order.
						if (irpOnlyMileages.ContainsKey(jurFees[feeCntr].getJur()))
						{
							MileageDto irpMlgDto = irpOnlyMileages[jurFees[feeCntr].getJur()];
							// Sets mileage type N on the DTO returned by the DAO itself before
							// adding it to the list.
							irpMlgDto.setMileageType("N");
							retMileageFee.Add(irpMlgDto);
							retMileageFee.Add(jurFees[feeCntr]);
						}
					}
				}

				// Selecting Jurisdiction where Current mileage contain it. 
				if (typeFlag == 1)
				{
					// Keeps only jurisdictions present on both sides. Each one that also has a
					// correction fee row yields four entries, in order: original mileage, current
					// mileage, correction fee, and the vehicle fee read for the session's old
					// supplement number and correction uid.
					Dictionary<string, MileageDto> irpMileages = new Dictionary<string, MileageDto>();
					Dictionary<string, CorrectionMileageDto> currMileages = new Dictionary<string, CorrectionMileageDto>();
					for (int irpCntr = 0; irpMlgDtos != null && irpCntr < irpMlgDtos.Length; irpCntr++)
					{
						MileageDto irpMlgDto = irpMlgDtos[irpCntr];
						CorrectionMileageDto currMlgDto = null;
						for (int curCntr = 0; currMlgDtos != null && curCntr < currMlgDtos.Length; curCntr++)
						{
							if (currMlgDtos[curCntr].getJur().Trim().equalsIgnoreCase(irpMlgDto.getJur().Trim()))
							{
								currMlgDto = currMlgDtos[curCntr];
								break;
							}
						}

						if (currMlgDto != null)
						{
							irpMileages.Add(irpMlgDto.getJur(), irpMlgDto);
							currMileages.Add(currMlgDto.getJur(), currMlgDto);
						}
					}

					for (int feeCntr = 0; jurFees != null && feeCntr < jurFees.Length; feeCntr++)
					{
						if (irpMileages.ContainsKey(jurFees[feeCntr].getJur()))
						{
							MileageDto irpMlgDto = irpMileages[jurFees[feeCntr].getJur()];
							CorrectionMileageDto currMlgDto = currMileages[jurFees[feeCntr].getJur()];
							retMileageFee.Add(irpMlgDto);
							retMileageFee.Add(currMlgDto);
							retMileageFee.Add(jurFees[feeCntr]);
							// Arguments go in the order account, fleet, expiry month, expiry year.
							// The jurisdiction is trimmed before the lookup.
							VehicleFeeDto irpJurFee = _vehicleFeeDao.getJurisFeesForErrorCorrection(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpMm(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getOldSupplementNbr(), irpMlgDto.getJur().Trim(), irpSessionContext.getCorUid());
							retMileageFee.Add(irpJurFee);
						}
					}
				}
				// Selecting Jurisdiction where current mileage contain it but supplemental mileage not contain that.
				else if (typeFlag == 2)
				{
					// Handles current-only jurisdictions. Before those are added, every current
					// row with no fee row for its trimmed, case-insensitive jurisdiction is
					// emitted immediately as [current mileage, zero-fee CorrectionVehicleFeeDto],
					// whether or not it is current-only.
					Dictionary<string, CorrectionMileageDto> currOnlyMileages = new Dictionary<string, CorrectionMileageDto>();
					for (int curCntr = 0; currMlgDtos != null && curCntr < currMlgDtos.Length; curCntr++)
					{
						CorrectionMileageDto currMlgDto = currMlgDtos[curCntr];
						bool currentOnly = true;
						for (int irpCntr = 0; irpMlgDtos != null && irpCntr < irpMlgDtos.Length; irpCntr++)
						{
							if (currMlgDto.getJur().Trim().equalsIgnoreCase(irpMlgDtos[irpCntr].getJur().Trim()))
							{
								currentOnly = false;
								break;
							}
						}

						if (currentOnly)
						{
							currOnlyMileages.Add(currMlgDto.getJur(), currMlgDto);
						}

						bool hasFee = false;
						for (int feeCntr = 0; feeCntr < jurFees.Length; feeCntr++)
						{
							if (currMlgDto.getJur().Trim().equalsIgnoreCase(jurFees[feeCntr].getJur().Trim()))
							{
								hasFee = true;
							}
						}

						if (!hasFee)
						{
							retMileageFee.Add(currMlgDto);
							CorrectionVehicleFeeDto emptyJurFee = new CorrectionVehicleFeeDto();
							emptyJurFee.CarrierAcNbr = currMlgDto.AccountNbr;
							emptyJurFee.CreditM = decimal.Zero;
							emptyJurFee.FltExpCcYy = currMlgDto.FltExpYear;
							emptyJurFee.FltExpMm = currMlgDto.FltExpMonth;
							emptyJurFee.FltNbr = currMlgDto.FleetNumber;
							emptyJurFee.IrpFee2ndM = decimal.Zero;
							emptyJurFee.IrpFeeM = decimal.Zero;
							emptyJurFee.Jur = currMlgDto.Jur;
							emptyJurFee.SupNbr = currMlgDto.SuppNumber;
							emptyJurFee.VehFullM = decimal.Zero;
							retMileageFee.Add(emptyJurFee);
						}
					}

					// The second pass adds [current mileage, fee] for current-only jurisdictions
					// that do have a fee row, following fee-list order. Example: current A (no
					// fee) and B (fee), original empty: [A, zero fee] comes first, then [B, B
					// fee].
					for (int feeCntr = 0; jurFees != null && feeCntr < jurFees.Length; feeCntr++)
					{
						if (currOnlyMileages.ContainsKey(jurFees[feeCntr].getJur()))
						{
							CorrectionMileageDto currMlgDto = currOnlyMileages[jurFees[feeCntr].getJur()];
							retMileageFee.Add(currMlgDto);
							retMileageFee.Add(jurFees[feeCntr]);
						}
					}
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception while inserting AuditBillingServiceImpl.collectDetailFromCorAndOriMlgForErrorCorrection() from database.", e);
				throw new Exception("Exception while updating AuditBillingServiceImpl.collectDetailFromCorAndOriMlgForErrorCorrection() from database." + e.Message, e);
			}
			logger.debug("Exit from :  AuditBillingServiceImpl.collectDetailFromCorAndOriMlgForErrorCorrection()");
			return retMileageFee;
		}

		/// <summary>
		/// Same jurisdiction pairing as the method above, but always for country code C. Fee rows
		/// come from two DAOs, current correction fees and original correction fees, both filtered
		/// by the base jurisdiction. Entries can be null when a jurisdiction has no fee row, so
		/// readers must rely on fixed group sizes rather than type checks.
		/// </summary>
		public ArrayList collectDetailFromCorAndOriMlg(SessionContext irpSessionContext, int typeFlag)
		{
			AppErrors errors = new AppErrors();
			IrpTransLog iTransLog = _irpTransLog;
			ArrayList retMileageFee = new ArrayList();
			try
			{
				CorrectionMileageDto[] currMlgDtos = null;
				currMlgDtos = _iAuditMileageQueryService.fetchMileageDetails(irpSessionContext, "C");
				int accountNumber = irpSessionContext.getAccountNumber();
				short fleetNumber = irpSessionContext.getFleetNumber();
				short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
				short fleetExpMm = irpSessionContext.getFleetExpMm();
				short oldSuppNo = irpSessionContext.getOldSupplementNbr();
				MileageDto[] irpMlgDtos = null;
				CorrectionVehicleFeeDto[] curJurFee = _correctionVehicleFeeDao.getJurisFees(irpSessionContext.getAccountNumber(),
					irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), 
					irpSessionContext.getCorUid(), Constants.UtilSettings.BaseJuris, "C");
				var irpMlgs = _correctionOriginalMileageDao.getMileageDetails(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getCorUid(), "C");
				irpMlgDtos = irpMlgs;
				CorrectionVehicleFeeDto[] irpJurFee = _correctionOriginalVehicleFeeDao.getJurisFees(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, irpSessionContext.getCorUid(), Constants.UtilSettings.BaseJuris);
				switch (typeFlag)
				{
					// Selecting Jurisdiction where Supplemental mileage contain it, but current mileage not contain that jurisdiction.
					case 0:
						// Original-only jurisdictions give triples: [original mileage with type
						// set to N, current fee or null, original fee or null]. The outer match is
						// untrimmed and ignores case.
						for (int irpCntr = 0; irpMlgDtos != null && irpCntr < irpMlgDtos.Length; irpCntr++)
						{
							string irpJur = irpMlgDtos[irpCntr].getJur();
							bool found = true;
							for (int curCntr = 0; currMlgDtos != null && curCntr < currMlgDtos.Length; curCntr++)
							{
								string curJur = currMlgDtos[curCntr].getJur();
								if (curJur.equalsIgnoreCase(irpJur))
								{
									found = false;
									break;
								}
							}
							if (found)
							{
								// set Mileage_Type='N'
								irpMlgDtos[irpCntr].setMileageType("N");

								retMileageFee.Add(irpMlgDtos[irpCntr]);
								CorrectionVehicleFeeDto currentJurFee = null;
								CorrectionVehicleFeeDto irpJurDto = null;
								// The fee searches do not break, so if several rows share a
								// jurisdiction the last one wins. Fee jurisdictions are trimmed;
								// the mileage jurisdiction is not.
								for (int a = 0; curJurFee != null && a < curJurFee.Length; a++)
								{
									string jur = curJurFee[a].getJur().Trim();
									if (irpJur.equalsIgnoreCase(jur))
									{
										currentJurFee = curJurFee[a];
									}
								}
								for (int a = 0; irpJurFee != null && a < irpJurFee.Length; a++)
								{
									string jur = irpJurFee[a].getJur().Trim();
									if (irpJur.equalsIgnoreCase(jur))
									{
										irpJurDto = irpJurFee[a];
									}
								}
								retMileageFee.Add(currentJurFee);
								retMileageFee.Add(irpJurDto);
							}
						}
						break;
					// Selecting Jurisdiction where Current mileage contain it. 
					case 1:
						// Every matching original and current pair gives four entries. A
						// jurisdiction repeated on either side produces one group per matching
						// pair.
						for (int irpCntr = 0; irpMlgDtos != null && irpCntr < irpMlgDtos.Length; irpCntr++)
						{
							string irpJur = irpMlgDtos[irpCntr].getJur();
							for (int curCntr = 0; currMlgDtos != null && curCntr < currMlgDtos.Length; curCntr++)
							{
								string curJur = currMlgDtos[curCntr].getJur();
								if (curJur.equalsIgnoreCase(irpJur))
								{
									retMileageFee.Add(irpMlgDtos[irpCntr]);
									retMileageFee.Add(currMlgDtos[curCntr]);
									CorrectionVehicleFeeDto currentJurFee = null;
									CorrectionVehicleFeeDto irpJurDto = null;
									for (int a = 0; curJurFee != null && a < curJurFee.Length; a++)
									{
										string jur = curJurFee[a].getJur().Trim();
										if (irpJur.equalsIgnoreCase(jur))
										{
											currentJurFee = curJurFee[a];
										}
									}
									for (int a = 0; irpJurFee != null && a < irpJurFee.Length; a++)
									{
										string jur = irpJurFee[a].getJur().Trim();
										if (irpJur.equalsIgnoreCase(jur))
										{
											irpJurDto = irpJurFee[a];
										}
									}
									// The order here is original fee then current fee, the reverse
									// of the typeFlag 0 triples.
									retMileageFee.Add(irpJurDto);
									retMileageFee.Add(currentJurFee);
								}
							}
						}
						break;
					// Selecting Jurisdiction where current mileage contain it but supplemental mileage not contain that.
					case 2:
						// Current-only jurisdictions give pairs: [current mileage, current fee or
						// null]. Here both sides are trimmed before the case-insensitive
						// comparison.
						for (int curCntr = 0; currMlgDtos != null && curCntr < currMlgDtos.Length; curCntr++)
						{
							string curJur = currMlgDtos[curCntr].getJur().Trim();
							bool found = true;
							for (int irpCntr = 0; irpMlgDtos != null && irpCntr < irpMlgDtos.Length; irpCntr++)
							{
								string irpJur = irpMlgDtos[irpCntr].getJur().Trim();
								if (curJur.equalsIgnoreCase(irpJur))
								{
									found = false;
									break;
								}
							}
							if (found)
							{
								retMileageFee.Add(currMlgDtos[curCntr]);
								CorrectionVehicleFeeDto currentJurFee = null;
								for (int a = 0; curJurFee != null && a < curJurFee.Length; a++)
								{
									string jur = curJurFee[a].getJur().Trim();
									if (curJur.equalsIgnoreCase(jur))
									{
										currentJurFee = curJurFee[a];
									}
								}
								retMileageFee.Add(currentJurFee);
							}
						}
						break;
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception while inserting AuditBillingQueryService.collectDetailFromCorAndOriMlg() from database.", e);
				throw new Exception("Exception while updating AuditBillingQueryService.collectDetailFromCorAndOriMlg() from database." + e.Message, e);
			}
			finally
			{
			}
			logger.debug("Exiting AuditBillingQueryService.collectDetailFromCorAndOriMlg()");
			return retMileageFee;
		}

		/// <summary>
		/// Produces the same three layouts and matching rules as collectDetailFromCorAndOriMlg. The
		/// difference is that both fee lists are restricted to the session's old supplement number,
		/// so fees recorded under other supplements of the same correction are left out.
		/// </summary>
		public ArrayList collectDetailFromCorAndOriMlgSuppWise(SessionContext irpSessionContext, int typeFlag)
		{
			AppErrors errors = new AppErrors();
			IrpTransLog iTransLog = _irpTransLog;
			ArrayList retMileageFee = new ArrayList();
			try
			{
				CorrectionMileageDto[] currMlgDtos = null;

				currMlgDtos = _iAuditMileageQueryService.fetchMileageDetails(irpSessionContext, "C");

				int accountNumber = irpSessionContext.getAccountNumber();
				short fleetNumber = irpSessionContext.getFleetNumber();
				short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
				short fleetExpMm = irpSessionContext.getFleetExpMm();
				short oldSuppNo = irpSessionContext.getOldSupplementNbr();
                var corUid = irpSessionContext.getCorUid();
				MileageDto[] irpMlgDtos = null;
				// Current fees come from getJurisFeesForAudit, keyed by old supplement number,
				// correction uid and base jurisdiction.
				CorrectionVehicleFeeDto[] curJurFee = _correctionVehicleFeeDao.getJurisFeesForAudit(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, oldSuppNo, corUid, Constants.UtilSettings.BaseJuris);
				
				var irpMlgs = _correctionOriginalMileageDao.getMileageDetails(irpSessionContext.AccountNumber, irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getCorUid(), "C");

				irpMlgDtos = irpMlgs;

				// Original fees come from getJurisFeesBySup with the same supplement and uid keys.
				CorrectionVehicleFeeDto[] irpJurFee = _correctionOriginalVehicleFeeDao.getJurisFeesBySup(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, oldSuppNo, corUid, Constants.UtilSettings.BaseJuris);

				switch (typeFlag)
				{
					// Selecting Jurisdiction where Supplemental mileage contain it, but current mileage not contain that jurisdiction.
					case 0:
						for (int irpCntr = 0; irpMlgDtos != null && irpCntr < irpMlgDtos.Length; irpCntr++)
						{
							string irpJur = irpMlgDtos[irpCntr].getJur();
							bool found = true;
							for (int curCntr = 0; currMlgDtos != null && curCntr < currMlgDtos.Length; curCntr++)
							{
								string curJur = currMlgDtos[curCntr].getJur();
								if (curJur.equalsIgnoreCase(irpJur))
								{
									found = false;
									break;
								}
							}
							if (found)
							{
								// set Mileage_Type='N'
								irpMlgDtos[irpCntr].setMileageType("N");

								retMileageFee.Add(irpMlgDtos[irpCntr]);
								CorrectionVehicleFeeDto currentJurFee = null;
								CorrectionVehicleFeeDto irpJurDto = null;
								for (int a = 0; curJurFee != null && a < curJurFee.Length; a++)
								{
									string jur = curJurFee[a].getJur().Trim();
									if (irpJur.equalsIgnoreCase(jur))
									{
										currentJurFee = curJurFee[a];
									}
								}
								for (int a = 0; irpJurFee != null && a < irpJurFee.Length; a++)
								{
									string jur = irpJurFee[a].getJur().Trim();
									if (irpJur.equalsIgnoreCase(jur))
									{
										irpJurDto = irpJurFee[a];
									}
								}
								retMileageFee.Add(currentJurFee);
								retMileageFee.Add(irpJurDto);
							}
						}
						break;
					// Selecting Jurisdiction where Current mileage contain it. 
					case 1:
						for (int irpCntr = 0; irpMlgDtos != null && irpCntr < irpMlgDtos.Length; irpCntr++)
						{
							string irpJur = irpMlgDtos[irpCntr].getJur();
							for (int curCntr = 0; currMlgDtos != null && curCntr < currMlgDtos.Length; curCntr++)
							{
								string curJur = currMlgDtos[curCntr].getJur();
								if (curJur.equalsIgnoreCase(irpJur))
								{
									retMileageFee.Add(irpMlgDtos[irpCntr]);
									retMileageFee.Add(currMlgDtos[curCntr]);
									CorrectionVehicleFeeDto currentJurFee = null;
									CorrectionVehicleFeeDto irpJurDto = null;
									for (int a = 0; curJurFee != null && a < curJurFee.Length; a++)
									{
										string jur = curJurFee[a].getJur().Trim();
										if (irpJur.equalsIgnoreCase(jur))
										{
											currentJurFee = curJurFee[a];
										}
									}
									for (int a = 0; irpJurFee != null && a < irpJurFee.Length; a++)
									{
										string jur = irpJurFee[a].getJur().Trim();
										if (irpJur.equalsIgnoreCase(jur))
										{
											irpJurDto = irpJurFee[a];
										}
									}
									// As in the other method, typeFlag 1 groups list the original
									// fee before the current fee.
									retMileageFee.Add(irpJurDto);
									retMileageFee.Add(currentJurFee);
								}
							}
						}
						break;
					// Selecting Jurisdiction where current mileage contain it but supplemental mileage not contain that.
					case 2:
						for (int curCntr = 0; currMlgDtos != null && curCntr < currMlgDtos.Length; curCntr++)
						{
							string curJur = currMlgDtos[curCntr].getJur().Trim();
							bool found = true;
							for (int irpCntr = 0; irpMlgDtos != null && irpCntr < irpMlgDtos.Length; irpCntr++)
							{
								string irpJur = irpMlgDtos[irpCntr].getJur().Trim();
								if (curJur.equalsIgnoreCase(irpJur))
								{
									found = false;
									break;
								}
							}
							if (found)
							{
								retMileageFee.Add(currMlgDtos[curCntr]);
								CorrectionVehicleFeeDto currentJurFee = null;
								for (int a = 0; curJurFee != null && a < curJurFee.Length; a++)
								{
									string jur = curJurFee[a].getJur().Trim();
									if (curJur.equalsIgnoreCase(jur))
									{
										currentJurFee = curJurFee[a];
									}
								}
								retMileageFee.Add(currentJurFee);
							}
						}
						break;
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception while inserting AuditBillingQueryService.collectDetailFromCorAndOriMlgSuppWise() from database.", e);
				throw new Exception("Exception while updating AuditBillingQueryService.collectDetailFromCorAndOriMlgSuppWise() from database." + e.Message, e);
			}
			finally
			{
			}
			logger.debug("Exiting AuditBillingQueryService.collectDetailFromCorAndOriMlgSuppWise()");
			return retMileageFee;
		}

        /// <summary>
        /// Returns the correction record for the fleet keys and correction uid exactly as the DAO
        /// returns it.
        /// </summary>
        public CorrectionDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering AuditBillingQueryService.get()");
            CorrectionDto cor = null;
            try
            {
                cor = _correctionDao.get(accountNbr, fltNbr, fltExpCcYy, fltExpMm, corUid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching AuditBillingQueryService.get() from database.", e);
                throw new Exception("Exception while fetching AuditBillingQueryService.get() from database." + e.Message, e);
            }
            logger.debug("Exiting AuditBillingQueryService.get()");
            return cor;
        }

		

		/// <summary>
		/// Parameter order is month before year, and they are passed through in that order. Callers
		/// must not swap them to match the other methods' year-then-month order.
		/// </summary>
		public CorrectionVehicleFeeDto[] getCorrectionVehFeeForInterest(int accountNo, short fleetNo, short fleetExpMonth,short fleetExpYear,string baseJuris, int corUid)
		{
			logger.debug("entering AuditBillingQueryService.getCorrectionVehFeeForInterest()");
			CorrectionVehicleFeeDto[] entInvDto = null;
			try
			{
				entInvDto = _correctionVehicleFeeDao.getCorrectionVehFeeForInterest(accountNo, fleetNo, fleetExpMonth, fleetExpYear, baseJuris, corUid);
			}
			catch (Exception e)
			{
				logger.fatal("Exception at  AuditBillingQueryService.getCorrectionVehFeeForInterest() while fetching Invoice Details : " + e.Message + e);
				throw new Exception("Exception at AuditBillingQueryService.getCorrectionVehFeeForInterest() while fetching Invoice Details : " + e.Message, e);
			}
			logger.debug("exiting AuditBillingQueryService.getCorrectionVehFeeForInterest()");
			return entInvDto;
		}

        /// <summary>
        /// Looks up corrections by account, fleet and expiry year only; no expiry month is
        /// involved.
        /// </summary>
        public CorrectionDto[] getForMultipleInvoice(int accountNbr, short fltNbr, short fltExpCcYy)
        {
            logger.debug("Entering AuditBillingQueryService.getForMultipleInvoice()");
            CorrectionDto[] cor = null;
            try
            {
                cor = _correctionDao.getForMultipleInvoice(accountNbr, fltNbr, fltExpCcYy);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching AuditBillingQueryService.getForMultipleInvoice() from database.",
                    e);
                throw new Exception(
                    "Exception while fetching AuditBillingQueryService.getForMultipleInvoice() from database." +
                    e.Message, e);
            }
            logger.debug("Exiting AuditBillingQueryService.getForMultipleInvoice()");
            return cor;
        }

     
        /// <summary>
        /// Takes half the amount, negates it, and takes 2.5 percent of the result, rounded to two
        /// places. Example: 100 becomes 50, then -50, then -125 after multiplying by 2.5, then
        /// -1.25 after dividing by 100. The middle steps run in double before converting back to
        /// decimal.
        /// </summary>
        private decimal calculateAdminFee(decimal admFeeAmtOn)
        {
            var calculatedFee = new decimal(0.00);

            double admFeeValue = (double) (admFeeAmtOn/2)*-1;
            calculatedFee = (decimal) (admFeeValue*2.5)/100;
            return Math.Round(calculatedFee, 2);
        }


        public McsIrCorSupFeeUsdDto[] getSuppFeeUSDFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, int uid)
        {
            logger.debug("Entering BillingServiceImpl.getSuppFeeUSDFor()");
            List<McsIrCorSupFeeUsdDto> temp = new List<McsIrCorSupFeeUsdDto>();
            try
            {
            }catch (Exception e)
            {
                logger.fatal("Exception while fetching BillingServiceImpl.getSuppFeeUSDFor() from database.", e);
                throw new Exception("Exception while fetching BillingServiceImpl.getSuppFeeUSDFor() from database." + e.Message, e);
            }
            logger.debug("Exiting BillingServiceImpl.getSuppFeeUSDFor()");
            return temp.ToArray();
        }


        /// <summary>
        /// Turns each correction vehicle supplement fee row for the session's old supplement number
        /// and correction uid into one CorrectionSupplementFeeDto. Nothing is merged by fee type.
        /// Each row's type decides, together with the matching override flag, whether its amount is
        /// waived. Nothing is saved here; the list is returned to the caller.
        /// </summary>
        public List<CorrectionSupplementFeeDto> convertCorrectionVehicleSupFeeDataIntoCorrectionSuppFee
            (SupplementDto supplementDto, decimal shippingFee, OverrideSupfeeDto overrideSupfeeDto, SessionContext irpsession, decimal adjustmailingFee)
        {
            List<CorrectionSupplementFeeDto> dtos = new List<CorrectionSupplementFeeDto>();
            logger.debug("Entered AuditBillingQueryService.convertCorrectionVehicleSupFeeDataIntoCorrectionSuppFee");
            try
            {
                CorrectionSupplementFeeDto correctionSuppFeeDto = null;
                int accountNumber = supplementDto.getAccountNbr();
                short fltNbr = supplementDto.getFltNbr();
                short fltExpCcYy = supplementDto.getFltExpCcYy();
                short fltExpMm = supplementDto.getFltExpMm();
                short suppNumber = supplementDto.getSuppNbr();
                string lastUpdtUserId = supplementDto.getLastUpdUserId();
                DateTime todayDt = DateTime.Now.Date;
                var oldSuppNo = irpsession.getOldSupplementNbr();
                var uId = irpsession.getCorUid();
				CorrectionVehicleSuppFeeDto[] correctSupFee = null;
                // Note the argument order: expiry month before expiry year.
                correctSupFee = _correctionVehicleSuppFeeDao.getCorrectionJurisFeesForVehSupp(accountNumber,
                    fltNbr, fltExpMm, fltExpCcYy, Convert.ToInt16(oldSuppNo), uId);

                // Overwrites SuppNbr on the fetched DTOs only. The new rows take their supplement
                // number from supplementDto inside addSuppFeeDto.
                if (correctSupFee != null)
                {
                    foreach (CorrectionVehicleSuppFeeDto dto in correctSupFee)
                    {
                        dto.SuppNbr = irpsession.OldSupplementNbr;
                    }
                }

                for (int cntrSup = 0; correctSupFee != null && cntrSup < correctSupFee.Length; cntrSup++)
                {
                    string admFeeType = "";
                    // Throws if a fetched row has no fee type, and the catch below then wraps the
                    // failure.
                    string correctionAdminFeetype = correctSupFee[cntrSup].getAdmFeeType().Trim();
                    admFeeType = correctionAdminFeetype;
                    bool toOverride = false;

                    // Each fee type is compared ignoring case against its own override flag: CAB,
                    // RPT, ADM, PXF, RTG or RTN, and RVT. The flags are compared with == against
                    // Y, which is case-sensitive. overrideSupfeeDto is only dereferenced when the
                    // fee type matches one of these codes.
                    if (admFeeType.equalsIgnoreCase("CAB") && overrideSupfeeDto.ReplaceCabCardFeeOverride == "Y")
                    {
                        toOverride = true;
                    }
                    if (admFeeType.equalsIgnoreCase("RPT") && overrideSupfeeDto.ReplacePermitFeeOverride == "Y")
                    {
                        toOverride = true;
                    }
                    if (admFeeType.equalsIgnoreCase("ADM") && overrideSupfeeDto.AdminFeeOverride == "Y")
                    {
                        toOverride = true;
                    }

                    if (admFeeType.equalsIgnoreCase("PXF") && overrideSupfeeDto.PlateTransferFeeOverride == "Y")
                    {
                        toOverride = true;
                    }
                    if (admFeeType.equalsIgnoreCaseOr("RTG", "RTN")
                        && overrideSupfeeDto.ReplacePlateFeeOverride == "Y")
                    {
                        toOverride = true;
                    }
                    if (admFeeType.equalsIgnoreCase("RVT") && overrideSupfeeDto.ReplaceValidationStickerFeeOverride == "Y")
                    {
                        toOverride = true;
                    }

                    // The override decision, the row's amount, the mailing-fee adjustment and the
                    // session's correction uid are handed to addSuppFeeDto. One output entry is
                    // added per fetched row, in fetch order.
                    correctionSuppFeeDto = addSuppFeeDto(supplementDto, admFeeType, correctSupFee[cntrSup].getAdmFeeM(),
                            toOverride, adjustmailingFee, irpsession.CorUid);

                    dtos.Add(correctionSuppFeeDto);
                }
                logger.debug("Completed AuditBillingQueryService.convertCorrectionVehicleSupFeeDataIntoCorrectionSuppFee : suppFeeDtoCount : " + correctionSuppFeeDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in AuditBillingQueryService.convertCorrectionVehicleSupFeeDataIntoCorrectionSuppFee : " + e);
                throw new Exception("Exception in AuditBillingQueryService.convertCorrectionVehicleSupFeeDataIntoCorrectionSuppFee() :" + e.Message, e);
            }
            logger.debug("Exited AuditBillingQueryService.convertCorrectionVehicleSupFeeDataIntoCorrectionSuppFee");
            return dtos;
        }

        /// <summary>
        /// Copies the fleet keys, the supplement number, the last-update user and the office from
        /// the supplement. The amount rule: override gives 0 with waive flag Y. Otherwise an SHP
        /// row gets its amount plus adjustMailingFee, any other type keeps its amount, and the
        /// waive flag is N. OriFeeM always keeps the unadjusted amount. Example: SHP 5.00 with
        /// adjustment 2.50 gives 7.50 and an original of 5.00.
        /// </summary>
        private CorrectionSupplementFeeDto addSuppFeeDto(SupplementDto SupplementDto, string admFeeType,
    decimal admFeeAmount, bool toOverride, decimal adjustMailingFee, int corUid)
        {
            CorrectionSupplementFeeDto CorSuppFeeDto = new CorrectionSupplementFeeDto();
            CorSuppFeeDto.setAccountNbr(SupplementDto.getAccountNbr());
            CorSuppFeeDto.setFltNbr(SupplementDto.getFltNbr());
            CorSuppFeeDto.setFltExpCcyy(SupplementDto.getFltExpCcYy());
            CorSuppFeeDto.setFltExpMm(SupplementDto.getFltExpMm());
            CorSuppFeeDto.setSuppNbr(SupplementDto.getSuppNbr());
            CorSuppFeeDto.setAdmFeeType(admFeeType);
            if (toOverride)
            {
                CorSuppFeeDto.setAdmFeeM(decimal.Zero);
                CorSuppFeeDto.setWaiveFlag("Y");
            }
            else
            {
                if (CorSuppFeeDto.AdmFeeType.equalsIgnoreCase("SHP"))
                {
                    CorSuppFeeDto.setAdmFeeM(admFeeAmount + adjustMailingFee);
                }
                else
                {
                    CorSuppFeeDto.setAdmFeeM(admFeeAmount);
                }
                CorSuppFeeDto.setWaiveFlag("N");
            }
            // The update stamp is today's date at midnight, not the current time.
            CorSuppFeeDto.setlastUpdTs(DateTime.Now.Date);
            CorSuppFeeDto.setLastUpdUserid(SupplementDto.getLastUpdUserId());
            CorSuppFeeDto.OfficeId = SupplementDto.OfficeId;
            CorSuppFeeDto.setOriFeeM(admFeeAmount);
            CorSuppFeeDto.setUid(corUid);
            return CorSuppFeeDto;
        }
        private List<CorrectionSupplementFeeDto> getDenialSuppFeeDto(
            SupplementDto SuppDto, OverrideSupfeeDto overrideSupFeeDto, AppErrors errors, SessionContext context)
        {
            List<CorrectionSupplementFeeDto> suppFeedDto = null;

            

            return suppFeedDto;
        }

        /// <summary>
        /// Reads fees for one vehicle from the original (pre-correction) vehicle fee copy, not from
        /// the current correction fees.
        /// </summary>
        public CorrectionVehicleFeeDto[] getFeesDetailsForVehicle(int accountNbr, short fltNbr, short fltExpCcYy,
            short fltExpMm, int corUid, int vehId)
        {
            logger.debug("Entering AuditBillingQueryService.getFeesDetailsForVehicle()");
            CorrectionVehicleFeeDto[] cor = null;
            try
            {
                cor = _correctionOriginalVehicleFeeDao.getFeesDetailsForVehicle(accountNbr, fltNbr, fltExpCcYy, fltExpMm, corUid, vehId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching AuditBillingQueryService.getFeesDetailsForVehicle() from database.",
                    e);
                throw new Exception(
                    "Exception while fetching AuditBillingQueryService.getFeesDetailsForVehicle() from database." +
                    e.Message, e);
            }
            logger.debug("Exiting AuditBillingQueryService.getFeesDetailsForVehicle()");
            return cor;
        }


        /// <summary>
        /// Returns the next assessment level as a string, starting from "20". It looks for an
        /// earlier AUD supplement of the same fleet with a lower supplement number. If one exists
        /// and has a client-audit percent record, its PercentAssessed decides the result. No catch
        /// is present, so DAO failures reach the caller unwrapped.
        /// </summary>
        public string checkassesment(int accountNbr, short fleetNo, short fleetExpCcyy, short fltExpMm, 
			short suppNo)
        {
            var totalAssesment = 0;
            var assessement = "20";
            var isTransactionOpen = false;
            isTransactionOpen = true;
            Utility.Standard.Dto.Errorcorrection.McsIrClientAuditPercentDto mcsclientauditTmp = null;
            try
            {
                
                    SupplementDto[] sup = _supplementDao.getSearchTreeSupplements(accountNbr, fleetExpCcyy, fltExpMm, fleetNo);
                    // Only supplements of type AUD (exact, case-sensitive) with a number below
                    // suppNo are kept. The first entry in DAO order is the one used.
                    sup = sup.Where(a => a.SuppTypeInd == "AUD" && a.SuppNbr < suppNo).ToArray();
                    if (sup != null && sup.Length > 0)
                    {
                        mcsclientauditTmp =
                                _iAuditFeeAdjustmentQueryService.getMcsIrClientAuditPercentDto(
                                    sup[0].getAccountNbr(), sup[0].getFltNbr(), sup[0].getFltExpCcYy(), sup[0].getFltExpMm(),
                                    sup[0].getSuppNbr());
                        if (mcsclientauditTmp != null)
                        {
                            totalAssesment = mcsclientauditTmp.PercentAssessed;
                            var date = sup[0].CreateTS;
                            date = date.Date;
                            // An earlier audit created on another day moves the level up one step:
                            // 20 becomes 50, 50 becomes 100, and any other value stays as it is.
                            // An audit created today keeps its level. Example: an earlier audit at
                            // 20 created yesterday gives "50"; the same audit created today gives
                            // "20".
                            if (!date.Equals(DateTime.Today.Date))
                            {
                                if (totalAssesment.Equals(20))
                                    assessement = "50";
                                else if (totalAssesment.Equals(50))
                                    assessement = "100";
                                else
                                    assessement = totalAssesment.ToString();
                            }
                            else
                                assessement = totalAssesment.ToString();
                        }
                    }
            }
            finally
            {
                if (isTransactionOpen)
                    isTransactionOpen = false;
            }
            return assessement;
        }

        /// <summary>
        /// Returns the invoiced audit details for the account exactly as the supplement DAO returns
        /// them.
        /// </summary>
        public List<EntInvoiceDto> fetchInvoicedAuditDetails(int accountNbr)
        {
            logger.debug("Entering AuditBillingQueryService.fetchInvoicedAuditDetails()");
            var audInvDetails = new List<EntInvoiceDto>();
            try
            {
                    audInvDetails = _supplementDao.fetchInvoicedAuditDetails(accountNbr);
            }
            catch (Exception e)
            {

                logger.fatal("Exception while fetching AuditBillingQueryService.fetchInvoicedAuditDetails() from database.",
                    e);
                throw new Exception(
                    "Exception while fetching AuditBillingQueryService.fetchInvoicedAuditDetails() from database." +
                    e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting AuditBillingQueryService.fetchInvoicedAuditDetails()");
            return audInvDetails;

        }
        /// <summary>
        /// Splits registration fee and credit for quarterly payment and writes the results through
        /// the ref parameters. Correction fees for code U give a cap amount first. If the
        /// base-jurisdiction net or the total cap is zero or less, it returns right after zeroing
        /// most outputs. Otherwise each correction vehicle's base fee row adds to either the
        /// eligible totals, which are quartered, or the non-eligible totals, which are kept whole.
        /// </summary>
        public void CalculateRegandCreditForQuaterPaymentForAudit(FleetDto fleetdto, SupplementDto suppdto, 
                CorrectionVehicleSupplementDto[] corVehSupplementDtos, List<CorrectionBaseVehFeesDto> corBaseVehicleFeesDtos, List<CorrectionVehiclePermitCreditDto> CorvehiclePermitCreditDtos,
                ref decimal registrationFee, ref decimal CreditApplied, ref decimal regAdjust, ref decimal creditAdjust, ref decimal registrationFeeOfNonEligibleveh, 
                ref decimal CreditAppliedOfNonEligibleveh, ref decimal InstateCreditOfNonEligibleveh, ref decimal PermitCreditOfNonEligibleveh, ref decimal PCRegfees, ref decimal PCRegFeesOfNoneligibleveh,
                ref decimal PCInstateCreditOfNonEligible, ref decimal PCPermitCreditOfNonEligibleveh, int corUid)
        {
            decimal Reg = new decimal(0, 0, 0, false, 2);
            decimal crd = new decimal(0, 0, 0, false, 2);
            decimal PCReg = new decimal(0, 0, 0, false, 2);
            decimal PCcrd = new decimal(0, 0, 0, false, 2);
            decimal IsvhlCtyCtyTotal = new decimal(0, 0, 0, false, 2);
            decimal IsvhlCtyCtyPCTotal = new decimal(0, 0, 0, false, 2);
            // These outputs are reset on every call. regAdjust and creditAdjust are not, so after
            // an early return they still hold whatever the caller passed in.
            registrationFee = new decimal(0, 0, 0, false, 2);
            CreditApplied = new decimal(0, 0, 0, false, 2);
            PCRegfees = new decimal(0, 0, 0, false, 2);
            registrationFeeOfNonEligibleveh = new decimal(0, 0, 0, false, 2);
            var IsVehLocIsdState = new decimal(0, 0, 0, false, 2);
            CreditAppliedOfNonEligibleveh = new decimal(0, 0, 0, false, 2);
            InstateCreditOfNonEligibleveh = new decimal(0, 0, 0, false, 2);
            PermitCreditOfNonEligibleveh = new decimal(0, 0, 0, false, 2);
            PCRegFeesOfNoneligibleveh = new decimal(0, 0, 0, false, 2);
            PCInstateCreditOfNonEligible = new decimal(0, 0, 0, false, 2);
            PCPermitCreditOfNonEligibleveh = new decimal(0, 0, 0, false, 2);

            var isIntraState = (fleetdto.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE));

            decimal totalCapAmount = new decimal(0, 0, 0, false, 2);
            decimal totalInstateCredit = new decimal(0, 0, 0, false, 2);
            decimal invoiceAdjust = new decimal(0, 0, 0, false, 2);

            CorrectionVehicleFeeDto[] jurFees =
                _correctionVehicleFeeDao.getJurisFees(suppdto.AccountNbr, suppdto.FltNbr, suppdto.FltExpCcYy, suppdto.FltExpMm, suppdto.UId, Constants.UtilSettings.BaseJuris, "U");

            EntInvoiceDto entInvDto = _entInvoiceDao.fetchInvDtls(suppdto.getInvoiceNbrInd(), "");

            // Cap example: non-base rows with IRP fee 300 and credit 50 add 250. A base row with
            // fee 200 and credit 40 adds 160, making 410. An invoice adjustment of -20 then gives
            // 390. If instead the base row's fee and credit were both 100, the base net would be 0
            // and the method would return early.
            totalCapAmount += jurFees.Where(x => x.Jur != Constants.UtilSettings.BaseJuris).Sum(x => x.IrpFeeM - x.CreditM);
            invoiceAdjust += jurFees.Where(x => x.Jur == Constants.UtilSettings.BaseJuris).Sum(x => x.IrpFeeM);
            totalInstateCredit += jurFees.Where(x => x.Jur == Constants.UtilSettings.BaseJuris).Sum(x => x.CreditM);

            totalCapAmount += invoiceAdjust - totalInstateCredit;
            totalCapAmount += entInvDto != null ? entInvDto.InvoiceAdjAmtUsd : decimal.Zero;

            if (invoiceAdjust - totalInstateCredit <= decimal.Zero || totalCapAmount <= decimal.Zero)
            {
                return;
            }

            if (corVehSupplementDtos != null && corVehSupplementDtos.Count() > 0)
            {
                foreach (VehicleSupplementDto tempVehSupp in corVehSupplementDtos)
                {
                    var Basevehfee = corBaseVehicleFeesDtos.Where(a => a.VehId == tempVehSupp.VehID).FirstOrDefault();


                    // This second lookup replaces the first. The base fee row must match the
                    // vehicle's supplement number as well as its vehicle id, and a vehicle without
                    // such a row adds nothing.
                    Basevehfee =
                        corBaseVehicleFeesDtos.Where(a => a.SupNbr == tempVehSupp.SuppNo && a.VehId == tempVehSupp.VehID)
                            .FirstOrDefault();
                    var regisDtos = _correctionRegistrantDao.get(corUid, tempVehSupp.getRegId());


                    var vehDtos = _correctionVehicleDao.get(corUid, tempVehSupp.getVehId(),
                        tempVehSupp.getSeqNo());

                    // Sums the actual permit credit amount of every permit-credit row for this
                    // vehicle id, across all supplements.
                    var temp = CorvehiclePermitCreditDtos.Where(a => a.VehID == tempVehSupp.VehID).ToList();
                    var PermitCreditAppliedForVeh = temp != null ? temp.Sum(a => a.ActualCreditPermitAmount) : new decimal(0, 0, 0, false, 2);
					if (isIntraState)
					{
						if (Basevehfee != null && vehDtos != null)
						{
							// For intrastate fleets, non-trailer body types count as eligible.
							// Registration adds BaseM minus county credit consumed, the vehicle's
							// own actual permit credit and the summed permit credits. Credit adds
							// BaseCreditM. Body style PC also adds the same amounts to the
							// separate PC totals.
							if (!Constants.TrailerFleetBodyTypes.Contains(vehDtos.BodyStyleInd))
							{
								if (vehDtos.BodyStyleInd.equalsIgnoreCase("PC"))
								{
									PCReg = PCReg + Basevehfee.BaseM -
											tempVehSupp.CountyCreditConsumedAmt -
											tempVehSupp.ActualCreditPermitAmount - PermitCreditAppliedForVeh;
									PCcrd = PCcrd + Basevehfee.BaseCreditM;
								}

								Reg = Reg + Basevehfee.BaseM -
											tempVehSupp.CountyCreditConsumedAmt -
											tempVehSupp.ActualCreditPermitAmount - PermitCreditAppliedForVeh;
								crd = crd + Basevehfee.BaseCreditM;
							}
							else
							{
								// Trailer body types go to the non-eligible outputs in full: base
								// fee, base credit, county credit consumed, and permit credits
								// (the vehicle's own plus the summed ones). PC vehicles are also
								// totalled on the PC side.
								if (vehDtos.BodyStyleInd.equalsIgnoreCase("PC"))
								{
									PCRegFeesOfNoneligibleveh = PCRegFeesOfNoneligibleveh + Basevehfee.BaseM;
									IsVehLocIsdState = IsVehLocIsdState + Basevehfee.BaseCreditM;
									PCInstateCreditOfNonEligible = PCInstateCreditOfNonEligible +
																   tempVehSupp.CountyCreditConsumedAmt;
									PCPermitCreditOfNonEligibleveh = PCPermitCreditOfNonEligibleveh +
																	 tempVehSupp.ActualCreditPermitAmount +
																	 PermitCreditAppliedForVeh;
								}

								registrationFeeOfNonEligibleveh = registrationFeeOfNonEligibleveh + Basevehfee.BaseM;
								CreditAppliedOfNonEligibleveh = CreditAppliedOfNonEligibleveh + Basevehfee.BaseCreditM;
								InstateCreditOfNonEligibleveh = InstateCreditOfNonEligibleveh +
																tempVehSupp.CountyCreditConsumedAmt;
								PermitCreditOfNonEligibleveh = PermitCreditOfNonEligibleveh +
															   tempVehSupp.ActualCreditPermitAmount +
															   PermitCreditAppliedForVeh;
							}
						}
					}
					else
					{
						if (Basevehfee != null && vehDtos != null)
						{
							// Non-intrastate fleets do the same eligible calculation without a PC
							// split. Trailer base fee and credit are collected separately and
							// added, unquartered, to the final outputs.
							if (!Constants.TrailerFleetBodyTypes.Contains(vehDtos.BodyStyleInd))
							{
								Reg = Reg + Basevehfee.BaseM -
											tempVehSupp.CountyCreditConsumedAmt -
											tempVehSupp.ActualCreditPermitAmount - PermitCreditAppliedForVeh;
								crd = crd + Basevehfee.BaseCreditM;
							}
							else
							{
								IsvhlCtyCtyTotal = IsvhlCtyCtyTotal + Basevehfee.BaseM;
								IsvhlCtyCtyPCTotal = IsvhlCtyCtyPCTotal + Basevehfee.BaseCreditM;
							}
						}
					}
                }
            }
            // The PC quarter fee carries the rounding remainder. Example: PCReg 10.02 divided by 4
            // is 2.505, which rounds away from zero to 2.51. Times 4 that is 10.04, so the
            // adjustment is -0.02 and PCRegfees becomes 2.49.
            if (PCReg > decimal.Zero)
            {
                var PCInstRegAmt = Math.Round(PCReg, 2, MidpointRounding.AwayFromZero);
                var PCRegAmt = (Math.Round(PCReg / 4, 2, MidpointRounding.AwayFromZero)) * 4;
                var PCInstCrdtAmt = Math.Round(PCcrd, 2, MidpointRounding.AwayFromZero);
                var PCCrdAmt = (Math.Round(PCcrd / 4, 2, MidpointRounding.AwayFromZero)) * 4;

                var PCregAdjust = PCInstRegAmt - PCRegAmt;
                var PCcreditAdjust = PCInstCrdtAmt - PCCrdAmt;

                PCRegfees = Math.Round(PCReg / 4, 2, MidpointRounding.AwayFromZero);
                PCRegfees = PCRegfees + PCregAdjust;
            }

            // Example: Reg 100.01 divided by 4 is 25.0025, which rounds to 25.00. Four quarters
            // make 100.00, so regAdjust is 0.01 and the quarter fee stays 25.00. The caller adds
            // the adjustment back in, so the remainder is not lost.
            var InstRegAmt = Math.Round(Reg, 2, MidpointRounding.AwayFromZero);
            var RegAmt = (Math.Round(Reg / 4, 2, MidpointRounding.AwayFromZero)) * 4;
            var InstCrdtAmt = Math.Round(crd, 2, MidpointRounding.AwayFromZero);
            var CrdAmt = (Math.Round(crd / 4, 2, MidpointRounding.AwayFromZero)) * 4;

            var regisAdjust = InstRegAmt - RegAmt;
            var creditAdjusts = InstCrdtAmt - CrdAmt;
            // The non-intrastate trailer totals are added to the quarter amounts at full value.
            registrationFee = Math.Round(Reg / 4, 2, MidpointRounding.AwayFromZero) + IsvhlCtyCtyTotal;
            regAdjust = regisAdjust;
            CreditApplied = Math.Round(crd / 4, 2, MidpointRounding.AwayFromZero) + IsvhlCtyCtyPCTotal;
            creditAdjust = creditAdjusts;
        }

        /// <summary>
        /// Computes the first-installment invoice amount and adds GEN1441 when the invoice's manual
        /// adjustment is negative and would push that amount below zero. Example: amount 100 with
        /// adjustment -150 nets -50, so the message gets 1st and $100. An adjustment of -80 nets
        /// 20, so nothing is added.
        /// </summary>
        public AppErrors validateMaualAdjForInstallment(int invoiceNbr, SessionContext context)
        {
            logger.debug("Entering BillingServiceImpl.validateMaualAdj()");
            var errors = new AppErrors();
            try
            {
                var calInvoiceamount = calculateInvoiceamountForFirstInstallment(context);
                var invdto = _iEntInvoiceQueryService.fetchInvDtls(invoiceNbr);
                if (invdto.InvoiceAdjAmtUsd < decimal.Zero)
                {
                    if ((calInvoiceamount + invdto.InvoiceAdjAmtUsd) < 0)
                    {
                        // The amount is formatted with the default decimal ToString, so the number
                        // format follows the current culture.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1441, new[] { "1st", "$" + calInvoiceamount }));
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching BillingServiceImpl.validateMaualAdj() ", e);
                throw new Exception("Exception while fetching BillingServiceImpl.validateMaualAdj() " + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting BillingServiceImpl.validateMaualAdj()");
            return errors;
        }

        /// <summary>
        /// Rebuilds an invoice amount from the fleet, the correction record, the correction
        /// vehicles and several fee sums. The result is all fee terms minus all credit terms. The
        /// supplement number, also used as oldSuppNo, comes from the session's supplement number.
        /// The expiry month for the lookups comes from the fetched fleet rather than from the
        /// session.
        /// </summary>
        public decimal calculateInvoiceamountForFirstInstallment(SessionContext context)
        {
            int accountNo = Convert.ToInt32(context.getAccountNumber());
            short fleetNo = context.getFleetNumber();
            short suppnbr = context.getSupplementNbr();
            short fleetExpCcyy = context.getFleetExpCcYy();
            short fleetExpMm = context.getFleetExpMm();
            short oldSuppNo = context.getSupplementNbr();

            var TtlFeeAmt = 0.0m;
            var baseCntyRegFee = 0.00m;
            var baseCntyRegCredit = 0.00m;
            var electricFee = 0.00m;
            var electricCredit = 0.00m;
            var hybridFee = 0.00m;
            var hybridCredit = 0.00m;
            var equalHwyFee = 0.00m;
            var equalHwyCredit = 0.00m;
            var sumIrpfeeOfStates = 0.00m;
            var sumRegfeeOfStates = 0.00m;
            var permitfees = 0.00m;
            var PermitCredit = 0.00m;
            var InstateCredit = 0.00m;
            var creditAppliedOfStates = 0.00m;
            var IrpfeeOfDeletedsupp = 0.00m;
            var CreditOfDeletedsupp = 0.00m;
            var permitfeesOfStates = 0.00m;
            var PermitCreditOfStates = 0.00m;
            var InstateCreditOfStates = 0.00m;
            var sumcrdFeeOfStates = 0.00m;
            var regAdjust = 0.00m;
            var creditAdjust = 0.00m;
            var instateCreditTotal = 0.00m;
            var permitCreditTotal = 0.00m;
            var countyStateCredit = 0.00m;

            var fleetdto = _fleetDao.fetchFleet(accountNo, fleetNo, fleetExpCcyy, fleetExpMm);
            var corDto = _iErrorCorrectionQueryService.getCorDetails(context.CorUid);
            SupplementDto supplementDto = null;
            if (fleetdto != null)
            {
                supplementDto = _iSupplementQueryService.getSupplement(accountNo, fleetNo, fleetExpCcyy,
                    fleetdto.getFltExpMonth(),
                    suppnbr);
            }
            var aXVinConvertedData = _iSupplementQueryService.isAXVinConvertedData(accountNo, fleetNo, fleetExpCcyy, fleetdto.getFltExpMonth(), suppnbr);
            // Correction vehicles are looked up in three tries, each used only if the previous one
            // is null or empty. First the vehicle service with the correction's supplement number,
            // then the DAO with the correction's SuppNo, then the DAO with -1.
            CorrectionVehicleSupplementDto[] corVehSupplementDtos
                = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(supplementDto.getAccountNbr(),
                                    supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(),
                                    supplementDto.getFltExpMm(), corDto.getCorSuppNbr(), supplementDto.UId);

            if (corVehSupplementDtos == null || corVehSupplementDtos.Length == 0)
            {
                corVehSupplementDtos
                = _correctionVehicleSupplementDao.fetchCorrVehDetails(supplementDto.getAccountNbr(),
                                    supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(),
                                    supplementDto.getFltExpMm(), corDto.SuppNo, supplementDto.UId);
            }
            if (corVehSupplementDtos == null || corVehSupplementDtos.Length == 0)
            {
                corVehSupplementDtos
                = _correctionVehicleSupplementDao.fetchCorrVehDetails(supplementDto.getAccountNbr(),
                                    supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(),
                                    supplementDto.getFltExpMm(), Convert.ToInt16(-1), supplementDto.UId);
            }

            // For non-intrastate fleets, getVehiclesFees fills six sums through ref: IRP fee,
            // registration fee, in-state credit, credit fee, permit fee and permit credit. For
            // intrastate fleets they stay zero, apart from the base-fee sums added below.
            if (!fleetdto.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                _iVehicleErrorCorrectionQueryService.getVehiclesFees(accountNo, fleetNo, fleetExpCcyy, fleetdto.getFltExpMonth()
                     , supplementDto.UId, Constants.UtilSettings.BaseJuris, ref sumIrpfeeOfStates,
                        ref sumRegfeeOfStates,
                        ref InstateCreditOfStates, ref sumcrdFeeOfStates, ref permitfeesOfStates,
                        ref PermitCreditOfStates);
            }
            var BaseVehicleFees = _iErrorCorrectionPaymentQueryService.getCorBaseVehFee(accountNo, fleetNo,
               fleetExpCcyy, fleetdto.getFltExpMonth(), context.getCorUid());

            // Sums each fee and its matching credit across all base vehicle fee rows: base county
            // registration, electric, hybrid and equal highway. Intrastate fleets also take IRP
            // fee and registration sums from base plus weight amounts.
            if (BaseVehicleFees.Count > 0)
            {
                baseCntyRegFee += BaseVehicleFees.Sum(a => a.BaseCntyRegM);
                baseCntyRegCredit += BaseVehicleFees.Sum(a => a.BaseCntyRegCreditM);
                electricFee += BaseVehicleFees.Sum(a => a.ElectricFeeM);
                electricCredit += BaseVehicleFees.Sum(a => a.ElectricCreditM);
                hybridFee += BaseVehicleFees.Sum(a => a.HybridFeeM);
                hybridCredit += BaseVehicleFees.Sum(a => a.HybridCreditM);
                equalHwyFee += BaseVehicleFees.Sum(a => a.EqualHWYFeeM);
                equalHwyCredit += BaseVehicleFees.Sum(a => a.EqualHWYFeeCreditM);

                if (fleetdto.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    sumIrpfeeOfStates += BaseVehicleFees.Sum(a => a.BaseM + a.WeightFeeM);
                    sumRegfeeOfStates += BaseVehicleFees.Sum(a => a.BaseCreditM + a.WeightCreditM);
                }
            }

            permitfees += permitfeesOfStates;
            PermitCredit += PermitCreditOfStates;
            InstateCredit += InstateCreditOfStates;
            creditAppliedOfStates += sumcrdFeeOfStates;

            // For non-intrastate fleets the deleted-supplement amounts are permit fees plus
            // in-state credit minus the IRP fee sum, and permit credit plus applied credit minus
            // the registration sum. These use the sums as they stand before the call below
            // overwrites them.
            if (!fleetdto.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                if (Constants.IsCanadianJurisdiction)
                {
                    InstateCredit -= sumIrpfeeOfStates;
                    creditAppliedOfStates -= sumRegfeeOfStates;

                    IrpfeeOfDeletedsupp = permitfees + InstateCredit;
                    CreditOfDeletedsupp = PermitCredit + creditAppliedOfStates;
                }
                else
                {
                    IrpfeeOfDeletedsupp = permitfees + InstateCredit - sumIrpfeeOfStates;
                    CreditOfDeletedsupp = PermitCredit + creditAppliedOfStates - sumRegfeeOfStates;
                }
            }

            var registrationFeeOfNonEligibleveh = 0.00m;
            var CreditAppliedOfNonEligibleveh = 0.00m;
            var InstateCreditOfNonEligibleveh = 0.00m;
            var PermitCreditOfNonEligibleveh = 0.00m;
            var PCRegfees = 0.00m;
            var PCRegFeesOfNoneligibleveh = 0.00m;
            var PCInstateCreditOfNonEligible = 0.00m;
            var PCPermitCreditOfNonEligibleveh = 0.00m;
            // Permit credits are fetched with -1 and 0 as the supplement and vehicle selectors,
            // then passed in as the per-vehicle permit credit list.
            var deletedVehiclePermitCreditDtos = _iErrorCorrectionVehiclePermitCreditQueryService.fetchCorrctionCorrectionVehiclePermitCreditDtoList(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), -1, 0, supplementDto.getUId());
            // sumIrpfeeOfStates and sumRegfeeOfStates are passed as the registration and credit
            // outputs. Both are reset and replaced by the quarter amounts (or by zero on the early
            // return), so their earlier values only survive inside the deleted-supplement figures
            // computed above.
            CalculateRegandCreditForQuaterPaymentForAudit(fleetdto,
            supplementDto, corVehSupplementDtos, BaseVehicleFees, deletedVehiclePermitCreditDtos,
            ref sumIrpfeeOfStates, ref sumRegfeeOfStates, ref regAdjust, ref creditAdjust,
            ref registrationFeeOfNonEligibleveh, ref CreditAppliedOfNonEligibleveh,
            ref InstateCreditOfNonEligibleveh, ref PermitCreditOfNonEligibleveh, ref PCRegfees,
            ref PCRegFeesOfNoneligibleveh, ref PCInstateCreditOfNonEligible, ref PCPermitCreditOfNonEligibleveh,
            supplementDto.UId);

            // Adds back the quarter rounding adjustments, the full non-eligible amounts and the
            // weight fees and credits from every base vehicle fee row. Together these form the
            // registration and credit terms of the final sum.
            sumIrpfeeOfStates += regAdjust;
            sumIrpfeeOfStates += registrationFeeOfNonEligibleveh;
            sumIrpfeeOfStates += BaseVehicleFees.Sum(a => a.WeightFeeM);
            sumRegfeeOfStates += creditAdjust;
            sumRegfeeOfStates += CreditAppliedOfNonEligibleveh;
            sumRegfeeOfStates += BaseVehicleFees.Sum(a => a.WeightCreditM);
            instateCreditTotal += InstateCreditOfNonEligibleveh;
            permitCreditTotal += PermitCreditOfNonEligibleveh;

            if (corVehSupplementDtos != null)
            {
                foreach (VehicleSupplementDto vehSuppDto in corVehSupplementDtos)
                {
                    countyStateCredit += vehSuppDto.CntyStateCreditConAmt;
                }
            }

            // Adds up the administrative fee amounts of the supplement's fee rows for the
            // session's supplement number.
            var stateFees = _suppFeeDao.getSuppFeeFor(accountNo, fleetNo, fleetExpCcyy,
                fleetdto.getFltExpMonth(), suppnbr).ToArray();

            if (stateFees != null)
            {
                for (int i = 0; i < stateFees.Length; i++)
                {
                    TtlFeeAmt += stateFees[i].AdmFeeM;
                }
            }

            // Example: registration 250, deleted-supplement fee 0, county registration 10, other
            // fees 0 and admin fees 15, minus credit 40 and zero for the rest, gives 235. A
            // negative result is possible and is returned as is.
            var invAdjustamt = sumIrpfeeOfStates + IrpfeeOfDeletedsupp + baseCntyRegFee + electricFee + hybridFee + equalHwyFee + TtlFeeAmt
                           - (sumRegfeeOfStates + CreditOfDeletedsupp + instateCreditTotal + baseCntyRegCredit +
                              electricCredit + hybridCredit + equalHwyCredit + permitCreditTotal);
            return invAdjustamt;
        }
        /// <summary>
        /// Returns the client-audit percent rows for the fleet keys and transaction number exactly
        /// as the DAO returns them. A failure is logged and rethrown wrapped.
        /// </summary>
        public Utility.Standard.Dto.Errorcorrection.McsIrClientAuditPercentDto[] getIrClientAuditPercentFor(int accountNbr, short fltNbr
            , short fltExpCcYy, short fltExpMm, int transactionNbr)
        {

            Utility.Standard.Dto.Errorcorrection.McsIrClientAuditPercentDto[] mcsIrclientAuditPerDto = null;
            logger.debug("Entering AuditBillingServiceImpl.getIrClientAuditPercentFor()");
            try
            {
                mcsIrclientAuditPerDto = _mcsIrClientAuditPercentDao.getIrClientAuditPercentFor(accountNbr, fltNbr, fltExpCcYy,
                    fltExpMm, transactionNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while inserting AuditBillingServiceImpl.getIrClientAuditPercentFor() from database.", ex);
                throw new Exception("Exception while inserting AuditBillingServiceImpl.getIrClientAuditPercentFor() from database." + ex.Message, ex);
            }
            logger.debug("Exiting AuditBillingServiceImpl.getIrClientAuditPercentFor()");
            return mcsIrclientAuditPerDto;
        }
    }
}
