/*
 * Serves the vehicle part of an error correction on a fleet supplement. Most public methods pass
 * their arguments, or keys read from a SessionContext, to one DAO. If that call fails, they log it
 * at fatal level and rethrow it wrapped in a new Exception that keeps the failure as
 * InnerException. The two validate overloads hold the real logic. The first runs a long series of
 * checks on a corrected vehicle, its registrant and its correction vehicle supplement, and
 * collects messages in an AppErrors instead of stopping at the first. The second runs the first
 * and then checks the old vehicle being replaced, and may set NewPlateF on the correction DTO it
 * is given. Account, fleet, expiry year and month, supplement numbers and the correction id
 * (CorUid) taken from the session key nearly every lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IRPDataLayer.Standard.Dao;

using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.ErrorCorrection.Dao;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Util;

using Utility.Standard.Dto.Errorcorrection;

using GenServiceLayer.Standard.Util;

namespace IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService
{
    /// <summary>
    /// Implements IVehicleErrorCorrectionQueryService. Every collaborator arrives through the
    /// constructor and is kept for the lifetime of the instance, so one instance can serve many
    /// calls with no per-call setup.
    /// </summary>
    public class VehicleErrorCorrectionQueryService : IVehicleErrorCorrectionQueryService
    {
        /// <summary>
        /// The DAO fields start as null and are assigned in the constructor. No method reassigns
        /// them. If a null is passed in, a call through it fails with a NullReferenceException
        /// inside a method's try block, and the method wraps and rethrows it like any DAO failure.
        /// </summary>
        private CorrectionDao _correctionDao = null;
        private MileageDao _mileageDao = null;
        private SupplementDao _supplementDao = null;
        private CorrectionMileageDao _correctionMileageDao = null;
        private CorrectionOriginalMileageDao _correctionOriginalMileageDao = null;
        private CorrectionSupplementDao _correctionSupplementDao = null;
        private CorrectionOriginalVehicleSupplementDao _correctionOriginalVehicleSupplementDao = null;
        private VehicleSupplementDao _vehicleSupplementDao = null;
        private VehicleFeeDao _vehicleFeeDao = null;
        private CorrectionOriginalVehicleFeeDao _correctionOriginalVehicleFeeDao = null;
        private CorrectionOriginalWeightDao _correctionOriginalWeightDao = null;
        private WeightGroupDao _weightGroupDao = null;
        private WeightGroupSelectionDao _weightGroupSelectionDao = null;
        private CorrectionOriginalWeightGroupDao _correctionOriginalWeightGroupDao = null;
        private CorrectionOriginalSupplementDao _correctionOriginalSupplementDao = null;
        private CorrectionVehicleSupplementDao _correctionVehicleSupplementDao = null;
        private CorrectionVehicleDao _correctionVehicleDao = null;
        private CorrectionRegistrantDao _correctionRegistrantDao = null;
        private RegistrantDao _registrantDao = null;
        private VehicleDao _vehicleDao = null;
        private FleetVehicleDao _fleetVehicleDao = null;
        private UsdotAddrChangeDao _usdotAddrChangeDao = null;
        private CorrectionVehicleFeeDao _correctionVehicleFeeDao = null;
        /// <summary>
        /// The static logger is shared by all instances. Most methods log entry and exit at debug
        /// level and failures at fatal level, so a request can be followed through the log.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(VehicleErrorCorrectionQueryService));

        private readonly FleetDao _fleetDao;
        private readonly CorrectionSupplementFeeDao _correctionSupplementFeeDao;
        /// <summary>
        /// The trans-log query service is consulted only by validate, and only when updateFlag is
        /// "Y", to check for an open edit on the vehicle.
        /// </summary>
        private readonly IIrpTransLogQueryService _iIrpTransLogQueryService;
        private readonly TransLog _transLog;
        private readonly ActivityLog _activityLog;
        /// <summary>
        /// The PRISM census service is used by validate only when the CViewValidationCheckFlag
        /// setting is "Y" and the vehicle supplement type is AVE, AXV, CVF or CVN.
        /// </summary>
        private readonly IPrismCensusQueryService _iPrismCensusQueryService;
        /// <summary>
        /// The code table service turns body style codes into readable descriptions, in the user's
        /// language, for the body style messages of the old-vehicle validate overload.
        /// </summary>
        private readonly ICodeTableQueryService _iCodeTableQueryService;

        /// <summary>
        /// The vehicle supplement query service provides editMatrix. Validate calls it before the
        /// unit number checks, and an error from it ends validation early.
        /// </summary>
        private readonly IVehicleSupplementQueryService _iVehicleSupplementQueryService;
        /// <summary>
        /// The parameter order differs from the order of the assignments below, so callers must
        /// bind by type or name. No argument is null-checked here, so a missing dependency only
        /// shows when a method first uses it.
        /// </summary>
        public VehicleErrorCorrectionQueryService(FleetDao fleetDao, FleetVehicleDao fleetVehicleDao, MileageDao mileageDao, SupplementDao supplementDao, RegistrantDao registrantDao, VehicleDao vehicleDao, UsdotAddrChangeDao usdotAddrChangeDao, VehicleFeeDao vehicleFeeDao, VehicleSupplementDao vehicleSupplementDao, WeightGroupDao weightGroupDao, WeightGroupSelectionDao weightGroupSelectionDao, CorrectionDao correctionDao, CorrectionMileageDao correctionMileageDao, CorrectionOriginalMileageDao correctionOriginalMileageDao, CorrectionOriginalVehicleFeeDao correctionOriginalVehicleFeeDao, CorrectionOriginalSupplementDao correctionOriginalSupplementDao, CorrectionOriginalVehicleSupplementDao correctionOriginalVehicleSupplementDao, CorrectionOriginalWeightDao correctionOriginalWeightDao, CorrectionOriginalWeightGroupDao correctionOriginalWeightGroupDao, CorrectionRegistrantDao correctionRegistrantDao, CorrectionSupplementDao correctionSupplementDao, CorrectionSupplementFeeDao correctionSupplementFeeDao, CorrectionVehicleDao correctionVehicleDao, CorrectionVehicleFeeDao correctionVehicleFeeDao, CorrectionVehicleSupplementDao correctionVehicleSupplementDao, IIrpTransLogQueryService iIrpTransLogQueryService, TransLog transLog, ActivityLog activityLog, IPrismCensusQueryService iPrismCensusQueryService, ICodeTableQueryService iCodeTableQueryService, IVehicleSupplementQueryService iVehicleSupplementQueryService)
        {
            _iPrismCensusQueryService = iPrismCensusQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iIrpTransLogQueryService = iIrpTransLogQueryService;
            _iVehicleSupplementQueryService = iVehicleSupplementQueryService;
            _transLog = transLog;
            _activityLog = activityLog;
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
            _correctionSupplementFeeDao = correctionSupplementFeeDao;
            _registrantDao = registrantDao;
            _vehicleDao = vehicleDao;
            _fleetVehicleDao = fleetVehicleDao;
            _fleetDao = fleetDao;
            _correctionVehicleFeeDao = correctionVehicleFeeDao;
        }

        /// <summary>
        /// Searches vehicles in the original correction supplement, filtered by VIN, unit number
        /// and plate number within the given account, fleet, expiry and supplement for the
        /// correction CorUid. The DAO's array is returned as is. The method adds no filtering or
        /// sorting of its own.
        /// </summary>
        public SearchVehilceDto[] searchVehiclesupp(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo, string vinId, string unitNo, string plateNo, int corUid)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.searchVehiclesupp()");
            SearchVehilceDto[] dtos = null;
            try
            {
                dtos = _correctionOriginalVehicleSupplementDao.searchVehiclesupp(accountNo, fleetNo, fleetExpYear, fltExpMm, suppNo, vinId, unitNo, plateNo, corUid);

            }
            catch (System.Exception e)
            {
                // The DAO failure is logged with its full text and then rethrown wrapped. The
                // original exception stays as InnerException, so callers can still reach the DAO's
                // exception type and stack.
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.searchVehiclesupp() while fetching Supplements : " + e);
                throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.searchVehiclesupp() while fetching Supplements : " + e.Message, e);
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.searchVehiclesupp()");
            return dtos;
        }

        /// <summary>
        /// Looks up one vehicle by its id string through the original vehicle supplement DAO and
        /// returns the DTO unchanged. This is the only lookup here keyed by a vehicle id alone.
        /// </summary>
        public VehicleDto getVehDetails(string vehicleId)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.getVehDetails()");
            VehicleDto dtos = null;
            try
            {
                dtos = _correctionOriginalVehicleSupplementDao.getVehDetails(vehicleId);

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.getVehDetails() while fetching Supplements : " + e);
                throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.getVehDetails() while fetching Supplements : " + e.Message, e);
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.getVehDetails()");
            return dtos;
        }

        /// <summary>
        /// Reads the original vehicle supplement row for one vehicle, keyed by the session's
        /// account, fleet, expiry, OldSupplementNbr and CorUid. The session's IRP function selects
        /// which DAO query is used. Both queries receive exactly the same keys.
        /// </summary>
        public CorrectionVehicleSupplementDto getCorrOriVehSupDetails(SessionContext irpSessionContext, int vehicleId)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.getCorrOriVehSupDetails()");
            CorrectionVehicleSupplementDto dtos = null;
            try
            {
                // The match on "EOD" ignores case. Any other function, including a null one, takes
                // the get branch.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD"))
                {
                    dtos = _correctionOriginalVehicleSupplementDao.getPreviouesSuppVeh(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getOldSupplementNbr(), irpSessionContext.getCorUid(), vehicleId); //8504
                }
                else
                {
                    dtos = _correctionOriginalVehicleSupplementDao.get(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getOldSupplementNbr(), irpSessionContext.getCorUid(), vehicleId); //8504
                }

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.getCorrOriVehSupDetails() while fetching Supplements : " + e);
                throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.getCorrOriVehSupDetails() while fetching Supplements : " + e.Message, e);
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.getCorrOriVehSupDetails()");
            return dtos;
        }

        /// <summary>
        /// Same keys as getCorrOriVehSupDetails, but read through the correction vehicle supplement
        /// DAO instead of the original one, and with no EOD branch. The supplement number is again
        /// the session's OldSupplementNbr.
        /// </summary>
        public CorrectionVehicleSupplementDto getCorrVehSupDetails(SessionContext irpSessionContext, int vehicleId)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.getCorrVehSupDetails()");
            CorrectionVehicleSupplementDto dtos = null;
            try
            {
                dtos = _correctionVehicleSupplementDao.get(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getOldSupplementNbr(), irpSessionContext.getCorUid(), vehicleId);

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.getCorrVehSupDetails() while fetching Supplements : " + e);
                throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.getCorrVehSupDetails() while fetching Supplements : " + e.Message, e);
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.getCorrVehSupDetails()");
            return dtos;
        }

        /// <summary>
        /// Returns all correction vehicle supplement rows for one supplement of a correction. The
        /// array comes straight from the DAO.
        /// </summary>
        public CorrectionVehicleSupplementDto[] fetchCorrVehDetails(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short suppNo, int corUid)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.fetchCorrVehDetails()");
            CorrectionVehicleSupplementDto[] vehDtoArray = null;
            try
            {
                vehDtoArray = _correctionVehicleSupplementDao.fetchCorrVehDetails(accountNo, fleetNo, fltExpCcYy, fltExpMm, suppNo, corUid);

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.fetchCorrVehDetails() while fetching Supplements : " + e);
                throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.fetchCorrVehDetails() while fetching Supplements : " + e.Message, e);
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.fetchCorrVehDetails()");
            return vehDtoArray;
        }

        /// <summary>
        /// Returns the list of ids the DAO produces for the old supplement number and correction.
        /// </summary>
        public List<int> getSupplementListForErrorCorrection(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short OldsuppNo, int corUid)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.getSupplementListForErrorCorrection()");
            // This empty list is replaced by the DAO's result as soon as the call returns, so the
            // caller receives exactly what the DAO gives back.
            List<int> vids = new List<int>();
            try
            {
                vids = _correctionVehicleSupplementDao.getSupplementListForErrorCorrection(accountNo, fleetNo, fltExpCcYy, fltExpMm, OldsuppNo, corUid);

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.getSupplementListForErrorCorrection() : " + e);
                throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.getSupplementListForErrorCorrection() : " + e.Message, e);
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.getSupplementListForErrorCorrection()");
            return vids;
        }

        /// <summary>
        /// Finds the supplement type indicator of the original correction supplement. It then
        /// returns whatever list of strings OperationEdit.getOperStatus produces for that type, the
        /// session's operation level and the session's IRP function.
        /// </summary>
        public List<string> operationStatus(SessionContext irpSessionContext, string path)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.operationStatus()");
            List<string> retVal = new List<string>();
            // The session values are read before the try block. A null session therefore throws
            // here, unwrapped and unlogged, unlike failures inside the try.
            int accountNumber = irpSessionContext.getAccountNumber();
            short fleetNumber = irpSessionContext.getFleetNumber();
            short fleetExpYear = irpSessionContext.getFleetExpCcYy();
            short fleetExpMonth = irpSessionContext.getFleetExpMm();
            short oldSuppNo = irpSessionContext.getOldSupplementNbr();
            int corUid = irpSessionContext.getCorUid();
            String operLevel = irpSessionContext.getOperationLevel();
            String irpFunction = irpSessionContext.getIrpFunction();
            try
            {
                // If no original supplement row exists, reading the type on the next line throws.
                // The catch below then wraps that failure with this method's name.
                CorrectionSupplementDto correctionSupplementDto = _correctionOriginalSupplementDao.get(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, oldSuppNo, corUid);
                String suppTypeInd = correctionSupplementDto.getSuppTypeInd();

                OperationEdit irpRuleImpl = new OperationEdit();
                retVal = irpRuleImpl.getOperStatus(suppTypeInd, operLevel, irpFunction);
            }
            catch (System.Exception e)
            {
                logger.fatal("Entering at VehicleErrorcorrectionServiceImpl.operationStatus()" + e.Message);
                throw new System.Exception("VehicleErrorcorrectionServiceImpl:operationStatus() " + e.Message, e);
            }
            return retVal;
        }

        /// <summary>
        /// Works out a vehicle status indicator from two values: the original supplement's type and
        /// the session's VehSupp. It then searches correction vehicles with that indicator. RWC,
        /// RNC, AAC or AFL with CVF or CVN gives 2. AVE with CVF or CVN gives 2, and AVE with AXV
        /// gives 1. CVF with CVF gives 3. AXV with AXV gives 1. Any other pair throws. For example,
        /// supplement type AVE with VehSupp AXV searches with 1.
        /// </summary>
        public SearchVehilceDto[] errorCorrActiveVeh(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo, string vinId, string unitNo, string plateNo, SessionContext irpSessionContext)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.errorCorrActiveVeh()");
            SearchVehilceDto[] dtos = null;
            try
            {
                try
                {
                    // The starting value of 3 is overwritten by every branch that does not throw,
                    // so the value sent to the DAO always comes from the table of pairs.
                    short vehStatusInd = 3;
                    // The original supplement is looked up by the session's OldSupplementNbr. The
                    // suppNo parameter is used only in the final search.
                    CorrectionSupplementDto correctionSupplementDto = _correctionOriginalSupplementDao.get(accountNo, fleetNo, fleetExpYear, fltExpMm, irpSessionContext.getOldSupplementNbr(), irpSessionContext.getCorUid());
                    String _suppTypeInd = correctionSupplementDto.getSuppTypeInd();

                    // equalsIgnoreCaseOr is true when the first value matches any of the listed
                    // codes, ignoring case.
                    if (StringUtil.equalsIgnoreCaseOr(_suppTypeInd, "RWC", "RNC", "AAC", "AFL"))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), "CVF", "CVN"))
                        {
                            vehStatusInd = 2;
                        }
                        else
                        {
                            // This exception is caught by the inner catch below. It is logged and
                            // rethrown wrapped, so callers see the method name followed by the
                            // "Not implementated" text with the type and VehSupp pair.
                            throw new System.Exception("Not implementated " + _suppTypeInd + "/" + irpSessionContext.getVehSupp());
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(_suppTypeInd, "AVE"))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), "CVF", "CVN"))
                        {
                            vehStatusInd = 2;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), "AXV"))
                        {
                            vehStatusInd = 1;
                        }
                        else
                        {
                            throw new System.Exception("Not implementated " + _suppTypeInd + "/" + irpSessionContext.getVehSupp());
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(_suppTypeInd, "CVF"))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), "CVF"))
                        {
                            vehStatusInd = 3;
                        }
                        else
                        {
                            throw new System.Exception("Not implementated " + _suppTypeInd + "/" + irpSessionContext.getVehSupp());
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(_suppTypeInd, "AXV"))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), "AXV"))
                        {
                            vehStatusInd = 1;
                        }
                        else
                        {
                            throw new System.Exception("Not implementated " + _suppTypeInd + "/" + irpSessionContext.getVehSupp());
                        }
                    }
                    else
                    {
                        throw new System.Exception("Not implementated " + _suppTypeInd);
                    }

                    // This search receives the suppNo parameter and the chosen indicator. No
                    // CorUid is passed here, unlike most other queries in this class.
                    dtos = _correctionVehicleDao.errorCorrActiveVeh(accountNo, fleetNo, fleetExpYear, fltExpMm, suppNo, vinId, unitNo, plateNo, vehStatusInd);

                }
                catch (System.Exception e)
                {
                    logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.errorCorrActiveVeh()" + e);
                    throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.errorCorrActiveVeh() " + e.Message, e);
                }
            }
            finally
            {

            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.errorCorrActiveVeh()");
            return dtos;
        }

        /// <summary>
        /// Searches correction vehicles for the AXV case with the given filters. Unlike
        /// errorCorrActiveVeh, it works out no status indicator and needs no session.
        /// </summary>
        public SearchVehilceDto[] errorCorrActiveVehForAXV(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short suppNo, string vinId, string unitNo, string plateNo)
        {
            SearchVehilceDto[] dtos = null;
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.errorCorrActiveVehForAXV()");
            try
            {
                dtos = _correctionVehicleDao.errorCorrActiveVehForAXV(accountNo, fleetNo, fleetExpYr, fleetExpMonth, suppNo, vinId, unitNo, plateNo);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.errorCorrActiveVehForAXV() while fetching Supplements : " + e);
                throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.errorCorrActiveVehForAXV() while fetching Supplements : " + e.Message, e);
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.errorCorrActiveVehForAXV()");
            return dtos;
        }

        /// <summary>
        /// Returns the original (pre-correction) vehicle supplement rows for the old supplement
        /// number of a correction, straight from the DAO.
        /// </summary>
        public CorrectionVehicleSupplementDto[] fetchCorrOriVehDetails(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short oldSuppNo, int corUid)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.fetchCorrOriVehDetails()");
            CorrectionVehicleSupplementDto[] vehDtoArray = null;
            try
            {
                vehDtoArray = _correctionOriginalVehicleSupplementDao.fetchCorrOriVehDetails(accountNo, fleetNo, fltExpCcYy, fltExpMm, oldSuppNo, corUid);

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.fetchCorrOriVehDetails() while fetching Supplements : " + e);
                throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.fetchCorrOriVehDetails() while fetching Supplements : " + e.Message, e);
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.fetchCorrOriVehDetails()");
            return vehDtoArray;
        }

        /// <summary>
        /// Returns true when the unit number is already taken within the fleet period by another
        /// vehicle. The check has two stages. First, registrants in the same supplement with this
        /// unit are looked up. If any exist, only the first decides, and it conflicts when its
        /// RegId differs from regId. Only when none exist are active fleet vehicles searched. Such
        /// a vehicle conflicts only if both its RegId and its VehId differ. Example: with regId 10
        /// and vehId 20, an active row with RegId 11 and VehId 20 is not a conflict.
        /// </summary>
        private bool UnitNoExists(string unitNo, int regId, short suppNo, int accountNo, short fleetNo, short fltExpMm, short fltExpCcYy, int vehId)
        {
            logger.debug("Entered in VehicleErrorcorrectionServiceImpl.UnitNoExists()");
            bool unitExist = false;
            try
            {
                /**
                 * Check unit should be unique at supplement level
                 */
                RegistrantDto[] registrantDtos = _registrantDao.unitNoExists(accountNo, fleetNo, fltExpMm, fltExpCcYy, suppNo, unitNo);
                // A null result and an empty array are treated alike, and both fall through to the
                // active-vehicle search.
                if (registrantDtos != null && registrantDtos.Length > 0)
                {
                    // Further registrants with the same unit are ignored, so the outcome depends
                    // on the order the DAO returns them in.
                    RegistrantDto registrantDtoByUnitNo = registrantDtos[0];
                    if (registrantDtoByUnitNo.getRegId() != regId)
                    {
                        unitExist = true;
                    }
                }
                else
                {
                    /**
                     * Check unit should be unique on Active Vehicles in all suppleemnts
                     */
                    FleetVehicleDto foundFleetVehicleDto = _fleetVehicleDao.checkUnitOnActiveVehicle(accountNo, fleetNo, fltExpCcYy, fltExpMm, unitNo);
                    if (foundFleetVehicleDto != null)
                    {
                        // Matching either the registrant or the vehicle is enough to treat the
                        // unit as this vehicle's own. This is less strict than
                        // unitNoExistsFunction, which compares RegId only.
                        if (!(foundFleetVehicleDto.getRegId() == regId) && !(foundFleetVehicleDto.getVehId() == vehId))
                        {
                            unitExist = true;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in VehicleErrorcorrectionServiceImpl.UnitNoExists()--" + e.Message);
                throw new System.Exception("VehicleErrorcorrectionServiceImpl.UnitNoExists() :" + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting from VehicleErrorcorrectionServiceImpl.UnitNoExists()");
            return unitExist;
        }

        /// <summary>
        /// Decides whether validate runs its "VIN already in use" checks. An updateFlag of "Y", in
        /// any case, always gives false, and updateFlag must not be null because Equals is called
        /// on it. Otherwise the result is true for irpFunction RWC with vehSupp AVE, and for any
        /// vehSupp other than CVF, RWC or XFF. Example: flag "N" with vehSupp "CVF" gives false,
        /// and flag "N" with vehSupp "AXV" gives true.
        /// </summary>
        private bool isHaveToCheck(string updateFlag, string irpFunction, string vehSupp)
        {
            bool check = false;
            if (!updateFlag.Equals("Y", StringComparison.OrdinalIgnoreCase))
            {
                if (StringUtil.equalsIgnoreCase(irpFunction, "RWC") && StringUtil.equalsIgnoreCase(vehSupp, "AVE")) //8408:1
                {
                    check = true;
                }
                else if (!StringUtil.equalsIgnoreCaseOr(vehSupp
                    , "CVF"
                    , "RWC"
                    , "XFF"))
                {
                    check = true;
                }
            }
            return check;
        }

        /// <summary>
        /// Reads one correction vehicle row by correction id, vehicle id and sequence number, so a
        /// specific version of a vehicle is returned.
        /// </summary>
        public VehicleDto fetchCorVehicle(int corUid, int vehId, int seqNo)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.fetchCorVehicle()");
            VehicleDto dtos = null;
            try
            {
                dtos = _correctionVehicleDao.get(corUid, vehId, seqNo);

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.fetchCorVehicle() while fetching Supplements : " + e);
                throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.fetchCorVehicle() while fetching Supplements : " + e.Message, e);
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.fetchCorVehicle()");
            return dtos;
        }

        /// <summary>
        /// Reads the correction copy of a registrant by correction id and registrant id.
        /// </summary>
        public RegistrantDto fetchCorRegistrant(int corUid, int regId)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.fetchCorRegistrant()");
            RegistrantDto dtos = null;
            try
            {
                dtos = _correctionRegistrantDao.get(corUid, regId);

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.fetchCorRegistrant() while fetching Supplements : " + e);
                throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.fetchCorRegistrant() while fetching Supplements : " + e.Message, e);
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.fetchCorRegistrant()");
            return dtos;
        }

        /// <summary>
        /// Reads the correction supplement for the session's account, fleet, expiry,
        /// OldSupplementNbr and CorUid. It is the same query as getCorSupDetailsByValues with the
        /// keys taken from the session. No entry debug line is logged.
        /// </summary>
        public CorrectionSupplementDto getCorSupDetails(SessionContext irpSessionContext)
        {
            CorrectionSupplementDto dtos = null;
            try
            {
                dtos = _correctionSupplementDao.get(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getOldSupplementNbr(), irpSessionContext.getCorUid());

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.getCorSupDetails() while fetching Supplements : " + e);
                throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.getCorSupDetails() while fetching Supplements : " + e.Message, e);
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.getCorSupDetails()");
            return dtos;
        }

        /// <summary>
        /// The same correction supplement query with every key passed explicitly, for callers that
        /// have no SessionContext.
        /// </summary>
        public CorrectionSupplementDto getCorSupDetailsByValues(int accountno, short fleetno, short ExpYear, short Expmonth, short corrSuppNum, int corUid)
        {
            CorrectionSupplementDto dtos = null;
            try
            {
                dtos = _correctionSupplementDao.get(accountno, fleetno, ExpYear, Expmonth, corrSuppNum, corUid);

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.getCorSupDetailsByValues() while fetching Supplements : " + e);
                throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.getCorSupDetailsByValues() while fetching Supplements : " + e.Message, e);
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.getCorSupDetailsByValues()");
            return dtos;
        }

        /// <summary>
        /// Collects validation messages for a corrected vehicle. Each check adds to appErrors on
        /// its own, so one call can report many problems. There is one early return, taken when the
        /// edit matrix reports an error. It skips the unit number, model year, existing plate,
        /// CVF/CVN duplicate, purchase date range, VIN length, open edit, PRISM, late penalty and
        /// future supplement checks. When updateFlag is "Y", the add-only checks are skipped and
        /// the trans-log open-edit check runs instead.
        /// </summary>
        public AppErrors validate(VehicleDto vehicleDto, RegistrantDto registrantDto, CorrectionVehicleSupplementDto correctionVehicleSupplementDto, SessionContext irpSessionContext, string updateFlag, string path)
        {
            logger.debug("Entering VehicleErrorcorrectionServiceImpl.validate()");
            AppErrors appErrors = new AppErrors();

            try
            {
                // The base supplement is read with the correction supplement's account, fleet and
                // expiry but the session's OldSupplementNbr. Its effective date is the reference
                // for the month check below.
                SupplementDto supplementDto = _supplementDao.getSupplement(correctionVehicleSupplementDto.getAccountNo(), correctionVehicleSupplementDto.getFleetNo(), correctionVehicleSupplementDto.getFltExpCcYy(), correctionVehicleSupplementDto.getFltExpMm(), irpSessionContext.getOldSupplementNbr());

                // For the CVF, CVN, CMB, EOD and EOU functions, the fleet is searched for an
                // unverified permanent vehicle with this VIN. If one is found, internal users get
                // IRPVEH463 and other users get IRPVEH464. Both messages carry the notification
                // date and the VIN.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.IrpFunction, "CVF", "CVN", "CMB", "EOD", "EOU"))
                {
                    MCSNotificationDto mcsNotificationDto = _fleetDao.getUnVerifiedPermanentVehicle(StringUtil.ConvertToInt(registrantDto.AccountNo), StringUtil.ConvertToShort(registrantDto.FleetNo), vehicleDto.VIN.ToString());
                    if (mcsNotificationDto != null)
                    {
                        if (irpSessionContext.IsInternal)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH463, new string[] { StringUtil.DateToString(mcsNotificationDto.NofiticationDate), mcsNotificationDto.VINNbr.ToString() }));
                        }
                        else
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH464, new string[] { StringUtil.DateToString(mcsNotificationDto.NofiticationDate), mcsNotificationDto.VINNbr.ToString() }));
                        }
                    }
                }
                // Only the calendar month and year are compared, and the day is ignored. Dates on
                // the 3rd and the 28th of one month pass. The last day of one year and the first
                // day of the next fail.
                if (correctionVehicleSupplementDto.getVehSupEffDt().Month != supplementDto.getSuppEffDate().Month || correctionVehicleSupplementDto.getVehSupEffDt().Year != supplementDto.getSuppEffDate().Year)
                {
                    // FeeCompIndValue turns the fee computation indicator into display text. The
                    // text is placed in the message twice, around the supplement's effective month
                    // formatted as "MMMM yyyy".
                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH195), Constants.FeeCompIndValue[correctionVehicleSupplementDto.getFeeCompInd()], supplementDto.getSuppEffDate().ToString("MMMM yyyy"), Constants.FeeCompIndValue[correctionVehicleSupplementDto.getFeeCompInd()])));
                }

                // A purchase price of zero is an error unless the fleet is intrastate. The upper
                // bound is checked only when that first test does not fire. A price of 1,000,000
                // passes and 1,000,001 gets IRPVEH237.
                if (registrantDto.PurchaseMCad == 0.0M && !irpSessionContext.IsIntrastateFleet)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH051));
                }
                else if (registrantDto.PurchaseMCad > 1000000)
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH237), false));
                }

                // The comparison is against midnight at the start of today. A purchase date later
                // than that moment is rejected as a future date.
                if (registrantDto.getPurDt() > System.DateTime.Now.Date)
                {
                    AppError error = new AppError("", "", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH055), "");
                    appErrors.addAppError(error);
                }
                String bodyStyleInd = vehicleDto.getBodyStyleInd();

                // The factory price is required only for fleets that are neither trailer nor
                // intrastate, and not for body styles BS or ST. It uses the same split as purchase
                // price: zero gives IRPVEH052, and above 1,000,000 gives IRPVEH236.
                if (!irpSessionContext.IsTrailerFleet && !irpSessionContext.IsIntrastateFleet)
                {
                    if (!StringUtil.equalsIgnoreCaseOr(bodyStyleInd, "BS", "ST"))
                    {
                        if (registrantDto.getFactoryPrice() == 0.0M)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH052));
                        }
                        else if (registrantDto.getFactoryPrice() > 1000000)
                        {
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH236), false));
                        }
                    }
                }
                // For an AVE vehicle supplement, a non-blank plate already held by any vehicle
                // supplement in this account and expiry period gives IRPVEH154. A null or blank
                // plate skips the check.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "AVE"))
                {
                    if (registrantDto.getPlateNbr() != null && !registrantDto.getPlateNbr().Trim().Equals(""))
                    {
                        VehicleSupplementDto[] vehicleSupplementDtos = _vehicleSupplementDao.getVehicleSupplementForPlateNbr(correctionVehicleSupplementDto.getAccountNo(), registrantDto.getPlateNbr(), correctionVehicleSupplementDto.getFltExpCcYy(), correctionVehicleSupplementDto.getFltExpMm());
                        if (vehicleSupplementDtos.Length > 0)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH154));
                        }
                    }
                }

                // For AVE, AXV, CVF and CVN, every vehicle supplement of the current session
                // supplement is compared with this plate. A row gives IRPVEH155 when its
                // registrant holds the same trimmed plate, its VIN differs and its service type is
                // not DEV. The loop stops at the first such row. An AVE vehicle can receive both
                // IRPVEH154 and IRPVEH155.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), "AVE", "AXV", "CVF", "CVN"))
                {
                    if (registrantDto.getPlateNbr() != null && !registrantDto.getPlateNbr().Trim().Equals(""))
                    {
                        VehicleSupplementDto[] vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(correctionVehicleSupplementDto.getAccountNo(), correctionVehicleSupplementDto.getFleetNo(), correctionVehicleSupplementDto.getFltExpCcYy(), correctionVehicleSupplementDto.getFltExpMm(), irpSessionContext.getSupplementNbr());
                        for (int k = 0; k < vehicleSupplementDtos.Length; k++)
                        {
                            // Each row costs two extra lookups, one for its registrant and one for
                            // its vehicle version, so the cost grows with the number of vehicles
                            // in the supplement.
                            RegistrantDto platesRegistrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDtos[k].getRegId());
                            VehicleDto vehicleDto1 = _vehicleDao.fetchVehicleDetails(vehicleSupplementDtos[k].getVehId(), vehicleSupplementDtos[k].getSeqNo());
                            if (platesRegistrantDto != null && platesRegistrantDto.getPlateNbr() != null && !platesRegistrantDto.getPlateNbr().Trim().Equals(""))
                            {
                                // The VIN and plate comparisons trim spaces but keep case. Only
                                // the DEV test ignores case.
                                if (!vehicleDto.getVin().Trim().Equals(vehicleDto1.getVin().Trim()) && registrantDto.getPlateNbr().Trim().Equals(platesRegistrantDto.getPlateNbr().Trim()) && !StringUtil.equalsIgnoreCase(vehicleSupplementDtos[k].getSrvcTypeInd(), "DEV"))
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH155));
                                    break;
                                }
                            }
                        }
                    }
                }
                // A model year stored as "0000" counts as missing.
                if (vehicleDto.getModelCcYy().Equals("0000"))
                {
                    AppError error = new AppError("modelCcYy", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR55), "");
                    appErrors.addAppError(error);
                }
                if (StringUtil.isBlank(vehicleDto.getVin()))
                {
                    AppError error = new AppError("bodyStyleInd", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH057), "");
                    appErrors.addAppError(error);
                }

                // Fewer than two axles is an error only for fleets that are neither trailer nor
                // intrastate, and only when the body style is not in TrailerFleetBodyTypes. For
                // example, a one-axle vehicle with a non-trailer body on a regular fleet gets
                // IRPVEH069.
                if (vehicleDto != null)
                {
                    if (vehicleDto.Axles < 2 && !irpSessionContext.IsTrailerFleet
                            && !StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, Constants.TrailerFleetBodyTypes)
                            && !irpSessionContext.IsIntrastateFleet)
                    {
                        AppError error = new AppError("", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH069), "");
                        appErrors.addAppError(error);
                    }
                }

                //added for #7913
                if (isHaveToCheck(updateFlag, irpSessionContext.getIrpFunction(), irpSessionContext.getVehSupp()))
                {
                    // The VIN is looked up in this account, fleet and expiry. When a match exists,
                    // the first match's VehId is checked three ways. If it is active (status "A")
                    // as a fleet vehicle, IRPVEH058 is added. If it is already on the current
                    // session supplement, IRPSUPP28 is added. If it appears in a previous open
                    // supplement, IRPSUPP28 is added as well.
                    VehicleSupplementDto[] vehDto = _vehicleSupplementDao.fetchVehicleSuppDetailsByVinInd(correctionVehicleSupplementDto.getAccountNo(), correctionVehicleSupplementDto.getFleetNo(), correctionVehicleSupplementDto.getFltExpCcYy(), correctionVehicleSupplementDto.getFltExpMm(), vehicleDto.getVin());
                    if (vehDto.Length > 0)
                    {
                        // This search gets the account, expiry and vehicle id but no fleet number.
                        FleetVehicleDto[] fleetVehDto = _fleetVehicleDao.find(correctionVehicleSupplementDto.getAccountNo(), correctionVehicleSupplementDto.getFltExpCcYy(), correctionVehicleSupplementDto.getFltExpMm(), vehDto[0].getVehId());
                        for (int k = 0; k < fleetVehDto.Length; k++)
                        {
                            // The loop stops at the first active row, so IRPVEH058 is added at
                            // most once however many fleet rows match.
                            if ((object)fleetVehDto[k] != null && StringUtil.equalsIgnoreCase(fleetVehDto[k].getVehStsInd(), "A"))
                            {
                                AppError error = new AppError("vin", "vehicle.message.used", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH058), "IRPVEH058");
                                appErrors.addAppError(error);
                                break;
                            }
                        }
                        VehicleSupplementDto vehSuppDto = _vehicleSupplementDao.getVehicleSupplementDetails(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), vehDto[0].getVehId());
                        if (vehSuppDto != null)
                        {
                            AppError error = new AppError("vin", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP28), "");
                            appErrors.addAppError(error);
                        }
                        bool isInPreviousOpenSupp = _vehicleSupplementDao.isVehicleFoundInPreviousOpenSupp(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), vehDto[0].getVehId());

                        if (isInPreviousOpenSupp)
                        {
                            AppError error = new AppError("vin", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP28), "");
                            appErrors.addAppError(error);
                        }
                    }
                }

                // For a non-blank VIN, the method checks whether the vehicle is registered in
                // another account for the effective year and month. If it is, IRPVEH140 names that
                // account, fleet and expiry year. When that registrant's RegStsCd is exactly "SUS"
                // (case-sensitive), IRPVEH221 is added as well, with the fleet padded to three
                // digits and the month to two. Fleet 7 becomes "007" and month 3 becomes "03".
                if (vehicleDto.getVin() != null && !vehicleDto.getVin().Trim().Equals(""))
                {
                    FleetVehicleDto vehicleRegisteredInOtherAccount = _fleetVehicleDao.vehicleRegisteredInAnotherAccount(correctionVehicleSupplementDto.getAccountNo(), vehicleDto.getVin(), correctionVehicleSupplementDto.getVehSupEffDt().Year, correctionVehicleSupplementDto.getVehSupEffDt().Month);
                    if (vehicleRegisteredInOtherAccount != null)
                    {
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH140),
                            new string[] { vehicleDto.getVin().Trim(), vehicleRegisteredInOtherAccount.getAccountNo().ToString(), vehicleRegisteredInOtherAccount.getFltNbr().ToString(), vehicleRegisteredInOtherAccount.getFltExpCcYy().ToString() }), false));

                        RegistrantDto foundRegistrantDto = _registrantDao.fetchRegistrantDetails(vehicleRegisteredInOtherAccount.RegId);
                        if (foundRegistrantDto != null)
                        {
                            if (foundRegistrantDto.RegStsCd == "SUS")
                            {
                                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH221),
                                       new string[] { vehicleDto.getVin(), foundRegistrantDto.getAccountNo().ToString(), foundRegistrantDto.getFleetNo().ToString("000"), foundRegistrantDto.getFltExpCcYy().ToString(), foundRegistrantDto.getFltExpMm().ToString("00") }), false));

                            }
                        }
                    }
                }

                // The stored vehicle for this VIN is read once and reused by the next two blocks.
                // A null result means no stored vehicle has this VIN, and both blocks are skipped.
                VehicleDto checkVehicleExistingDto = _vehicleDao.getVehicleDetails(vehicleDto.getVin());

                // For AAC, AFL, AVE and AXV, a stored vehicle already active in some fleet in the
                // effective period gives IRPVEH140. Separately, if it sits on supplement 0 of the
                // session fleet with service type DEV, IRPVEH451 is added.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), "AAC", "AFL", "AVE", "AXV"))
                {
                    if (checkVehicleExistingDto != null)
                    {
                        // The year and month are narrowed with Convert.ToInt16, which fits the
                        // calendar range without overflow.
                        List<FleetVehicleDto> fleetVehDtos = _fleetVehicleDao.fetchActiveVehiclesInYear(correctionVehicleSupplementDto.getAccountNo(), Convert.ToInt16(correctionVehicleSupplementDto.getVehSupEffDt().Year), Convert.ToInt16(correctionVehicleSupplementDto.getVehSupEffDt().Month), checkVehicleExistingDto.getVehId());
                        if (fleetVehDtos.Count > 0)
                        {
                            // The account, fleet and expiry year in the message come from the last
                            // row in the list. With three rows, the row at index 2 is reported.
                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH140),
                                new object[] { checkVehicleExistingDto.getVin(), fleetVehDtos[fleetVehDtos.Count - 1].AccountNo, fleetVehDtos[fleetVehDtos.Count - 1].FltNbr, fleetVehDtos[fleetVehDtos.Count - 1].getFltExpCcYy() })));
                        }
                        //Start added for 8048
                        VehicleSupplementDto vehSuppDto = _vehicleSupplementDao.getVehicleSupplementDetails(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), (short)0, checkVehicleExistingDto.getVehId());
                        // Supplement 0 is read for the session fleet whatever the session's own
                        // supplement number is.
                        if (vehSuppDto != null && StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, "DEV"))
                        {
                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH451), checkVehicleExistingDto.getVin())));
                        }
                        //End added for 8048
                    }
                }
                // For AVE and AXV, a stored vehicle that is not active in the effective period is
                // traced to its first vehicle supplement in this expiry year. If that supplement
                // has no fleet vehicle row, IRPVEH377 is added with the VIN, account and expiry
                // year. The exception is a DEV entry on supplement 0.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), "AVE", "AXV"))
                {
                    if (checkVehicleExistingDto != null)
                    {
                        FleetVehicleDto vehicleRegisteredInOtherAccount = _fleetVehicleDao.vehicleRegisteredInAnotherAccount(correctionVehicleSupplementDto.getAccountNo(), vehicleDto.getVin(), correctionVehicleSupplementDto.getVehSupEffDt().Year, correctionVehicleSupplementDto.getVehSupEffDt().Month);
                        List<FleetVehicleDto> fleetVehDtos = _fleetVehicleDao.fetchActiveVehiclesInYear(correctionVehicleSupplementDto.getAccountNo(), Convert.ToInt16(correctionVehicleSupplementDto.getVehSupEffDt().Year), Convert.ToInt16(correctionVehicleSupplementDto.getVehSupEffDt().Month), checkVehicleExistingDto.getVehId());
                        // A null list and an empty list are treated alike here.
                        if (fleetVehDtos == null || fleetVehDtos.Count == 0)
                        {
                            VehicleSupplementDto vehSuppDto = _vehicleSupplementDao.fetchFirstVehSuppDto(correctionVehicleSupplementDto.getFltExpCcYy(), checkVehicleExistingDto.VehicleID);
                            if (vehSuppDto != null)
                            {
                                FleetVehicleDto fleetChckVehDto = _fleetVehicleDao.get(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.VehID);
                                // A DEV entry is exempt only on supplement 0. The same DEV entry
                                // on supplement 2, for example, with no fleet vehicle row, still
                                // gets IRPVEH377.
                                if (fleetChckVehDto == null && !(vehSuppDto.SuppNo == 0 && StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, "DEV")))
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH377, new string[] { checkVehicleExistingDto.VIN, vehSuppDto.getAccountNo().ToString(), vehSuppDto.getFltExpCcYy().ToString() }));
                                }
                            }
                        }
                    }
                }

                // An unladen weight below 1 is an error unless the fleet is trailer or intrastate.
                // A weight of exactly 0 is also allowed when the base jurisdiction setting is "ID"
                // and the body style is a trailer type. For example, weight 0 with base "ID" and a
                // trailer body gives no error. The same vehicle under any other base gives
                // IRPVEH060 with the unladen weight label.
                int result1 = (vehicleDto.getUnladenWgt());
                if ((result1 < 1 || result1 > Int32.MaxValue) && !irpSessionContext.IsTrailerFleet)
                {
                    if (!(result1 == 0 && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, Constants.TrailerFleetBodyTypes)) && !irpSessionContext.IsIntrastateFleet)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH060, new string[] { AppResources.lblUnladenWgt }));
                    }
                }
                else
                {
                    var vehweightGroupDto = new WeightGroupDto();
                    // Reads the maximum weight group for the registrant's weight group number
                    // within its account, fleet, expiry and supplement.
                    vehweightGroupDto = _weightGroupDao.fetchMaxWeightGroup(registrantDto.getAccountNo(), registrantDto.getFleetNo(), registrantDto.getWgtGrpNo(), registrantDto.getFltExpCcYy(), registrantDto.getFltExpMm(), registrantDto.getSupNo());
                }

                // When not updating, and the IRP function is AVE, AXV, CVF, CVN or XFF, the edit
                // matrix checks the vehicle's latest supplement against the registrant's weight
                // group. Its messages are merged into appErrors before the error test.
                if (!StringUtil.equalsIgnoreCase(updateFlag, "Y"))
                {
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "AVE", "AXV", "CVF", "CVN", "XFF"))
                    {
                        VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(correctionVehicleSupplementDto.getAccountNo(), correctionVehicleSupplementDto.getFleetNo(), correctionVehicleSupplementDto.getFltExpCcYy(), correctionVehicleSupplementDto.getFltExpMm(), vehicleDto.getVehId());
                        // The value -1 is passed to editMatrix when the vehicle has no supplement
                        // row in this fleet period.
                        int vehId = -1;
                        
                        if (vehicleSupplementDto != null)
                        {
                            vehId = vehicleSupplementDto.getVehId();
                        }
                        AppErrors appErrors1 = _iVehicleSupplementQueryService.editMatrix(irpSessionContext, vehId, registrantDto.getWgtGrpNo());
                        appErrors.addAppErrors(appErrors1);

                        // This is the only early exit. The returned appErrors already holds every
                        // earlier message plus the matrix messages, and none of the later checks
                        // run.
                        if (appErrors1 != null)
                        {
                            if (appErrors1.isErrorFound())
                            {
                                return appErrors;
                            }
                        }
                    }
                }
                // The unit number is required. Under EOD or EOU, a unit made only of zeros is also
                // rejected. " 000 " trims to "000", and TrimStart('0') leaves "", which gives
                // IRPVEH193. "0070" becomes "70" and passes.
                String unitNo = registrantDto.getUnitNo();
                if (StringUtil.isBlank(unitNo))
                {
                    AppError error = new AppError("vin", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH062), "");
                    appErrors.addAppError(error);
                }
                else
                {
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "EOD", "EOU"))
                    {
                        String formattedUnitNo = registrantDto.getUnitNo().Trim();
                        char[] chars = { '0' };
                        string customizedUnitNo = formattedUnitNo.TrimStart(chars).ToString();
                        if (customizedUnitNo.Trim() == "")
                        {
                            appErrors.addAppError(new AppError(string.Empty, Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH193), string.Empty, false));
                        }
                    }
                    // Uniqueness is skipped for the VCV function and for AXV vehicle supplements.
                    // Otherwise UnitNoExists receives the correction supplement's keys, with the
                    // expiry month before the year, in its parameter order.
                    if (!StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "VCV"))
                    {
                        if (!StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "VCV"))
                        {
                            if (!StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "AXV"))
                            {
                                bool flag = UnitNoExists(unitNo, registrantDto.getRegId(), correctionVehicleSupplementDto.getSupNo(), correctionVehicleSupplementDto.getAccountNo(), correctionVehicleSupplementDto.getFleetNo(), correctionVehicleSupplementDto.getFltExpMm(), correctionVehicleSupplementDto.getFltExpCcYy(), correctionVehicleSupplementDto.getVehId());
                                if (flag)
                                {
                                    AppError error = new AppError("unitNo", "vehicle.Message.notUnique", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH063), "IRPVH:00005");
                                    appErrors.addAppError(error);
                                }
                            }
                        }
                    }
                }

                // A model year that is not a number makes Convert.ToInt32 throw, which ends
                // validation through the catch. If the current year is N, the limit is January 1
                // of N+2. Model year N+2 compares equal and passes, while N+3 gets IRPERRCORR45.
                DateTime modelYear = new DateTime(Convert.ToInt32(vehicleDto.getModelCcYy()), 1, 1);
                DateTime utcNow = DateTime.Now;
                DateTime lastYearPlus1Month = new DateTime(utcNow.Year + 2, 1, 1);
                if (modelYear.CompareTo(lastYearPlus1Month) > 0)
                {
                    AppError error = new AppError("modelCcYy", "vehicle.error.year", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR45), "IRPVH:00019");
                    appErrors.addAppError(error);
                }

                // When the correction reuses an existing plate (ExistingPlateF "Y", any case) and
                // gives its number, at least one active registrant must hold that plate. Otherwise
                // IRPVEH472 is added.
                if (StringUtil.equalsIgnoreCase(correctionVehicleSupplementDto.ExistingPlateF, "Y")
                       && StringUtil.isNotBlank(correctionVehicleSupplementDto.ExistingPlateNbr))
                {
                    List<RegistrantDto> registrantDtos = _registrantDao.getActiveRegVehDTObyPlateno(correctionVehicleSupplementDto.ExistingPlateNbr, null);
                    if (registrantDtos.Count == 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH472));
                    }
                }
                // When not updating CVF or CVN, a VIN already on the current session supplement
                // gives IRPERRCORR57. Then, if the submitted vehicle and registrant equal the
                // stored ones, as judged by the DTOs' Equals, IRPERRCORR60 is added.
                if (!StringUtil.equalsIgnoreCase(updateFlag, "Y"))
                {
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "CVF", "CVN"))
                    {
                        VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetailsByVinInd(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), vehicleDto.getVin());
                        if (vehicleSupplementDto != null)
                        {
                            AppError error = new AppError("vin", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR57), "");
                            appErrors.addAppError(error);
                        }
                        // A null VIN is replaced with "" before the lookup, so the DAO never
                        // receives null here.
                        String vin = (vehicleDto.getVin() == null ? "" : vehicleDto.getVin());
                        String userId = vehicleDto.getLastUpdUserId();
                        VehicleDto currentVehicleDto = _vehicleDao.getVehicleDetails(vin);
                        if (vehicleDto.Equals(currentVehicleDto))
                        {
                            int regId = registrantDto.getRegId();
                            RegistrantDto currentRegistrantDto = _registrantDao.fetchRegistrantDetails(regId);
                            if (registrantDto.Equals(currentRegistrantDto))
                            {
                                AppError error = new AppError("vin", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR60), "");
                                appErrors.addAppError(error);
                            }
                        }
                    }
                }
                // The purchase date is passed to AppUtil.isDateInRange in its string form. A date
                // outside the range gives IRPERRCORR61 unless the fleet is intrastate.
                if (!Constants.AppUtil.isDateInRange(StringUtil.DateToString(registrantDto.getPurDt())) && !irpSessionContext.IsIntrastateFleet)
                {
                    AppError error = new AppError("vin", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR61), "");
                    appErrors.addAppError(error);
                }
                // A VIN shorter than 17 characters gets IRPVEH073. Longer VINs are not rejected
                // here.
                if (Convert.ToString(vehicleDto.getVin()).Length < 17)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH073));
                }
                // Only in update mode does the trans-log service check for an open edit on this
                // vehicle id, with an empty third argument.
                if (StringUtil.equalsIgnoreCase(updateFlag, "Y"))
                {
                    IIrpTransLogQueryService irpTransLogQueryService = _iIrpTransLogQueryService;
                    AppErrors appErrorsTransLog = irpTransLogQueryService.checkOpenEdit(irpSessionContext, correctionVehicleSupplementDto.getVehId(), "");
                    appErrors.addAppErrors(appErrorsTransLog);
                }

                // The PRISM checks need both the CViewValidationCheckFlag setting and a matching
                // VehSupp. The carrier type and intrastate status check runs only when a census
                // row exists for the USDOT number. Its messages are merged into appErrors only if
                // the combined list is non-empty.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.CViewValidationCheckFlag, "Y"))
                {
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), "AVE", "AXV", "CVF", "CVN"))
                    {
                        AppErrors appErrorsCview = _iPrismCensusQueryService.validateForPrismCensusNCarrier(registrantDto.getUsdotNo(), registrantDto.getTin().ToString(), "V", irpSessionContext);
                        PrismCensusDto prismCensusDto = _iPrismCensusQueryService.checkPrismCensus(registrantDto.getUsdotNo());
                        if (prismCensusDto != null)
                        {
                            AppErrors appErrorsPrismCensus = _iPrismCensusQueryService.checkForCarrierTypeStatusIntrastate(prismCensusDto, "V", irpSessionContext);
                            appErrorsCview.addAppErrors(appErrorsPrismCensus);
                        }
                        if (appErrorsCview.size() > 0)
                        {
                            appErrors.addAppErrors(appErrorsCview);
                        }
                    }
                }

                // The late penalty flag must be exactly "Y", case-sensitive. The override message
                // carries the session's internal-user flag, so how it is presented depends on the
                // kind of user.
                if (!(correctionVehicleSupplementDto.getLatePenaltyFlag() == "") && correctionVehicleSupplementDto.getLatePenaltyFlag() == "Y")
                {
                    AppError appError2 = new AppError("OVERRIDE VEH PENALTY", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH212), true, true, irpSessionContext.IsInternal);
                    appErrors.addAppError(appError2);
                }

                // Runs for EOD or EOU at the vehicle operation level. If the VIN appears in any
                // later supplement, GEN1148 reports the first row's supplement number. Under EOD,
                // rows with service type DEV are ignored. EOD with rows [DEV, DEV] gives no error.
                // EOD with [DEV, AVE] gives an error naming the first row's supplement. EOU with
                // [DEV] also gives an error.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "EOD", "EOU")
                    && irpSessionContext.getOperationLevel().ToUpper().Trim() == ErrorCorrectionModule.Vehicle.ToUpper())
                {
                    List<VehicleSupplementDto> vehSuppFuture = _vehicleSupplementDao.vehicleExistsInFutureSupplement(irpSessionContext.AccountNumber, irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getOldSupplementNbr(), vehicleDto.getVin());
                    if (vehSuppFuture.Count > 0)
                    {
                        bool vehicleExists = false;
                        for (int i = 0; i < vehSuppFuture.Count; i++)
                        {
                            if (!(StringUtil.equalsIgnoreCase(vehSuppFuture[i].SrvcTypeInd, "DEV") && StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD")))
                            {
                                vehicleExists = true;
                                break;
                            }
                        }

                        if (vehicleExists)
                        {
                            AppError error = new AppError("vin", string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1148), vehSuppFuture[0].getSupNo()), "");
                            appErrors.addAppError(error);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Unlike the other methods, this catch rethrows the caught exception itself
                // instead of wrapping it.
                logger.fatal("Exception in VehicleErrorcorrectionServiceImpl.validate():" + e.Message);
                throw e;
            }
            finally
            {


            }
            logger.debug("Exiting VehicleErrorcorrectionServiceImpl.validate()");
            return appErrors;
        }

        /// <summary>
        /// Returns the correction vehicle fee rows for one supplement of a correction, filtered by
        /// base jurisdiction. The array comes straight from the DAO.
        /// </summary>
        public CorrectionVehicleFeeDto[] getCorrectionVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string baseJuris, int corUid)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.getCorrectionVehiclesFees()");
            CorrectionVehicleFeeDto[] vehicleFeeDto = null;
            try
            {
                vehicleFeeDto = _correctionVehicleFeeDao.getCorrectionVehiclesFees(accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr, baseJuris, corUid);

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.getCorrectionVehiclesFees() while fetching Supplements : " + e);
                throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.getCorrectionVehiclesFees() while fetching Supplements : " + e.Message, e);
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.getCorrectionVehiclesFees()");
            return vehicleFeeDto;
        }


        /// <summary>
        /// Reads one vehicle's row from the original correction supplement for the AXV case. The
        /// old-vehicle validate overload uses the same DAO query to test whether the old vehicle is
        /// in the correction.
        /// </summary>
        public CorrectionVehicleSupplementDto getFromCorrOriVehSuppAXV(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int corUid, int vehicleId)
        {
            CorrectionVehicleSupplementDto result = null;
            logger.debug("Entering VehicleErrorCorrectionQueryService.getFromCorrOriVehSuppAXV()");
            try
            {
                result = _correctionOriginalVehicleSupplementDao.getFromCorrOriVehSuppAXV(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, corUid, vehicleId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleErrorCorrectionQueryService.getFromCorrOriVehSuppAXV():" + e.Message, e);
                throw new Exception("Exception in VehicleErrorCorrectionQueryService.getFromCorrOriVehSuppAXV():" + e.Message, e);
            }

            logger.debug("Exiting VehicleErrorCorrectionQueryService.getFromCorrOriVehSuppAXV()");
            return result;
        }


        /// <summary>
        /// The four ref totals are written by the DAO into the caller's variables. This method does
        /// not reset them first, so their values on entry reach the DAO as they are.
        /// </summary>
        public void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, string baseJur, ref decimal baseFee, ref decimal baseCrdt, ref decimal allFee, ref decimal allCrdt)
        {
            logger.debug("Entering VehicleErrorCorrectionQueryService.getVehiclesFees()");

            try
            {
                _correctionVehicleFeeDao.getVehiclesFees(accountNbr, fltNbr, fltExpCcYy, fltExpMm, corUid, baseJur, ref baseFee, ref baseCrdt, ref allFee, ref allCrdt);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorCorrectionQueryService.getVehiclesFees() while fetching VehicleSupplement : ", e);
                throw new System.Exception("Exception at VehicleErrorCorrectionQueryService.getVehiclesFees() while fetching VehicleSupplement : " + e.Message, e);
            }

            logger.debug("Exiting VehicleErrorCorrectionQueryService.getVehiclesFees()");

        }

        /// <summary>
        /// Returns the correction supplement fee rows for the given supplement and correction id.
        /// The array comes straight from the DAO.
        /// </summary>
        public CorrectionSupplementFeeDto[] getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int corUid)
        {
            logger.debug("Entering in  VehicleErrorCorrectionQueryService.getSuppFeeFor()");

            CorrectionSupplementFeeDto[] dtos = null;
            try
            {
                dtos = _correctionSupplementFeeDao.getSuppFeeFor(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo, corUid);
            }
            catch (System.Exception sqlE)
            {
                logger.fatal("Exception in fetching VehicleErrorCorrectionQueryService.getSuppFeeFor() from database." + sqlE.Message, sqlE);
                throw new System.Exception("Exception at VehicleErrorCorrectionQueryService.getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)  : " + sqlE.Message, sqlE);
            }
            logger.debug("Ending VehicleErrorCorrectionQueryService.getSuppFeeFor()");
            return dtos;
        }

        /// <summary>
        /// This overload adds two more ref totals for USD amounts and otherwise behaves like the
        /// four-total overload. Its log and exception texts use a different class name.
        /// </summary>
        public void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int coruid, string baseJur, ref decimal baseFee, ref decimal baseCrdt, ref decimal allFee, ref decimal allCrdt, ref decimal usdAllFee, ref decimal usdCrdtAmt)
        {
            logger.debug("Entering VehicleServiceImpl.getVehiclesFees()");
            try
            {
                _correctionVehicleFeeDao.getVehiclesFees(accountNbr, fltNbr, fltExpCcYy, fltExpMm, coruid, baseJur, ref baseFee, ref baseCrdt, ref allFee, ref allCrdt, ref usdAllFee, ref usdCrdtAmt);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleServiceImpl.getVehiclesFees() while fetching VehicleSupplement : ", e);
                // GetBaseException returns the innermost exception, and its ToString includes that
                // exception's stack trace. The wrapped message therefore carries the root cause
                // even through several layers of wrapping.
                throw new System.Exception("Exception at VehicleServiceImpl.getVehiclesFees() while fetching VehicleSupplement : " + e.GetBaseException()?.ToString(), e);
            }
            logger.debug("Exiting VehicleServiceImpl.getVehiclesFees()");
        }

        /// <summary>
        /// Returns per-key fee arrays from the DAO. The expiry month comes before the year in this
        /// signature, and the values are forwarded in that order. result1 is passed through
        /// unchanged.
        /// </summary>
        public List<KeyValuePair<string, decimal[]>> getJurisFees(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, int corUid, string baseJuris, int result1)
        {
            logger.debug("Entering VehicleServiceImpl.getJurisFees()");
            List<KeyValuePair<string, decimal[]>> keyValueList = new List<KeyValuePair<string, decimal[]>>();
            try
            {
                keyValueList = _correctionVehicleFeeDao.getJurisFees(clientNo, fltNo, fltExpMm, fltExpCcYy, corUid, baseJuris, result1);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleServiceImpl.getJurisFees() while fetching VehicleSupplement : ", e);
                throw new System.Exception("Exception at VehicleServiceImpl.getJurisFees() while fetching VehicleSupplement : " + e.GetBaseException()?.ToString(), e);
            }
            logger.debug("Exiting VehicleServiceImpl.getJurisFees()");
            return keyValueList;
        }

        /// <summary>
        /// Runs the full single-vehicle validate first and keeps all of its messages. Its early
        /// return does not stop the checks here, which cover the old vehicle being replaced. Those
        /// checks are unit uniqueness when the unit changes, the plate, the deletion date, the
        /// required old unit and VIN, the old vehicle's registration and body style, and the
        /// supplement that added the old VIN.
        /// </summary>
        public AppErrors validate(OldVehicleDto oldVehicleDto, VehicleDto vehicleDto, RegistrantDto registrantDto, CorrectionVehicleSupplementDto corrVehicleSupplementDto, SessionContext irpSessionContext, string updateFlag, string path)
        {
            logger.debug("Entering VehicleServiceImpl.validate()");
            AppErrors appErrors = new AppErrors();

            try
            {
                appErrors.addAppErrors(validate(vehicleDto, registrantDto, corrVehicleSupplementDto, irpSessionContext, updateFlag, path));

                // A unit number conflict is reported only when the new unit differs, ignoring
                // case, from the old vehicle's unit. A replacement that keeps its unit number is
                // never flagged here.
                if (unitNoExistsFunction(
                        registrantDto.UnitNo
                        , registrantDto.getRegId()
                        , corrVehicleSupplementDto.getSupNo()
                        , corrVehicleSupplementDto.getAccountNo()
                        , corrVehicleSupplementDto.getFleetNo()
                        , corrVehicleSupplementDto.getFltExpMm()
                        , corrVehicleSupplementDto.getFltExpCcYy()
                    )
                        && !StringUtil.equalsIgnoreCase(oldVehicleDto.UnitNo, registrantDto.UnitNo))
                {
                    AppError error = new AppError("unitNo", "vehicle.Message.notUnique", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH063), "IRPVH:00005");
                    appErrors.addAppError(error);
                }

                bool plateExist = false;
                // A non-blank plate held by any vehicle supplement in this account and expiry
                // period gives IRPVEH154 when that supplement's vehicle VIN differs from the old
                // vehicle's VIN. The scan stops at the first match.
                if (registrantDto.getPlateNbr() != null && !registrantDto.getPlateNbr().Trim().Equals(""))
                {
                    VehicleSupplementDto[] vehicleSupplementDtos = _vehicleSupplementDao.getVehicleSupplementForPlateNbr(corrVehicleSupplementDto.getAccountNo(), registrantDto.getPlateNbr(), corrVehicleSupplementDto.getFltExpCcYy(), corrVehicleSupplementDto.getFltExpMm());
                    if (vehicleSupplementDtos.Length > 0)
                    {
                        for (int k = 0; k < vehicleSupplementDtos.Length; k++)
                        {
                            VehicleDto vehicleDto1 = _vehicleDao.fetchVehicleDetails(vehicleSupplementDtos[k].getVehId(), vehicleSupplementDtos[k].getSeqNo());
                            if (!oldVehicleDto.getVin().Trim().Equals(vehicleDto1.getVin().Trim()))
                            {
                                AppError error = new AppError("", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH154), "");
                                appErrors.addAppError(error);
                                break;
                            }
                        }
                    }
                }

                // DateTime.MinValue means no deletion date was entered, which gives IRPVEH092. A
                // date after the correction's effective date, comparing dates only, gives
                // IRPVEH093. The message shows FeeCompIndValue for "P" when ChngSupEffDTF is "Y"
                // and for "E" otherwise.
                if (oldVehicleDto.getDelDt() == DateTime.MinValue)
                {
                    AppError error = new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH092));
                    appErrors.addAppError(error);
                }
                else
                {
                    if (oldVehicleDto.getDelDt().Date > corrVehicleSupplementDto.getVehSupEffDt().Date)
                    {
                        AppError error = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH093), Constants.FeeCompIndValue[StringUtil.equalsIgnoreCase(corrVehicleSupplementDto.ChngSupEffDTF, "Y") ? "P" : "E"]));
                        appErrors.addAppError(error);
                    }
                }

                if (StringUtil.isBlank(oldVehicleDto.getUnitNo()))
                {
                    AppError error = new AppError("unitNoOld", "errors.required", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH084), "IRPVH:00010");
                    appErrors.addAppError(error);
                }
                if (StringUtil.isBlank(oldVehicleDto.getVin()))
                {
                    AppError error = new AppError("vinOld", "errors.required", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH085), "IRPVH:00010");
                    appErrors.addAppError(error);
                }

                // The fleet is read here so that its fleet type can exclude foreign power fleets
                // from the plate flag change further down.
                FleetDto fleetDto = _fleetDao.fetchFleetDto(Convert.ToInt32(irpSessionContext.getAccountNumber()), Convert.ToInt16(irpSessionContext.getFleetNumber()), Convert.ToInt16(irpSessionContext.getFleetExpCcYy()), Convert.ToInt16(irpSessionContext.getFleetExpMm()));

                bool isRwc = false;
                // Supplement 0 of the session fleet decides the mode. A type of RWC or RNC
                // together with state "O" sets isRwc. That mode changes how the old registration
                // and its vehicle are found below.
                SupplementDto suppDto = _supplementDao.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), (short)0);
                if (StringUtil.equalsIgnoreCaseOr(suppDto.getSuppTypeInd(), "RWC", "RNC")
                        && StringUtil.equalsIgnoreCaseOr(suppDto.getSuppStateInd(), "O"))
                {
                    isRwc = true;
                }
                // The old vehicle is looked up only when both its unit number and its VIN were
                // given. Otherwise only the required-field errors above are reported.
                if (!StringUtil.isBlank(oldVehicleDto.getUnitNo()) && !StringUtil.isBlank(oldVehicleDto.getVin()))
                {
                    RegistrantDto oldVehidtodel1 = null;
                    if (isRwc)
                    {
                        // In isRwc mode the registration is looked up with the renewal AXV query.
                        // Otherwise it is the active registration found through a one-element VIN
                        // list.
                        oldVehidtodel1 = _registrantDao.getRegDetailsForAXVinRenewal(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), oldVehicleDto.getVin(), 'V');
                    }
                    else
                    {
                        oldVehidtodel1 = _registrantDao.getActiveRegDetails(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), new List<string>() { oldVehicleDto.getVin() }, "V", false);
                    }

                    if (oldVehidtodel1 != null)
                    {
                        // The old vehicle is first looked for in the original correction under
                        // OldSupplementNbr. Only if it is there is it looked for again under the
                        // session's SupplementNbr. Presence in both gives IRPVEH141.
                        CorrectionVehicleSupplementDto corrVehSuppDto = _correctionOriginalVehicleSupplementDao.getFromCorrOriVehSuppAXV(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getOldSupplementNbr(), irpSessionContext.getCorUid(), oldVehidtodel1.getVehId());

                        if (corrVehSuppDto != null)
                        {
                            corrVehSuppDto = _correctionOriginalVehicleSupplementDao.getFromCorrOriVehSuppAXV(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.SupplementNbr, irpSessionContext.getCorUid(), oldVehidtodel1.getVehId());
                            if (corrVehSuppDto != null)
                            {
                                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH141), oldVehicleDto.getVin())));
                            }
                        }
                        FleetVehicleDto foundFleetVehicleDto = _fleetVehicleDao.fetchActiveVehicle(oldVehidtodel1.getAccountNo(), oldVehidtodel1.getFleetNo(), oldVehidtodel1.getFltExpCcYy(), oldVehidtodel1.getFltExpMm(), oldVehidtodel1.getVehId(), false);
                        VehicleDto newRegVeh = null;

                        // In isRwc mode the registered vehicle version comes from its supplement 0
                        // row and may stay null. Otherwise it comes from the active fleet
                        // vehicle's sequence number, which requires fetchActiveVehicle to have
                        // found a row.
                        if (isRwc)
                        {
                            VehicleSupplementDto newVehidtodel = _vehicleSupplementDao.getVehicleSupplementDetails(corrVehicleSupplementDto.getAccountNo(), corrVehicleSupplementDto.getFleetNo(), corrVehicleSupplementDto.getFltExpCcYy(), corrVehicleSupplementDto.getFltExpMm(), (short)0, oldVehidtodel1.getVehId());

                            if (newVehidtodel != null)
                            {
                                newRegVeh = _vehicleDao.fetchVehicleDetails(newVehidtodel.getVehId(), newVehidtodel.getSeqNo());
                            }
                        }
                        else
                        {
                            newRegVeh = _vehicleDao.fetchVehicleDetails(oldVehidtodel1.getVehId(), foundFleetVehicleDto.getSeqNo());
                        }



                        // A suspended or transferred registration gives IRPVEH146. Otherwise, when
                        // not updating, the first failing check in this chain is reported: no
                        // vehicle (087), a different VIN (088), a different unit (088), a plate
                        // that differs from the tag (089), already deleted outside isRwc mode
                        // (090), or a later supplement containing the vehicle (139). Comparisons
                        // trim spaces and ignore case.
                        if (StringUtil.equalsIgnoreCaseOr(oldVehidtodel1.getRegSttsCd(), RegistrantDto.RegistrationStatus.SUSPENDED, RegistrantDto.RegistrationStatus.TRANSFERRED))
                        {
                            AppError error = new AppError("vinOld", "vehicle.error.unitVinTag", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH146), "IRPVH:00010");
                            appErrors.addAppError(error);

                        }
                        else if (!StringUtil.equalsIgnoreCase(updateFlag, "Y"))
                        {
                            if (newRegVeh == null)
                            {
                                AppError error = new AppError("vinOld", "vehicle.error.unitVinTag", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH087), "IRPVH:00010");
                                appErrors.addAppError(error);
                            }
                            else if (!StringUtil.equalsIgnoreCase(newRegVeh.getVin().Trim(), oldVehicleDto.getVin().Trim()))
                            {
                                AppError error = new AppError("vinOld", "vehicle.error.unitVinTag", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH088), "IRPVH:00010");
                                appErrors.addAppError(error);
                            }
                            else if (!StringUtil.equalsIgnoreCase(oldVehidtodel1.getUnitNo().Trim(), oldVehicleDto.getUnitNo().Trim()))
                            {
                                AppError error = new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH088));
                                appErrors.addAppError(error);
                            }
                            else if (!StringUtil.equalsIgnoreCase(oldVehidtodel1.getPlateNbr().Trim(), oldVehicleDto.getTag().Trim()))
                            {
                                AppError error = new AppError("tag", "vehicle.error.unitVinTag", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH089), "IRPVH:00010");
                                appErrors.addAppError(error);
                            }
                            else if (!isRwc && isDeleted(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), oldVehicleDto.getUnitNo().Trim(), oldVehicleDto.getVin().Trim(), oldVehicleDto.getTag().Trim()))
                            {
                                AppError error = new AppError("unitNoOld", "vehicle.error.alreadyDeleted", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH090), "IRPVH:00003");
                                appErrors.addAppError(error);
                            }
                            else if (oldVehidtodel1.getVehId() != 0)
                            {
                                AppErrors ctErrors = new AppErrors();
                                appErrors.addAppErrors(ctErrors);

                                // The search starts after the correction's supplement number. The
                                // message reports the first later supplement found, with the
                                // registered VIN and the old unit number.
                                List<VehicleSupplementDto> vehicleSuppExists = _vehicleSupplementDao.vehicleExistsInFutureSupplement(corrVehicleSupplementDto.getAccountNo(), corrVehicleSupplementDto.getFleetNo(), corrVehicleSupplementDto.getFltExpCcYy(), corrVehicleSupplementDto.getFltExpMm(), corrVehicleSupplementDto.getSupNo(), oldVehidtodel1.getVehId());

                                if (vehicleSuppExists.Count != 0)
                                {
                                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH139), newRegVeh.getVin(), oldVehidtodel1.getUnitNo(), vehicleSuppExists[0].getSupNo().ToString())));
                                }
                            }
                        }
                        // Body styles are compared by vehicle type category, not by raw code, so
                        // two codes of the same category pass. The C# != operator on strings
                        // compares their values.
                        string oldBodyStyle = newRegVeh == null ? null : Constants.getVehicleType(newRegVeh.getBodyStyleInd());
                        String newBodyStyle = Constants.getVehicleType(vehicleDto.getBodyStyleInd());


                        if (newRegVeh != null && oldBodyStyle != newBodyStyle)
                        {
                            string newBodyStyleDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("BDYSTYL", vehicleDto.getBodyStyleInd().Trim(), irpSessionContext.UserLanguagePref);
                            string oldBodyStyleDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("BDYSTYL", newRegVeh.getBodyStyleInd().Trim(), irpSessionContext.UserLanguagePref);
                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH147), oldBodyStyleDesc, newBodyStyleDesc)));
                        }
                        // For the demo build, or base jurisdictions ID, DC, CT, AB or BC, a change
                        // that needs a new plate is caught here. It applies when neither plate
                        // flag is set and the body style changes to or from TR. On a fleet that is
                        // not a foreign power fleet, NewPlateF is set to "Y" on the caller's DTO
                        // and IRPVEH442 is added. TR to TR, or a plain category change, leaves the
                        // flag alone.
                        if (newRegVeh != null && (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID", "DC", "CT", "AB", "BC"))
                                && corrVehicleSupplementDto.NewPlateF == "N"
                                && corrVehicleSupplementDto.ExistingPlateF == "N")
                        {
                            String newRegVehBodyStyleInd = newRegVeh.getBodyStyleInd();
                            String oldRegVehBodyStyleInd = vehicleDto.getBodyStyleInd();
                            // This is true when either body style equals TR. Together with the
                            // inequality on the next line, it means exactly one of the two is TR.
                            if (StringUtil.equalsIgnoreCaseOr("TR", newRegVehBodyStyleInd, oldRegVehBodyStyleInd)
                                    && !StringUtil.equalsIgnoreCase(newRegVehBodyStyleInd, oldRegVehBodyStyleInd))
                            {
                                if (!StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, Constants.CMVFleetTypes.Foreign_Power_Fleet))
                                {
                                    corrVehicleSupplementDto.NewPlateF = "Y";
                                    string newBodyStyleDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("BDYSTYL", vehicleDto.getBodyStyleInd().Trim(), irpSessionContext.UserLanguagePref);
                                    string oldBodyStyleDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("BDYSTYL", newRegVeh.getBodyStyleInd().Trim(), irpSessionContext.UserLanguagePref);
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH442, new string[] { oldBodyStyleDesc, newBodyStyleDesc }));
                                }
                            }
                        }
                    }
                    else
                    {
                        // A unit and VIN were given but no matching registration was found, which
                        // gives IRPVEH091.
                        AppError error = new AppError("unitNoOld", "vehicle.error.notFound", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH091), "IRPVH:00010");
                        appErrors.addAppError(error);
                    }
                }
                // Runs whatever the checks above found. A deletion date earlier than the effective
                // date of the supplement that added the old VIN gives IRPVEH145 with that date.
                VehicleSupplementDto vehSuppWhereVehIsAdd = _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(corrVehicleSupplementDto.getAccountNo(), corrVehicleSupplementDto.getFleetNo(), corrVehicleSupplementDto.getFltExpCcYy(), corrVehicleSupplementDto.getFltExpMm(), corrVehicleSupplementDto.getSupNo(), oldVehicleDto.getVin());
                if (vehSuppWhereVehIsAdd != null)
                {
                    if (oldVehicleDto.getDelDt() < vehSuppWhereVehIsAdd.getVehSupEffDt())
                    {
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH145), StringUtil.DateToString(vehSuppWhereVehIsAdd.getVehSupEffDt()))));
                    }
                }
            }
            catch (System.Exception wsE)
            {
                // Both the log line and the new exception carry the innermost exception's full
                // text. The caught exception stays as InnerException.
                logger.fatal("Exception in VehicleServiceImpl.validate():" + wsE.GetBaseException()?.ToString());
                throw new System.Exception("Exception in VehicleServiceImpl.validate():" + wsE.GetBaseException()?.ToString(), wsE);
            }
            finally
            {
            }
            logger.debug("Exiting VehicleServiceImpl.validate()");
            return appErrors;
        }

        /// <summary>
        /// Same two stages as UnitNoExists, but the active-vehicle stage compares RegId only. With
        /// regId 10, an active row with RegId 11 is a conflict here even if it is the same vehicle,
        /// where UnitNoExists would accept it.
        /// </summary>
        private bool unitNoExistsFunction(string unitNo, int regId, short suppNo, int accountNo, short fleetNo, short fltExpMm, short fltExpCcYy)
        {
            logger.debug("Entered in VehicleServiceImpl.unitNoExistsFunction()");
            bool unitExist = false;
            try
            {
                RegistrantDto[] registrantDtos = _registrantDao.unitNoExists(accountNo, fleetNo, fltExpMm, fltExpCcYy, suppNo, unitNo);
                if (registrantDtos != null && registrantDtos.Length > 0)
                {
                    RegistrantDto registrantDto = registrantDtos[0];
                    if (!(registrantDto.getRegId() == regId))
                    {
                        unitExist = true;
                    }
                }
                else
                {
                    /**
                     * Check the Unit No uniquness on Active Vehicles
                     */
                    FleetVehicleDto foundFleetVehicleDto = _fleetVehicleDao.checkUnitOnActiveVehicle(accountNo, fleetNo, fltExpCcYy, fltExpMm, unitNo);
                    if (foundFleetVehicleDto != null)
                    {
                        if (!(foundFleetVehicleDto.getRegId() == regId))
                        {
                            unitExist = true;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in VehicleServiceImpl.unitNoExistsFunction()--" + e.ToString());
                throw new System.Exception("VehicleServiceImpl.unitNoExistsFunction() :" + e.GetBaseException()?.ToString(), e);
            }
            finally
            {
            }
            logger.debug("Exiting in VehicleServiceImpl.unitNoExistsFunction()");
            return unitExist;
        }

        /// <summary>
        /// Public so that callers and the old-vehicle validate overload can ask whether a unit, VIN
        /// and tag combination is already deleted in the supplement. The DAO's answer is returned
        /// unchanged.
        /// </summary>
        public bool isDeleted(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, string unitNo, string vin, string tag)
        {
            logger.debug("Entering VehicleServiceImpl.isDeleted()");
            bool result = false;
            try
            {
                result = _registrantDao.isDeleted(accountNo, fleetNo, fleetExpYear, fleetExpMm, suppNo, unitNo, vin, tag);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleServiceImpl.isDeleted() while fetching data : ", e);
                throw new System.Exception("Exception at VehicleServiceImpl.isDeleted() while fetching TempFormData : " + e.GetBaseException()?.ToString(), e);
            }
            logger.debug("exiting VehicleServiceImpl.isDeleted()");
            return result;
        }


        /// <summary>
        /// Returns the correction vehicle supplement row with the highest supplement number for one
        /// vehicle in the fleet period. The result comes straight from the DAO.
        /// </summary>
        public CorrectionVehicleSupplementDto fetchVehSupWithMaxSupNo(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, int vehid, int corUid)
        {
            logger.debug("Entering VehicleErrorCorrectionQueryService.fetchVehSupWithMaxSupNo()");
            CorrectionVehicleSupplementDto result = null;
            try
            {
                result = _correctionVehicleSupplementDao.fetchVehSupWithMaxSupNo(accountNo, fleetNo, fltExpCcYy, fltExpMm, vehid, corUid);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorCorrectionQueryService.fetchVehSupWithMaxSupNo() while fetching data : ", e);
                throw new System.Exception("Exception at VehicleErrorCorrectionQueryService.fetchVehSupWithMaxSupNo() while fetching CorrectionVehicleSupplementDto : " + e.GetBaseException()?.ToString(), e);
            }
            logger.debug("exiting VehicleErrorCorrectionQueryService.fetchVehSupWithMaxSupNo()");
            return result;
        }

        /// <summary>
        /// corUid is a short here but an int elsewhere in this class, so correction ids above 32767
        /// cannot be passed. The zero initial value is overwritten by the DAO's result whenever the
        /// call succeeds.
        /// </summary>
        public decimal getVehiclesFeesAllOneforCorrection(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short corUid, string contryCode, string flag)
        {
            logger.debug("Entering VehicleErrorCorrectionQueryService.getVehiclesFeesAllOneforCorrection()");
            decimal allFeeOneforCorrection = 0;
            try
            {
                allFeeOneforCorrection = _correctionVehicleFeeDao.getVehiclesFeesAllOneforCorrection(accountNbr, fltNbr, fltExpCcYy, fltExpMm, corUid, contryCode, flag);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in VehicleErrorCorrectionQueryService.getVehiclesFeesAllOneforCorrection():" + e);
                throw new System.Exception("Exception in VehicleErrorCorrectionQueryService.getVehiclesFeesAllOneforCorrection():" + e.Message, e);
            }
            logger.debug("Exiting VehicleErrorCorrectionQueryService.getVehiclesFeesAllOneforCorrection()");
            return allFeeOneforCorrection;
        }

        /// <summary>
        /// Returns, for audit, vehicle fee amounts per jurisdiction key between the two dates, as a
        /// dictionary built by the DAO. Nothing is added or removed here.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, List<decimal>> getAuditVehicleFeesForAllJuris(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering VehicleErrorCorrectionQueryService.getAuditVehicleFeesForAllJuris()");
            Dictionary<string, List<decimal>> keyValueList = new Dictionary<string, List<decimal>>();
            try
            {
                keyValueList = _correctionVehicleFeeDao.getVehicleFeesForAllJuris(fromDate, toDate);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in VehicleErrorCorrectionQueryService.getAuditVehicleFeesForAllJuris():" + e);
                throw new System.Exception("Exception in VehicleErrorCorrectionQueryService.getAuditVehicleFeesForAllJuris():" + e.Message, e);
            }
            logger.debug("Exiting VehicleErrorCorrectionQueryService.getAuditVehicleFeesForAllJuris()");
            return keyValueList;
        }

        /// <summary>
        /// Counts vehicle supplement rows for one supplement of a fleet period by its account,
        /// fleet, expiry and supplement number.
        /// </summary>
        public int getVehiclesCount(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering VehicleServiceImpl.getVehiclesCount()");
            int count = 0;
            try
            {
                count = _correctionVehicleSupplementDao.fetchVehicleSuppCount(accountNo, fleetNo, fleetExpYear, fleetExpMonth, suppNo);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleServiceImpl.getVehiclesCount() while fetching UnitNo : ", e);
                throw new System.Exception("Exception at VehicleServiceImpl.getVehiclesCount() while fetching UnitNo : " + e.Message, e);
            }
            logger.debug("exiting VehicleServiceImpl.getVehiclesCount");
            return count;
        }

        /// <summary>
        /// Counts a correction's vehicle supplement rows, leaving out the service types in
        /// notInSrvcTypeInd and filtering by the plate and sticker flags. All four values are
        /// passed to the DAO unchanged.
        /// </summary>
        public int getVehiclesCount(int corUid, List<String> notInSrvcTypeInd, string plateFlag, string stickerFlag)
        {
            logger.debug("Entering VehicleServiceImpl.getVehiclesCount()");
            int count = 0;
            try
            {
                count = _correctionVehicleSupplementDao.fetchVehicleSuppCount(corUid, notInSrvcTypeInd, plateFlag, stickerFlag);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleServiceImpl.getVehiclesCount() while fetching UnitNo : ", e);
                throw new System.Exception("Exception at VehicleServiceImpl.getVehiclesCount() while fetching UnitNo : " + e.Message, e);
            }
            logger.debug("exiting VehicleServiceImpl.getVehiclesCount");
            return count;
        }

        /// <summary>
        /// Returns the correction vehicle rows for the audit invoice. Unlike fetchCorrVehDetails,
        /// it takes no supplement number, so the filtering rests on account, fleet, expiry and
        /// correction id.
        /// </summary>
        public CorrectionVehicleSupplementDto[] fetchCorrVehDetailsforAuditInvoice(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entered in -- VehicleErrorcorrectionServiceImpl.fetchCorrVehDetailsforAuditInvoice()");
            CorrectionVehicleSupplementDto[] vehDtoArray = null;
            try
            {
                vehDtoArray = _correctionVehicleSupplementDao.fetchCorrVehDetailsforAuditInvoice(accountNo, fleetNo, fltExpCcYy, fltExpMm, corUid);

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception at VehicleErrorcorrectionServiceImpl.fetchCorrVehDetailsforAuditInvoice() while fetching Supplements : " + e);
                throw new System.Exception("Exception at VehicleErrorcorrectionServiceImpl.fetchCorrVehDetailsforAuditInvoice() while fetching Supplements : " + e.Message, e);
            }
            logger.debug("exiting VehicleErrorcorrectionServiceImpl.fetchCorrVehDetailsforAuditInvoice()");
            return vehDtoArray;
        }
    }
}
