/*
 * Validates the input of an audit search and reads correction data for the audit flow. Fee lookups
 * take the account, fleet, fleet expiry and correction uid from the session context and pass them,
 * with a vehicle id, to the correction DAOs. The open-edit check is handed to the supplement query
 * service with today's date. The search validation combines date-range rules, fleet lookup and
 * type rules, and the fleet's vehicle list into one AppErrors result. Failures from DAO calls are
 * rethrown as a new Exception whose message starts with the method name, with the original kept as
 * the inner exception.
 */
using IRPDataLayer.ErrorCorrection.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService
{
    /// <summary>
    /// The class holds no per-call state; every public method works only from its arguments, the
    /// session context and the services injected in the constructor.
    /// </summary>
    public class AuditQueryService : IAuditQueryService
    {
        private readonly CorrectionBaseVehFeesDao _correctionBaseVehFeesDao;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private AppLogger Applogger = new AppLogger(typeof(AuditQueryService));
        private readonly CorrectionDao _correctionDao = null;
        private readonly CorrectionVehicleFeeDao _correctionVehicleFeeDao = null;


        /// <summary>
        /// Every dependency is stored as given, so each DAO or service passed in here is the one
        /// used by later calls.
        /// </summary>
        public AuditQueryService(CorrectionBaseVehFeesDao correctionBaseVehFeesDao, CorrectionDao correctionDao,
              CorrectionVehicleFeeDao correctionVehicleFeeDao, IVehicleQueryService iVehicleQueryService,
              ISupplementQueryService iSupplementQueryService, IFleetQueryService iFleetQueryService)
        {
            _iFleetQueryService = iFleetQueryService;
            _correctionBaseVehFeesDao = correctionBaseVehFeesDao;
            _correctionDao = correctionDao;
            _correctionVehicleFeeDao = correctionVehicleFeeDao;
            _iVehicleQueryService = iVehicleQueryService;
            _iSupplementQueryService = iSupplementQueryService;
        }

        public Tuple<AppErrors, string> createDownloadXmlAuditDoc()
        {
            Tuple<AppErrors, string> fileGenTuple = null;

            return fileGenTuple;

        }
        private SupplementDto convertToSupDto(SessionContext irpSessionContext)
        {
            SupplementDto supplementDto = new SupplementDto();
            supplementDto.setAccountNbr(irpSessionContext.getAccountNumber());
            supplementDto.setFltNbr(irpSessionContext.getFleetNumber());
            supplementDto.setFltExpCcYy(irpSessionContext.getFleetExpCcYy());
            supplementDto.setFltExpMm(irpSessionContext.getFleetExpMm());
            supplementDto.setSuppNbr(irpSessionContext.getSupplementNbr());
            supplementDto.setSessionNbr(irpSessionContext.getSessionNbr());
            supplementDto.setSuppStateInd("O");
            supplementDto.setSuppTypeInd(irpSessionContext.getIrpFunction());
            supplementDto.setSuppEffDate(DateTime.Now.Date);
            supplementDto.setRadio("");
            supplementDto.setCreateTS(DateTime.Now);
            supplementDto.setCreateUserId(((BaseSessionContext)irpSessionContext).getUserId());
            supplementDto.setLastUpdTs(DateTime.Now);
            supplementDto.setLastUpdUserId(((BaseSessionContext)irpSessionContext).getUserId());
            supplementDto.setManualAdjAmt(decimal.Zero);
            supplementDto.setManualAdjReason("");
            supplementDto.setFeesOverrideReason("");
            supplementDto.setShipChk("");
            supplementDto.setInvoiceNbrInd(0);
            supplementDto.setUId(irpSessionContext.getCorUid());
            supplementDto.TempAuthF = "N";
            return supplementDto;
        }

        /// <summary>
        /// Returns the DAO's correction record for the uid unchanged; no check is made on what
        /// comes back.
        /// </summary>
        public CorrectionDto getCorrection(int uid)
        {
            CorrectionDto correctionDto = null;
            try
            {
                correctionDto = _correctionDao.getCorDetails(uid);
            }
            catch (Exception e)
            {
                // The wrapped message carries the method name plus the original message, and the
                // inner exception keeps the original stack trace for callers.
                throw new Exception(
                        "Exception in AuditQueryService.getCorrection():" + e.Message, e);
            }

            return correctionDto;

        }

        /// <summary>
        /// The AppErrors created first is replaced by the supplement service result, so what is
        /// returned is exactly that service's errors; an exception from it is wrapped the same way
        /// as in getCorrection.
        /// </summary>
        public AppErrors checkOpenEditForAudit(SessionContext irpSessionContext, string path, string baseJuris)
        {
            AppErrors errors = new AppErrors();
            try
            {
                Applogger.debug("Entering in AuditQueryService.checkOpenEditForAudit()");
                // DateTime.Today (date only, local time) is the date the open-edit check runs
                // against.
                errors = _iSupplementQueryService.checkOpenEdit(irpSessionContext, path, baseJuris, DateTime.Today);
                Applogger.debug("Entering in AuditQueryService.checkOpenEditForAudit()");
            }
            catch (Exception e)
            {
                throw new Exception(
                        "Exception in AuditQueryService.checkOpenEditForAudit():" + e.Message, e);

            }
            return errors;
        }

        private CommonDtoForAuditReport convertToDto(FleetVehicleDto fleetVehicleDto, VehicleDto vehicleDto,
                                                    RegistrantDto registrantDto, DateTime addedDt, DateTime deleteDt)
        {
            CommonDtoForAuditReport correctionAfterAuditReportCommonDto = new CommonDtoForAuditReport();
            correctionAfterAuditReportCommonDto.setBodyStyleInd(vehicleDto.getBodyStyleInd());
            correctionAfterAuditReportCommonDto.setFuelTypeInd(vehicleDto.getFuelTypeInd());
            correctionAfterAuditReportCommonDto.setModelCcYy(vehicleDto.getModelCcYy());
            correctionAfterAuditReportCommonDto.setModelMakeInd(vehicleDto.getModelMakeInd());
            correctionAfterAuditReportCommonDto.setUnitNbr(registrantDto.getUnitNo());
            correctionAfterAuditReportCommonDto.setUsDotNbr(registrantDto.getUsdotNo());
            correctionAfterAuditReportCommonDto.setVehSupEffDt(addedDt);
            correctionAfterAuditReportCommonDto.setDelDt(deleteDt);
            correctionAfterAuditReportCommonDto.setVin(vehicleDto.getVin());
            correctionAfterAuditReportCommonDto.setVehStatusInd(fleetVehicleDto.getVehStsInd());

            return correctionAfterAuditReportCommonDto;
        }

        /// <summary>
        /// Returns the per-jurisdiction vehicle fee rows for one vehicle from the DAO, using the
        /// current session's correction keys.
        /// </summary>
        public CorrectionVehicleFeeDto[] getJurisFeesForErrorCorrectionFromCorrection(int vehId, SessionContext irpSessionContext)
        {

            Applogger.debug("Enter in : AuditQueryService.getJurisFeesForErrorCorrectionFromCorrection()");

            // The session values are read before the try block, so an exception thrown by the
            // context itself is not wrapped with this method's name.
            int acctNbr = irpSessionContext.getAccountNumber();
            short fltNbr = irpSessionContext.getFleetNumber();
            short fltExpCcyy = irpSessionContext.getFleetExpCcYy();
            short fltExpMM = irpSessionContext.getFleetExpMm();
            short oldSuppl = irpSessionContext.getOldSupplementNbr();
            int uId = irpSessionContext.getCorUid();

            var dao = _correctionVehicleFeeDao;
            CorrectionVehicleFeeDto[] correcVehicleFeeDto = null;

            try
            {
                // The base jurisdiction comes from application settings, not from the session, so
                // every session uses the same value here.
                String baseJuris = UtilSettings.BaseJuris;

                correcVehicleFeeDto = dao.getJurisFeesForErrorCorrection(acctNbr, fltNbr, fltExpCcyy, fltExpMM, oldSuppl, uId,
                                    baseJuris, vehId);
            }
            catch (Exception e)
            {
                // Any DAO failure surfaces as a plain Exception prefixed with this method's name,
                // with the cause kept as the inner exception.
                throw new Exception("Exception in AuditQueryService.getJurisFeesForErrorCorrectionFromCorrection() -"
                                    + e.Message, e);
            }
            finally
            {

            }

            Applogger.debug("Exit from : AuditQueryService.getJurisFeesForErrorCorrectionFromCorrection()");
            return correcVehicleFeeDto;

        }

        /// <summary>
        /// Returns the base-jurisdiction vehicle fee rows for one vehicle as an array.
        /// </summary>
        public CorrectionBaseVehFeesDto[] getJurisBaseVejFeesForErrorCorrectionFromCorrection(int vehId, SessionContext irpSessionContext)
        {

            Applogger.debug("Enter in : AuditQueryService.getJurisBaseVejFeesForErrorCorrectionFromCorrection()");

            int acctNbr = irpSessionContext.getAccountNumber();
            short fltNbr = irpSessionContext.getFleetNumber();
            short fltExpCcyy = irpSessionContext.getFleetExpCcYy();
            short fltExpMM = irpSessionContext.getFleetExpMm();
            short oldSuppl = irpSessionContext.getOldSupplementNbr();
            int uId = irpSessionContext.getCorUid();

            // The old supplement number is read like in the method above, but this lookup is keyed
            // only by account, fleet, expiry year and month, correction uid and vehicle id.
            var dao = _correctionBaseVehFeesDao;
            CorrectionBaseVehFeesDto[] correcBaseVehFeeDto = null;

            try
            {
                String baseJuris = UtilSettings.BaseJuris;

                // ToArray runs inside the try, so an exception raised while producing or copying
                // the DAO result is also wrapped with this method's name.
                correcBaseVehFeeDto = dao.getCorBaseVehFee(acctNbr, fltNbr, fltExpCcyy, fltExpMM, uId, vehId).ToArray();
            }
            catch (Exception e)
            {
                throw new Exception("Exception in AuditQueryService.getJurisBaseVejFeesForErrorCorrectionFromCorrection() -"
                                    + e.Message, e);
            }
            finally
            {
            }

            Applogger.debug("Exit from : AuditQueryService.getJurisBaseVejFeesForErrorCorrectionFromCorrection()");
            return correcBaseVehFeeDto;

        }

        /// <summary>
        /// All checks run and add to one AppErrors without stopping early, so a single call can
        /// report date, fleet and vehicle errors together. The vehicle lookup runs even when no
        /// fleet is found.
        /// </summary>
        public AppErrors validateForAuditProcessSearch(CorrectionDto correctionDto, SessionContext context)
        {
            AppErrors errors = new AppErrors();

            DateTime toDate = correctionDto.getMlgToDt();
            DateTime fromDate = correctionDto.getMlgFromDt();

            // The comparison uses dates only, so times of day are ignored, and a range whose start
            // equals its end passes this check.
            if (fromDate.Date > toDate.Date)
            {
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPERRCORR62));
            }
            else
            {
                // A range is too long when the start plus 12 months falls before the day after the
                // end. For example, a start on the 15th of a month and an end on the 15th of the
                // same month a year later gives start plus 12 months equal to the end, which is
                // earlier than end plus one day, so it is rejected. An end on the 14th passes.
                DateTime dt1 = fromDate.Date;
                dt1 = dt1.AddMonths(12);

                if (dt1.CompareTo(toDate.Date.AddDays(1)) < 0)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPERRCORR61));
                }
            }
            // The fleet is looked up by account, fleet number and expiry year and month taken from
            // the search input.
            FleetDto fleet = null;
            if (correctionDto.FltExpMonth == 0)
            {
                fleet = _iFleetQueryService.getFleet(correctionDto.AccountNo, correctionDto.FleetNo, correctionDto.FltExpYear, correctionDto.FltExpMonth);
            }
            else
            {
                fleet = _iFleetQueryService.getFleet(correctionDto.AccountNo, correctionDto.FleetNo, correctionDto.FltExpYear, correctionDto.FltExpMonth);
            }


            // No fleet found adds GEN1100, and the type rules below are skipped.
            if (fleet == null)
            {
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1100));
            }

            else if (StringUtil.equalsIgnoreCaseOr(fleet.FltType, FleetTypes.Trailer, CMVFleetTypes.Annual_Trailer_Fleet,
                    CMVFleetTypes.Rental_Trailer_Fleet, CMVFleetTypes.Permanent_Trailer_Fleet,
                    CMVFleetTypes.Logo_Fleet_Type))
            {
                // Trailer and logo fleet types are rejected whatever program the search comes
                // from. Only the first matching rule in this chain adds an error, and all string
                // comparisons ignore case.
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD42));
            }
            else if (StringUtil.equalsIgnoreCase(context.FromProgram, AppResources.hdrIntastateAudit)
                   && (StringUtil.equalsIgnoreCase(fleet.CMVFleetType, CMV_FLEET_TYPES.IRP)
                         || StringUtil.equalsIgnoreCaseOr(fleet.FltType, CMVFleetTypes.Annual_Trailer_Fleet,
                          CMVFleetTypes.Permanent_Trailer_Fleet, CMVFleetTypes.Rental_Trailer_Fleet,
                          CMVFleetTypes.Logo_Fleet_Type)))
            {
                // When the search comes from the intrastate audit program, a fleet whose CMV type
                // is IRP is rejected.
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD44));
            }

            else if (!StringUtil.equalsIgnoreCase(context.FromProgram, AppResources.hdrIntastateAudit)
                    && StringUtil.equalsIgnoreCase(fleet.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
            {
                // From any other program, a fleet whose CMV type is intrastate is rejected, so
                // each program accepts only its own kind of fleet.
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD43));
            }





            // The vehicle list is fetched with the same four keys as the fleet lookup.
            List<FleetVehicleDto> fleetVehicleDtoList = _iVehicleQueryService.fetchFleetVehicleDetails(correctionDto.AccountNo,
                    correctionDto.FleetNo, correctionDto.FltExpYear, correctionDto.FltExpMonth);

            // A null or empty list adds IRPSUPP44. This message comes from
            // UtilSettings.ErrorMessages, while the earlier messages come from
            // ApplicationMessages.
            if (fleetVehicleDtoList == null || fleetVehicleDtoList.Count == 0)
            {
                errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP44));
            }
            else if (StringUtil.equalsIgnoreCase(context.FromProgram, AppResources.hdrIntastateAudit) &&
            fleetVehicleDtoList.Count == fleetVehicleDtoList.Where(x => StringUtil
                       .equalsIgnoreCase(x.getVehStsInd(), FleetVehicleStatus.DELETED)).Count())
            {
                // For the intrastate audit program, a fleet whose vehicles all have the deleted
                // status is treated like a fleet with no vehicles. For example, three vehicles
                // with three deleted gives equal counts and adds the error, while one active
                // vehicle among them avoids it.
                errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP44));
            }
            // An AppErrors with no entries means the search input passed every check.
            return errors;
        }
    }
}
