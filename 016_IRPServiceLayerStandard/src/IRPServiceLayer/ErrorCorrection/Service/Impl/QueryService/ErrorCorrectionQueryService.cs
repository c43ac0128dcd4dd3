/*
 * Answers read-only questions for the error-correction workflow on a fleet's supplements. It
 * checks whether a correction may be opened and whether later supplement activity blocks one, and
 * it looks up supplements, corrections and audit records. The validation methods read account,
 * fleet, fleet expiry and old supplement number from the SessionContext and query DAOs. Rule
 * failures are collected as AppError entries in the returned AppErrors instead of being thrown.
 * checkCorrectionOpenEdit builds on the shared supplement open-edit check and on
 * checkForXFFSupplement, then asks OperationEdit whether the supplement type may be corrected.
 * Each method that reaches a DAO or service catches any exception, logs it as fatal and rethrows
 * it wrapped, with the original as inner exception.
 */
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using System;
using System.Linq;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.ErrorCorrection.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using System.Data;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService
{
    /// <summary>
    /// Implements the error-correction query contract; instances hold only readonly dependencies
    /// set in the constructor plus a static logger, so calls do not depend on each other's order.
    /// </summary>
    public class ErrorCorrectionQueryService : IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionQueryService
    {
        /// <summary>
        /// Shared supplement query service whose checkOpenEdit supplies the general open-edit
        /// errors that checkCorrectionOpenEdit extends.
        /// </summary>
        private readonly ISupplementQueryService _iSupplementQueryService;
        /// <summary>
        /// DAOs over the live supplement tables and over the correction's saved original rows;
        /// _correctionDao serves the correction lookups, while the original-supplement and
        /// original-vehicle-supplement DAOs drive checkFutureSupp.
        /// </summary>
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionDao _correctionDao = null;
        private readonly IRPDataLayer.Standard.Dao.MileageDao _mileageDao = null;
        private readonly IRPDataLayer.Standard.Dao.SupplementDao _supplementDao = null;
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionMileageDao _correctionMileageDao = null;
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalMileageDao _correctionOriginalMileageDao = null;
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionSupplementDao _correctionSupplementDao = null;
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalVehicleSupplementDao _correctionOriginalVehicleSupplementDao = null;
        private readonly IRPDataLayer.Standard.Dao.VehicleSupplementDao _vehicleSupplementDao = null;
        private readonly IRPDataLayer.Standard.Dao.VehicleFeeDao _vehicleFeeDao = null;
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalVehicleFeeDao _correctionOriginalVehicleFeeDao = null;
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalWeightDao _correctionOriginalWeightDao = null;
        private readonly IRPDataLayer.Standard.Dao.WeightGroupDao _weightGroupDao = null;
        private readonly IRPDataLayer.Standard.Dao.WeightGroupSelectionDao _weightGroupSelectionDao = null;
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalWeightGroupDao _correctionOriginalWeightGroupDao = null;
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalSupplementDao _correctionOriginalSupplementDao = null;

        /// <summary>
        /// Stores each injected dependency as given without a null check, so a missing DAO only
        /// shows up when a method first calls it, as a wrapped exception.
        /// </summary>
        public ErrorCorrectionQueryService(MileageDao mileageDao, SupplementDao supplementDao, VehicleFeeDao vehicleFeeDao, VehicleSupplementDao vehicleSupplementDao, WeightGroupDao weightGroupDao, WeightGroupSelectionDao weightGroupSelectionDao, IRPDataLayer.ErrorCorrection.Dao.CorrectionDao correctionDao, IRPDataLayer.ErrorCorrection.Dao.CorrectionMileageDao correctionMileageDao, IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalMileageDao correctionOriginalMileageDao, IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalSupplementDao correctionOriginalSupplementDao, IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalVehicleFeeDao correctionOriginalVehicleFeeDao, IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalVehicleSupplementDao correctionOriginalVehicleSupplementDao, IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalWeightDao correctionOriginalWeightDao, IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalWeightGroupDao correctionOriginalWeightGroupDao, IRPDataLayer.ErrorCorrection.Dao.CorrectionSupplementDao correctionSupplementDao, ISupplementQueryService iSupplementQueryService)
        {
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
            _iSupplementQueryService = iSupplementQueryService;
        }

        public Utility.Standard.Util.AppErrors checkOpenEditForErrorCorrection(Utility.Standard.Util.SessionContext irpSessionContext, string path)
        {
            return null;
        }

        public Utility.Standard.Util.AppErrors validate(Utility.Standard.Dto.Errorcorrection.CorrectionDto correctionDto)
        {
            return null;
        }

        /// <summary>
        /// Returns every reason a correction of the session's old supplement cannot be opened, as
        /// an AppErrors that is empty when none apply. Errors accumulate in order: first those from
        /// the shared supplement open-edit check, then any open XFF supplement on the fleet, then
        /// the OperationEdit verdict for the supplement type. The path and baseJuris arguments are
        /// only passed through to the shared check.
        /// </summary>
        public AppErrors checkCorrectionOpenEdit(SessionContext irpSessionContext, string path, string baseJuris)
        {
            AppErrors appErrors = new AppErrors();

            // The session supplies the fleet registration keys (account, fleet, expiry year and
            // month), the old supplement number, the operation level and the function code used
            // below.
            string IrpFunction = irpSessionContext.getIrpFunction();
            int accountNbr = irpSessionContext.getAccountNumber();
            short fleetNo = irpSessionContext.getFleetNumber();
            short fleetExpMm = irpSessionContext.getFleetExpMm();
            short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
            short suppNo = irpSessionContext.getOldSupplementNbr();
            string operationLevel = irpSessionContext.getOperationLevel();

            try
            {
                // new DateTime() passes the default value, DateTime.MinValue, as the date argument
                // of the shared check.
                AppErrors therest = _iSupplementQueryService.checkOpenEdit(irpSessionContext, path, baseJuris, new DateTime());

                appErrors.addAppErrors(therest);

                // A fleet with an XFF supplement not in state D contributes one extra error; null
                // means none was found.
                AppError tempAppError = checkForXFFSupplement(irpSessionContext);

                if (tempAppError != null)
                    appErrors.addAppError(tempAppError);

                // If no supplement matches these keys, the type check below is skipped and only
                // the earlier errors are returned.
                SupplementDto newSuppDto = _supplementDao.getSupplement(accountNbr, fleetNo, fleetExpCcYy, fleetExpMm, suppNo);

                OperationEdit operationEdit = new OperationEdit();

                if (newSuppDto != null)
                {
                    // getAction maps supplement type, operation level and function to an action
                    // code. A null code yields IRPERRCORR48 naming the type, and N in any case
                    // yields IRPERRCORR50 naming level and type. Any other code adds nothing.
                    string action = operationEdit.getAction(newSuppDto.getSuppTypeInd(), operationLevel, IrpFunction);

                    if (action == null)
                    {
                        AppError appError = new AppError("", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR48), newSuppDto.getSuppTypeInd()), "code");
                        appErrors.addAppError(appError);
                    }
                    else if (action != null && action.Equals("N", StringComparison.OrdinalIgnoreCase))
                    {
                        AppError appError = new AppError("", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR50), operationLevel, newSuppDto.getSuppTypeInd()), "");
                        appErrors.addAppError(appError);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether from the shared check, the XFF check or the DAO, is logged
                // and rethrown with the method name prefixed, so errors gathered so far are not
                // returned.
                logger.fatal("Entering at ErrorCorrectionQueryService.checkCorrectionOpenEdit()" + ex.Message);
                throw new Exception("ErrorCorrectionQueryService:checkCorrectionOpenEdit() " + ex.Message, ex);
            }
            finally
            {

            }

            return appErrors;
        }

        /// <summary>
        /// Checks whether vehicle vehId in the correction's original supplement is blocked by later
        /// activity, reporting IRPERRCORR54 for the first blocking service type and IRPERRCORR52 or
        /// IRPERRCORR70 when a required record is absent. It branches first on the type of the
        /// supplement being corrected, read from the correction's saved original supplement, and
        /// then on the vehicle supplement type held in the session. Combinations it does not handle
        /// throw an exception naming the supplement type, which the catch wraps.
        /// </summary>
        public AppErrors checkFutureSupp(SessionContext irpSessionContext, int vehId, string path, string baseJuris)
        {
            AppErrors appErrors = new AppErrors();
            string IrpFunction = irpSessionContext.getIrpFunction();
            int accountNbr = irpSessionContext.getAccountNumber();
            short fleetNo = irpSessionContext.getFleetNumber();
            short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
            short fleetExpMm = irpSessionContext.getFleetExpMm();
            short suppNo = irpSessionContext.getOldSupplementNbr();
            // corUid selects which correction's saved original rows are read, together with the
            // fleet keys and old supplement number.
            int corUid = irpSessionContext.getCorUid();

            string suppInd = "";

            try
            {
                OperationEdit operationEdit = new OperationEdit();

                // The original supplement row for this correction is expected to exist; its type
                // indicator decides every branch below.
                CorrectionSupplementDto correctionSupplementDto = _correctionOriginalSupplementDao.get(accountNbr, fleetNo, fleetExpCcYy, fleetExpMm, suppNo, corUid);

                suppInd = correctionSupplementDto.getSuppTypeInd();

                // AXV supplements bypass the session vehicle-type dispatch and go straight to the
                // future-action check, optionally extended to a renewal vehicle.
                if (StringUtil.equalsIgnoreCaseOr(suppInd, new string[] { "AXV" }))
                {
                    Utility.Standard.Dto.Errorcorrection.CorrectionVehicleSupplementDto[] vehSupp = null;

                    vehSupp = _correctionOriginalVehicleSupplementDao.fetchSupDetails(accountNbr, fleetNo, fleetExpCcYy, fleetExpMm, suppNo, corUid, vehId);

                    // Cleared when the vehicle's own rows already block, so the renewal vehicle is
                    // examined only if the vehicle itself passed.
                    bool toSeeAxvRenewal = true;

                    // The loop condition tolerates a null array, which counts as no detail rows
                    // and no error. For each row, getFutureSuppAction decides from the row's
                    // service type, the supplement type and the function whether the correction is
                    // blocked. The first N adds IRPERRCORR54 naming that service type and ends the
                    // loop, so this vehicle yields at most one such error.
                    for (int i = 0; (vehSupp != null && i < vehSupp.Length); i++)
                    {

                        CorrectionVehicleSupplementDto t1 = null;

                        t1 = vehSupp[i];

                        if (t1 != null)
                        {
                            string action = operationEdit.getFutureSuppAction(t1.getSrvcTypeInd(), suppInd, IrpFunction);

                            if (action != null && action.Equals("N", StringComparison.OrdinalIgnoreCase))
                            {
                                AppError appError = new AppError("", String.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR54), t1.getSrvcTypeInd()), "code");
                                appErrors.addAppError(appError);
                                toSeeAxvRenewal = false;
                                break;
                            }
                        }
                    }
                    // Only for function EOU (case-insensitive) is the paired vehicle looked up
                    // from the original AXV vehicle supplement and its rows checked the same way;
                    // renewVehicleSupplementDto must be non-null here, since its vehicle id is
                    // read directly.
                    if (toSeeAxvRenewal && StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOU"))
                    {
                        Utility.Standard.Dto.IRP.VehicleSupplementDto renewVehicleSupplementDto = _correctionOriginalVehicleSupplementDao.getFromCorrOriVehSuppAXV(accountNbr, fleetNo, fleetExpCcYy, fleetExpMm, suppNo, corUid, vehId);

                        vehSupp = null;

                        // vehSupp is reused for the paired vehicle's detail rows, replacing the
                        // first vehicle's rows.
                        vehSupp = _correctionOriginalVehicleSupplementDao.fetchSupDetails(accountNbr, fleetNo, fleetExpCcYy, fleetExpMm, suppNo, corUid, renewVehicleSupplementDto.getVehId());

                        for (int i = 0; (vehSupp != null && i < vehSupp.Length); i++)
                        {
                            CorrectionVehicleSupplementDto t1 = null;

                            t1 = vehSupp[i];

                            if (t1 != null)
                            {
                                string action = operationEdit.getFutureSuppAction(t1.getSrvcTypeInd(), suppInd, IrpFunction);

                                if (action != null && action.Equals("N", StringComparison.OrdinalIgnoreCase))
                                {
                                    AppError appError = new AppError("", String.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR54), t1.getSrvcTypeInd()), "code");
                                    appErrors.addAppError(appError);
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Starts true so that branches which merely accept a combination (AVE or DEV
                    // vehicle supplements) fall through to the future-action check; branches that
                    // find a required record missing set it false and report instead.
                    bool toSeeIfCorrectNeedToBeDone = true;
                    // For supplement types RWC, AAC, AFL and RNC, a CVF or CVN vehicle supplement
                    // needs the vehicle in the correction's original vehicle supplement, otherwise
                    // IRPERRCORR52 names the supplement number. AVE and DEV pass, and any other
                    // vehicle supplement type throws.
                    if (StringUtil.equalsIgnoreCaseOr(suppInd, new string[] { "RWC", "AAC", "AFL", "RNC" }))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[] { "CVF", "CVN" }))
                        {
                            // c is only tested for presence; none of its fields are read.
                            Utility.Standard.Dto.Errorcorrection.CorrectionVehicleSupplementDto c = _correctionOriginalVehicleSupplementDao.get(accountNbr, fleetNo, fleetExpCcYy, fleetExpMm, suppNo, corUid, vehId);

                            if (c == null)
                            {
                                toSeeIfCorrectNeedToBeDone = false;
                                AppError appError = new AppError("", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR52), suppNo), "code");
                                appErrors.addAppError(appError);
                            }
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[] { "AVE" }))
                        {
                            toSeeIfCorrectNeedToBeDone = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[] { "DEV" }))
                        {
                            toSeeIfCorrectNeedToBeDone = true;
                        }
                        else
                        {
                            // The outer catch wraps this, so an unhandled combination reaches the
                            // caller as an exception rather than an AppError; the message names
                            // only suppInd.
                            throw new Exception("Not implemented for =[" + suppInd + "]");
                        }
                    }

                    else if (StringUtil.equalsIgnoreCaseOr(suppInd, new string[] { "AVE" }))
                    {
                        // For AVE supplements the CVF/CVN existence rule matches the branch above,
                        // AVE and DEV pass, and AXV has its own check.
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[] { "CVF", "CVN" }))
                        {
                            Utility.Standard.Dto.Errorcorrection.CorrectionVehicleSupplementDto c = _correctionOriginalVehicleSupplementDao.get(accountNbr, fleetNo, fleetExpCcYy, fleetExpMm, suppNo, corUid, vehId);

                            if (c == null)
                            {
                                toSeeIfCorrectNeedToBeDone = false;
                                AppError appError = new AppError("", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR52), irpSessionContext.getOldSupplementNbr()), "code");
                                appErrors.addAppError(appError);
                            }
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[] { "AXV" }))
                        {
                            // For an AXV vehicle supplement, the vehicle's previous supplement
                            // record must exist (else IRPERRCORR70) and must belong to a
                            // supplement other than the one being corrected. Example: correcting
                            // supplement 3 when getPreviouesSuppVeh returns a row with supplement
                            // number 3 adds IRPERRCORR52 formatted with 3 and skips the
                            // future-action check.
                            Utility.Standard.Dto.Errorcorrection.CorrectionVehicleSupplementDto temp = _correctionOriginalVehicleSupplementDao.getPreviouesSuppVeh(accountNbr, fleetNo, fleetExpCcYy, fleetExpMm, suppNo, corUid, vehId);

                            if (temp == null)
                            {
                                toSeeIfCorrectNeedToBeDone = false;
                                AppError appError = new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR70), "code");
                                appErrors.addAppError(appError);
                            }
                            else if (temp.getSupNo() == suppNo)
                            {
                                toSeeIfCorrectNeedToBeDone = false;
                                AppError appError = new AppError("", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR52), irpSessionContext.getOldSupplementNbr()), "code");
                                appErrors.addAppError(appError);
                            }
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[] { "AVE" }))
                        {
                            toSeeIfCorrectNeedToBeDone = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[] { "DEV" }))
                        {
                            toSeeIfCorrectNeedToBeDone = true;
                        }
                        else
                        {
                            throw new Exception("Not implemented for =[" + suppInd + "]");
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppInd, new string[] { "CVF" }))
                    {
                        // A CVF supplement accepts only a CVF vehicle supplement, with the same
                        // existence check; CVN or any other type throws.
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[] { "CVF" }))
                        {
                            Utility.Standard.Dto.Errorcorrection.CorrectionVehicleSupplementDto c = _correctionOriginalVehicleSupplementDao.get(accountNbr, fleetNo, fleetExpCcYy, fleetExpMm, suppNo, corUid, vehId);
                            if (c == null)
                            {
                                toSeeIfCorrectNeedToBeDone = false;
                                AppError appError = new AppError("", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR52), irpSessionContext.getOldSupplementNbr()), "code");
                                appErrors.addAppError(appError);
                            }
                        }
                        else
                        {
                            throw new Exception("Not implemented for =[" + suppInd + "]");
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppInd, new string[] { "DEV" }))
                    {
                        // A DEV supplement accepts only an AVE vehicle supplement, with no record
                        // lookup.
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[] { "AVE" }))
                        {
                            toSeeIfCorrectNeedToBeDone = true;
                        }
                        else
                        {
                            throw new Exception("Not implemented for =[" + suppInd + "]");
                        }
                    }
                    else
                    {
                        // Any supplement type other than AXV, RWC, AAC, AFL, RNC, AVE, CVF and DEV
                        // is unsupported and throws.
                        throw new Exception("Not implemented for =[" + suppInd + "]");
                    }

                    // Runs the same per-row future-action check as the AXV branch on vehId's
                    // original detail rows; again only the first blocking service type is
                    // reported.
                    if (toSeeIfCorrectNeedToBeDone)
                    {
                        Utility.Standard.Dto.Errorcorrection.CorrectionVehicleSupplementDto[] vehSupp = null;

                        vehSupp = _correctionOriginalVehicleSupplementDao.fetchSupDetails(accountNbr, fleetNo, fleetExpCcYy, fleetExpMm, suppNo, corUid, vehId);

                        for (int i = 0; (vehSupp != null && i < vehSupp.Length); i++)
                        {

                            CorrectionVehicleSupplementDto t1 = null;

                            t1 = vehSupp[i];

                            if (t1 != null)
                            {
                                string action = operationEdit.getFutureSuppAction(t1.getSrvcTypeInd(), suppInd, IrpFunction);

                                if (action != null && action.Equals("N", StringComparison.OrdinalIgnoreCase))
                                {
                                    AppError appError = new AppError("", String.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR54), t1.getSrvcTypeInd()), "code");
                                    appErrors.addAppError(appError);
                                    break;
                                }
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // Both the explicit Not implemented exceptions and DAO failures end here and leave
                // as one wrapped exception; errors already added to appErrors are discarded.
                logger.fatal("Entering at ErrorCorrectionQueryService.checkFutureSupp()" + ex.Message);
                throw new Exception("ErrorCorrectionQueryService:checkFutureSupp() " + ex.Message, ex);
            }
            finally
            {

            }
            return appErrors;
        }

        /// <summary>
        /// Passes the DAO's supplements for this fleet registration and supplement number through
        /// unchanged; on failure it logs the full exception and rethrows it wrapped.
        /// </summary>
        public Utility.Standard.Dto.IRP.SupplementDto[] fetchSupplementForErrorCorrection(int accountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm, short SuppNo)
        {
            logger.debug("entering ErrorCorrectionQueryService.fetchSupplementForErrorCorrection()");

            Utility.Standard.Dto.IRP.SupplementDto[] supplementDeatils = null;

            try
            {
                supplementDeatils = _supplementDao.fetchSupplementForErrorCorrection(accountNo, FleetNo, FleetExpYyCc, FleetExpMm, SuppNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ErrorCorrectionQueryService.fetchSupplementForErrorCorrection() while fetching Supplements : " + ex);

                throw new Exception("Exception at ErrorCorrectionQueryService.fetchSupplementForErrorCorrection() while fetching Supplements : " + ex.Message, ex);
            }
            logger.debug("exiting ErrorCorrectionQueryService.fetchSupplementForErrorCorrection()");

            return supplementDeatils;
        }

        /// <summary>
        /// Paged and sorted variant returning a DataSet; totalCount is passed by ref to the DAO, so
        /// the caller receives whatever count the DAO sets.
        /// </summary>
        public DataSet fetchSupplementForErrorCorrectionWithPaging(int accountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm, short SuppNo, string operationLevel, string sortExpression, SortDirection sortDirection, int blockSize, ref int totalCount, int currentIndex)
        {
            logger.debug("entering ErrorCorrectionQueryService.fetchSupplementForErrorCorrectionWithPaging()");

            // Replaced by the DAO result on success; this empty DataSet is never returned, because
            // a failure throws instead.
            DataSet suppDataset = new DataSet();

            try
            {
                suppDataset = _supplementDao.fetchSupplementForErrorCorrectionWithPaging(accountNo, FleetNo, FleetExpYyCc, FleetExpMm, SuppNo, operationLevel, sortExpression, sortDirection, blockSize, ref totalCount, currentIndex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ErrorCorrectionQueryService.fetchSupplementForErrorCorrectionWithPaging() while fetching Supplements : " + ex);

                throw new Exception("Exception at ErrorCorrectionQueryService.fetchSupplementForErrorCorrectionWithPaging() while fetching Supplements : " + ex.Message, ex);
            }
            logger.debug("exiting ErrorCorrectionQueryService.fetchSupplementForErrorCorrectionWithPaging()");
            return suppDataset;
        }

        /// <summary>
        /// Looks up corrections for a fleet registration and correction uid through the correction
        /// DAO's searchErrorCorrection.
        /// </summary>
        public CorrectionDto[] serchErrorCorrection(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering at ErrorCorrectionQueryService.serchErrorCorrection()");

            Utility.Standard.Dto.Errorcorrection.CorrectionDto[] correctionDto = null;

            try
            {
                correctionDto = _correctionDao.searchErrorCorrection(accountNbr, fltNbr, fltExpCcYy, fltExpMm, corUid);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ErrorCorrectionQueryService.serchErrorCorrection() from database.", ex);
                throw new Exception("Exception while fetching ErrorCorrectionQueryService.serchErrorCorrection() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionQueryService.serchErrorCorrection()");

            return correctionDto;
        }

        /// <summary>
        /// Fetches one correction by its uid alone, without fleet keys.
        /// </summary>
        public Utility.Standard.Dto.Errorcorrection.CorrectionDto getCorDetails(int corUid)
        {
            Utility.Standard.Dto.Errorcorrection.CorrectionDto correctionDto = null;

            try
            {
                correctionDto = _correctionDao.getCorDetails(corUid);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ErrorCorrectionQueryService.getCorDetails() from database.", ex);
                throw new Exception("Exception while fetching ErrorCorrectionQueryService.getCorDetails() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionQueryService.getCorDetails()");

            return correctionDto;
        }

        /// <summary>
        /// Inquiry search filtered by fleet keys, a payment date range and correction uid; the
        /// index, count and sort arguments go to the DAO unchanged, and totalCount comes back by
        /// ref.
        /// </summary>
        public DataSet searchErrorCorrectionInquiry(int accountNbr, short fltNbr, short fltExpCcYy, short flExpMM, DateTime paymentDtFrm, DateTime paymentDtTo, int corUID, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering at ErrorCorrectionQueryService.searchErrorCorrectionInquiry()");
            DataSet dsErrorCorrection = new DataSet();

            try
            {
                dsErrorCorrection = _correctionDao.searchErrorCorrectionInquiry(accountNbr, fltNbr, fltExpCcYy, flExpMM, paymentDtFrm, paymentDtTo, corUID, currentindex, sortExpression, SortDirection, count, ref totalCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ErrorCorrectionQueryService.searchErrorCorrectionInquiry() from database.", ex);
                throw new Exception("Exception while fetching ErrorCorrectionQueryService.searchErrorCorrectionInquiry() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionQueryService.searchErrorCorrectionInquiry()");

            return dsErrorCorrection;
        }

        /// <summary>
        /// The pre-built empty CorrectionDto is overwritten by the DAO result, so the caller sees
        /// exactly what the DAO returns.
        /// </summary>
        public CorrectionDto getCorrectionDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm)
        {
            logger.debug("Entering at ErrorCorrectionQueryService.getCorrectionDetails()");
            CorrectionDto correctionDto = new CorrectionDto();

            try
            {
                correctionDto = _correctionDao.getCorrectionDetails(accountNbr, fltNbr, fltExpCcYy, fltExpMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ErrorCorrectionQueryService.getCorrectionDetails() from database.", ex);
                throw new Exception("Exception while fetching ErrorCorrectionQueryService.getCorrectionDetails() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionQueryService.getCorrectionDetails()");

            return correctionDto;
        }

        /// <summary>
        /// Returns one GEN1177 AppError, naming type and number, for the first supplement of the
        /// session's fleet whose type is XFF and whose state is not D, or null when there is none.
        /// Both comparisons are exact and case-sensitive, unlike the case-insensitive checks
        /// elsewhere in this class. Example: supplements XFF/D then XFF/A yield an error for the
        /// second; XFF/D alone yields null.
        /// </summary>
        public Utility.Standard.Util.AppError checkForXFFSupplement(SessionContext irpSessionContext)
        {
            AppError appError = null;
            string IrpFunction = irpSessionContext.getIrpFunction();
            int accountNbr = irpSessionContext.getAccountNumber();
            short fleetNo = irpSessionContext.getFleetNumber();
            short fleetExpMm = irpSessionContext.getFleetExpMm();
            short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
            short suppNo = irpSessionContext.getOldSupplementNbr();
            string operationLevel = irpSessionContext.getOperationLevel();

            try
            {
                // Lists every supplement of the fleet registration regardless of supplement
                // number, so an XFF on any supplement counts; the result must be non-null, since
                // its Length is read directly.
                Utility.Standard.Dto.IRP.SupplementDto[] supplDto = _supplementDao.fetchSupplementForInqiry(Convert.ToInt32(irpSessionContext.getAccountNumber()),
                    irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm());

                for (int i = 0; i < supplDto.Length; i++)
                {
                    if (supplDto[i].getSuppTypeInd() == "XFF" && !supplDto[i].SuppStateInd.Equals("D"))
                    {
                        appError = new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1177), supplDto[i].getSuppTypeInd(), supplDto[i].getSuppNbr()));
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ErrorCorrectionQueryService.checkForXFFSupplement()" + ex.Message);
                throw new Exception("ErrorCorrectionQueryService:checkForXFFSupplement() " + ex.Message, ex);
            }
            finally
            {

            }
            return appError;
        }

        /// <summary>
        /// Looks up correction audit details by invoice number; the DAO result replaces the empty
        /// CorrectionDto.
        /// </summary>
        public CorrectionDto fetchAuditDetailsWithInvoice(int invoiceNbr)
        {
            logger.debug("Entering at ErrorCorrectionQueryService.fetchAuditDetailsWithInvoice()");
            CorrectionDto correctionDto = new CorrectionDto();

            try
            {
                correctionDto = _correctionDao.fetchAuditDetailsWithInvoice(invoiceNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ErrorCorrectionQueryService.fetchAuditDetailsWithInvoice() from database.", ex);
                throw new Exception("Exception while fetching ErrorCorrectionQueryService.fetchAuditDetailsWithInvoice() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionQueryService.fetchAuditDetailsWithInvoice()");

            return correctionDto;
        }

        /// <summary>
        /// One logger shared by all instances; a static field initializer runs before the class is
        /// first used, so it is set before any method logs.
        /// </summary>
        private static Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(ErrorCorrectionQueryService));
    }
}
