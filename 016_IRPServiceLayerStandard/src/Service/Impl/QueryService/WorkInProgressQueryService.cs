/*
 * Works out which processing page a registration supplement or error correction should open next,
 * checks whether a supplement may be opened, and loads the session context before processing
 * starts. Most public methods are thin wrappers: they log, call one DAO and wrap any failure in a
 * new Exception that keeps the original as its inner exception. getNextModule looks at which child
 * rows (vehicle, weight group, mileage) already exist for a supplement to choose the last
 * completed module, then getNextModuleStr maps supplement type, supplement state and that module
 * to the next module name. validateWIP gathers AppErrors from state, payment, batch, CVOR, role
 * and lock checks, and as a side effect writes the supplement key into the SessionContext it is
 * given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.UICService;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using Ut = Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Apart from the static logger, every field is an injected dependency assigned once in the
    /// constructor and never reassigned. The service therefore keeps no per-call state of its own.
    /// Everything a call needs comes from its arguments, the SessionContext passed in, or the DAOs
    /// and services it calls.
    /// </summary>
    public class WorkInProgressQueryService : IWorkInProgressQueryService
    {



        /// <summary>
        /// Static, so all instances share one logger. Each method writes entry and exit messages at
        /// debug level and failures at fatal level, naming the method in the text.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(WorkInProgressQueryService));

        #region Fields

        /// <summary>
        /// Every dependency below is readonly and is set only by the constructor. A null handed to
        /// the constructor shows up only when a method first uses that field, because the
        /// constructor does no null checks.
        /// </summary>
        private readonly StatusCheck _statusCheck;
        private readonly SupplementDao _supplementDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly WeightGroupDao _weightGroupDao;
        private readonly MileageDao _mileageDao;
        private readonly AccountDao _accountDao;
        private readonly ServiceTransDao _serviceTransDao;
        private readonly FleetDao _fleetDao;
        private readonly TransLogDao _transLogDao;
        private readonly CorrectionMileageDao _correctionMileageDao;
        private readonly CorrectionVehicleSupplementDao _correctionVehicleSupplementDao;
        private readonly CorrectionDao _correctionDao;
        private readonly CorrectionFleetDao _correctionFleetDao;
        private readonly CorrectionWeightGroupDao _correctionWeightGroupDao;
        private readonly McsIrAuditFeeAdjustmentDao _mcsIrAuditFeeAdjustmentDao;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IWebProcessingQueryService _iWebProcessingQueryService;
        private readonly IBatchQueryService _iBatchQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly IIRPUICPaymentQueryService _iIRPUICPaymentQueryService;
        private readonly MvCartInvPayDao _mvCartInvPayDao;
        private readonly MvInvPayDao _mvInvPayDao;
        private readonly ICartQueryService _iCartQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IMvUserRoleQueryService _iMvUserRoleQueryService;
        private readonly IMvRoleQueryService _iMvRoleQueryService;
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly IUICConnector _IUICConnector;
        private readonly IMcsCommonPayQueryService _IMcsCommonPayQueryService;
        private readonly IMcsCommonPayCommandService _IMcsCommonPayCommandService;
        #endregion

        #region Constructor

        /// <summary>
        /// Copies each argument into its matching field. The parameter order differs from the field
        /// order, and a few names change on the way: iRPUICPaymentQueryService goes to
        /// _iIRPUICPaymentQueryService, uICConnector goes to _IUICConnector, and the two
        /// McsCommonPay services go to the capitalised _IMcsCommonPay fields. Only the caller or
        /// container that builds the service depends on the parameter order.
        /// </summary>
        public WorkInProgressQueryService(AccountDao accountDao,
                                          MileageDao mileageDao,
                                          FleetDao fleetDao,
                                          SupplementDao supplementDao,
                                          VehicleSupplementDao vehicleSupplementDao,
                                          WeightGroupDao weightGroupDao,
                                          CorrectionDao correctionDao,
                                          CorrectionFleetDao correctionFleetDao,
                                          CorrectionMileageDao correctionMileageDao,
                                          CorrectionVehicleSupplementDao correctionVehicleSupplementDao,
                                          CorrectionWeightGroupDao correctionWeightGroupDao,
                                          McsIrAuditFeeAdjustmentDao mcsIrAuditFeeAdjustmentDao,
                                          ISupplementQueryService iSupplementQueryService,
                                          IWebProcessingQueryService iWebProcessingQueryService,
                                          IBatchQueryService iBatchQueryService,
                                          IFleetQueryService iFleetQueryService,
                                          ICustomerQueryService iCustomerQueryService,
                                          IIRPUICPaymentQueryService iRPUICPaymentQueryService,
                                          TransLogDao transLogDao,
                                          ServiceTransDao serviceTransDao,
                                          MvCartInvPayDao mvCartInvPayDao,
                                          MvInvPayDao mvInvPayDao,
                                          IMvRoleQueryService iMvRoleQueryService,
                                          IMvUserRoleQueryService iMvUserRoleQueryService,
                                          ICartQueryService iCartQueryService,
                                          ICodeTableQueryService iCodeTableQueryService, 
                                          IFleetSupplementQueryService iFleetSupplementQueryService, 
                                          IUICConnector uICConnector, 
                                          IMcsCommonPayQueryService mcsCommonPayQueryService, 
                                          IMcsCommonPayCommandService mcsCommonPayCommandService,
                                          IUICConnectorQueryService iUICConnectorQueryService,
                                          StatusCheck statusCheck)
        {
            this._iMvRoleQueryService = iMvRoleQueryService;
            this._iMvUserRoleQueryService = iMvUserRoleQueryService;
            this._iCodeTableQueryService = iCodeTableQueryService;
            this._iCartQueryService = iCartQueryService;
            _statusCheck = statusCheck;
            this._mvInvPayDao = mvInvPayDao;
            this._mvCartInvPayDao = mvCartInvPayDao;
            this._iIRPUICPaymentQueryService = iRPUICPaymentQueryService;
            this._iCustomerQueryService = iCustomerQueryService;
            this._iWebProcessingQueryService = iWebProcessingQueryService;
            this._iFleetQueryService = iFleetQueryService;
            this._iBatchQueryService = iBatchQueryService;
            this._iSupplementQueryService = iSupplementQueryService;
            this._supplementDao = supplementDao;
            this._vehicleSupplementDao = vehicleSupplementDao;
            this._weightGroupDao = weightGroupDao;
            this._mileageDao = mileageDao;
            this._accountDao = accountDao;
            this._serviceTransDao = serviceTransDao;
            this._fleetDao = fleetDao;
            this._transLogDao = transLogDao;
            this._correctionMileageDao = correctionMileageDao;
            this._correctionVehicleSupplementDao = correctionVehicleSupplementDao;
            this._correctionDao = correctionDao;
            this._correctionFleetDao = correctionFleetDao;
            this._correctionWeightGroupDao = correctionWeightGroupDao;
            this._mcsIrAuditFeeAdjustmentDao = mcsIrAuditFeeAdjustmentDao;
            this._iFleetSupplementQueryService = iFleetSupplementQueryService;
            this._IUICConnector = uICConnector;
            this._IMcsCommonPayQueryService = mcsCommonPayQueryService;
            this._IMcsCommonPayCommandService = mcsCommonPayCommandService;
            this._iUICConnectorQueryService = iUICConnectorQueryService;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Get the Weight Groups based on Account Number Or Vin Infromation.
        /// </summary>
        public WeightGroupDto[] getWeightGroupFor(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr)
        {
            // Same pattern as the other simple getters: log entry, make one DAO call with the key
            // unchanged, log exit. The DAO's array is returned as it is, so whether no match gives
            // null or an empty array is up to the DAO.
            logger.debug("Entering WorkInProgressQueryService.getWeightGroupFor()");

            WeightGroupDto[] results;
            try
            {
                // The five-part key (account, fleet, fleet expiry year, fleet expiry month,
                // supplement) reaches the DAO untouched. No range or zero check is done here.
                results = _weightGroupDao.getWeightGroupFor(account_Nbr, fleet_Nbr, fleet_Exp_CcYy, fleet_Exp_Mm, supp_Nbr);
            }
            catch (Exception e)
            {
                // The exception object goes to the fatal log before being wrapped. The rethrown
                // Exception keeps it as InnerException, so callers still see the DAO's original
                // failure. The exit debug line is skipped on this path.
                logger.fatal("Exception at WorkInProgressQueryService.getWeightGroupFor() while fetching WeightGroups : ", e);

                throw new Exception("Exception at WorkInProgressQueryService.getWeightGroupFor() while fetching WeightGroups : ", e);
            }

            logger.debug("Exiting WorkInProgressQueryService.getWeightGroupFor()");
            return results;
        }

        /// <summary>
        /// Get the Mileage based on Account Nuber Or Vin Infromation.
        /// </summary>
        public MileageDto[] getMileageDtoFor(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr)
        {
            // Pass-through to the mileage DAO, keyed the same way as getWeightGroupFor.
            // getNextModule calls the DAO directly rather than going through this method.
            logger.debug("Entering WorkInProgressQueryService.getMileageDtoFor()");
            MileageDto[] results = null;
            try
            {
                // If this throws, the null assigned above is never returned; the catch always
                // rethrows.
                results = _mileageDao.getMileageDtoFor(account_Nbr, fleet_Nbr, fleet_Exp_CcYy, fleet_Exp_Mm, supp_Nbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at WorkInProgressQueryService.getMileageDtoFor() while fetching Mileage : ", e);

                throw new Exception("Exception at WorkInProgressQueryService.getMileageDtoFor() while fetching Mileage : ", e);
            }

            logger.debug("Exiting WorkInProgressQueryService.getMileageDtoFor()");
            return results;
        }

        /// <summary>
        /// Gets the Srvc_Trans_ID
        /// </summary>
        public TransLogDto getSrvcTransId(string db2TableName, string controlRecordF, string rowImageTypeInd, string rowImageText)
        {
            // Passes the table name, control flag, row image type and row image text straight to
            // the trans log DAO. The DAO's matching decides which single TransLogDto, if any,
            // comes back.
            logger.debug("Entering WorkInProgressQueryService.getSrvcTransId()");

            TransLogDto results = null;
            try
            {
                results = _transLogDao.getSrvcTransId(db2TableName, controlRecordF, rowImageTypeInd, rowImageText);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at WorkInProgressQueryService.getSrvcTransId() while fetching TransLog : ", e);

                throw new Exception("Exception at WorkInProgressQueryService.getSrvcTransId() while fetching TransLog : ", e);
            }

            logger.debug("Exiting WorkInProgressQueryService.getSrvcTransId()");
            return results;
        }

        /// <summary>
        /// Gets the Session_Nbr based on Srvc_Trans_ID
        /// </summary>
        public ServiceTransDto getSessionId(long srvcTransId)
        {
            // Looks up the service transaction row for a service transaction id taken as long.
            // getTransactionIdFor below does the reverse lookup, from a session number.
            logger.debug("Enterng WorkInProgressQueryService.getSessionId()");
            ServiceTransDto results = null;
            try
            {
                results = _serviceTransDao.getSessionId(srvcTransId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at WorkInProgressQueryService.getSessionId() while fetching ServiceTrans : ", e);

                throw new Exception("Exception at WorkInProgressQueryService.getSessionId() while fetching ServiceTrans : ", e);
            }

            logger.debug("Exiting WorkInProgressQueryService.getSessionId()");
            return results;
        }

        /// <summary>
        /// Gets the list of TransLogDto based on Session number
        /// </summary>
        public TransLogDto[] fetchTransLog(int sessionNbr)
        {
            // Returns all trans log rows the DAO finds for one session number. The order of the
            // array is whatever the DAO returns.
            logger.debug("Entering WorkInProgressQueryService.fetchTransLog()");
            TransLogDto[] results = null;
            try
            {
                results = _transLogDao.fetchTransLog(sessionNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at WorkInProgressQueryService.fetchTransLog() while fetching TransLog : ", e);

                throw new Exception("Exception at WorkInProgressQueryService.fetchTransLog() while fetching TransLog : ", e);
            }

            logger.debug("Exiting WorkInProgressQueryService.fetchTransLog()");
            return results;
        }

        /// <summary>
        /// Gets the Fleet Count of given Account
        /// </summary>
        public int getFleetCountFor(int account_Nbr)
        {
            // The count comes from FleetDao.fetchFleetNum for the account. Only the account number
            // is used, so all fleets under it are counted in whatever way that DAO method defines.
            logger.debug("Entering At WorkInProgressQueryService.getFleetCountFor()");
            int results = 0;
            try
            {
                results = _fleetDao.fetchFleetNum(account_Nbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at WorkInProgressQueryService.getFleetCountFor() while fetching Fleet Count : ", e);

                throw new Exception("Exception at WorkInProgressQueryService.getFleetCountFor() while fetching Fleet Count : ", e);
            }

            logger.debug("Exiting At WorkInProgressQueryService.getFleetCountFor()");
            return results;
        }

        /// <summary>
        /// Identifies Next Module based on the account_Nbr, fleet_Nbr, fleet_Exp_CcYy.
        /// </summary>
        public String getNextModule(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fltExpMm)
        {
            // Uses three outcomes and no supplement data. If the fleet row for the key exists, the
            // result is ADD_MILEAGE. Otherwise, if the account exists, it is ADD_FLEET. Otherwise
            // it stays the empty string.
            logger.debug("Entered in -- WorkInProgressQueryService..getNextModule(account_Nbr, fleet_Nbr, fleet_Exp_CcYy)");

            // The empty string is the result when neither the fleet nor the account is found, so
            // callers must handle "" as "no module".
            string nextModule = "";

            try
            {
                // The fleet lookup needs all four key parts. For example, a fleet that exists for
                // expiry month 6 but is asked for with month 3 counts as missing, and the code
                // falls through to the account check.
                FleetDto fleet = _fleetDao.fetchFleet(account_Nbr, fleet_Nbr, fleet_Exp_CcYy, fltExpMm);

                if (fleet != null)
                {
                    nextModule = "ADD_MILEAGE";
                }
                else
                {
                    // Reached only when no fleet row matched. An account with no matching fleet
                    // leads to ADD_FLEET.
                    AccountDto account = _accountDao.fetchAccount(account_Nbr);

                    if (account != null)
                    {
                        nextModule = "ADD_FLEET";
                    }
                }
            }
            catch (Exception e)
            {
                // The fatal log records the full exception text, while the rethrown message
                // carries only e.Message with the original exception attached as inner.
                logger.fatal("Exit from -- WorkInProgressQueryService..getNextModule()-- error exception : " + e?.ToString());
                throw new Exception("Exception in " + e.Message, e);
            }

            logger.debug("Exit from -- WorkInProgressQueryService.getNextModule()");
            return nextModule;
        }

        /// <summary>
        /// Identifies Next Module based on the account_Nbr, fleet_Nbr, fleet_Exp_CcYy,supp_Nbr.
        /// </summary>
        public String getNextModule(string suppTypeInd, string suppStateInd, int accountNbr, short fleetNbr, short fleetExpYear,
            short fleetExpMonth, short supplementNbr, bool isInternal, bool isIntrastateFleet)
        {
            // Picks the last completed module for a supplement from the child rows stored for its
            // key, then asks getNextModuleStr for the module that follows. The branch is chosen by
            // supplement type: RWC, RNC, or anything else.
            logger.debug("Entered in -- WorkInProgressQueryService.getNextModule()");

            // debugData is read only in the catch block, to serialise the inputs into the fatal
            // log. isInternal and isIntrastateFleet are not recorded in it.
            Dictionary<string, object> debugData = new Dictionary<string, object>();
            debugData.Add("SupplementTypeInd", suppTypeInd);
            debugData.Add("SupplementStateInd", suppStateInd);
            debugData.Add("AccountNbr", accountNbr);
            debugData.Add("FleetNbr", fleetNbr);
            debugData.Add("FleetExpYear", fleetExpYear);
            debugData.Add("FleetExpMonth", fleetExpMonth);
            debugData.Add("SupplementNbr", supplementNbr);

            // Stays empty when no branch assigns a module. For example, an RNC supplement with no
            // vehicle rows returns "", and so does any pairing getNextModuleStr does not map.
            string nextModule = "";

            string lastCompletedSupplementModule = "";

            try
            {
                // A C# string switch compares exactly and is case-sensitive. A lower-case "rwc"
                // would therefore take the default branch, not the RWC one.
                switch (suppTypeInd)
                {
                    case "RWC":
                        {


                            string oldSuppType = "";
                            // For RWC the previous-year fleet is looked up first, so the previous
                            // supplement's type can be read.
                            FleetDto oldFleetDto = _fleetDao.fetchFleetDtoPreviousYear(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth);
                            SupplementDto oldSuppDto = null;
                            if (oldFleetDto != null)
                            {
                                // The old supplement is looked up under the previous-year fleet's
                                // key, using the same supplementNbr as the current one.
                                oldSuppDto = _supplementDao.getSupplement(oldFleetDto.AccountNbr, oldFleetDto.FleetNbr, oldFleetDto.FltExpYear, oldFleetDto.FltExpMonth, supplementNbr);
                            }
                            // oldSuppType stays "" when either the old fleet or the old supplement
                            // is missing.
                            if (oldSuppDto != null)
                                oldSuppType = oldSuppDto.SuppTypeInd;

                            // Vehicle rows are read for the current-year key. ToList turns the
                            // DAO's array into a list for the Count checks that follow.
                            List<VehicleSupplementDto> vehSuppDtoList = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth, supplementNbr).ToList();

                            // With at least one vehicle row, mileage rows decide the step. Mileage
                            // present means MILEAGE was the last one finished; no mileage means
                            // FLEET was.
                            if (vehSuppDtoList != null && vehSuppDtoList.Count > 0)
                            {
                                List<MileageDto> milDtoList = _mileageDao.getMileageDtoFor(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth, supplementNbr).ToList();
                                if (milDtoList != null && milDtoList.Count > 0)
                                {
                                    lastCompletedSupplementModule = "MILEAGE";
                                    // Example: RWC, suppStateInd "O", with vehicles and mileage.
                                    // getNextModuleStr("RWC", "MILEAGE", ...) returns
                                    // RENEWAL_VEHICLE_ACTIVITY.
                                    nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                }
                                else
                                {
                                    lastCompletedSupplementModule = "FLEET";
                                    nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                }
                            }
                            else
                            {
                                // In this branch the vehicle list is empty, so the test passes on
                                // its second operand, and mileage rows again choose between
                                // MILEAGE and FLEET.
                                if (StringUtil.equalsIgnoreCase(oldSuppType, "REI") || vehSuppDtoList.Count == 0)
                                {
                                    List<MileageDto> milDtoList = _mileageDao.getMileageDtoFor(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth, supplementNbr).ToList();
                                    if (milDtoList != null && milDtoList.Count > 0)
                                    {
                                        lastCompletedSupplementModule = "MILEAGE";
                                        nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                    }
                                    else
                                    {
                                        lastCompletedSupplementModule = "FLEET";
                                        nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                    }
                                }
                                else
                                {
                                    lastCompletedSupplementModule = "ACCOUNT";
                                    nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                }
                            }
                        }
                        break;
                    case "RNC":
                        {
                            _supplementDao.getSupplement(accountNbr, fleetNbr, (short)(fleetExpYear - 1), fleetExpMonth, supplementNbr);

                            // RNC reads vehicles through getVehicleSupplementFor, where RWC and
                            // the default branch use fetchVehicleSuppDetails. Only when vehicle
                            // rows exist is a module chosen; otherwise nextModule stays "".
                            List<VehicleSupplementDto> vehSuppDtoList = _vehicleSupplementDao.getVehicleSupplementFor(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth, supplementNbr).ToList();

                            if (vehSuppDtoList != null && vehSuppDtoList.Count > 0)
                            {
                                List<MileageDto> milDtoList = _mileageDao.getMileageDtoFor(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth, supplementNbr).ToList();
                                // Example: RNC with vehicles and mileage, suppStateInd "O",
                                // isInternal true. getNextModuleStr maps MILEAGE to BILLING for
                                // RNC. With isInternal false it maps to VEHICLE.
                                if (milDtoList != null && milDtoList.Count > 0)
                                {
                                    lastCompletedSupplementModule = "MILEAGE";
                                    nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                }
                                else
                                {
                                    lastCompletedSupplementModule = "FLEET";
                                    nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                }
                            }
                        }
                        break;
                    default:
                        {
                            // Every other supplement type reads vehicle rows the same way RWC
                            // does. The service type of the first row then decides which
                            // specialised module counts as last completed.
                            List<VehicleSupplementDto> vehSuppDtoList = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth, supplementNbr).ToList();

                            if (vehSuppDtoList != null && vehSuppDtoList.Count > 0)
                            {
                                // Only element 0 is checked. Later rows do not affect the result,
                                // and the tests run in the order CFF, CFN, RTG, RCC, SFN, RST,
                                // CWT.
                                if (StringUtil.equalsIgnoreCase(vehSuppDtoList[0].SrvcTypeInd, "CFF"))
                                {
                                    lastCompletedSupplementModule = "CHANGE_COMMDTY_AND_CARRIER_TYPE";
                                    nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                }
                                else if (StringUtil.equalsIgnoreCase(vehSuppDtoList[0].SrvcTypeInd, "CFN"))
                                {
                                    lastCompletedSupplementModule = "NAME_CHANGE";
                                    nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(vehSuppDtoList[0].SrvcTypeInd, new string[] { "RTG" }))
                                {
                                    lastCompletedSupplementModule = "DUPLICATE_PLATE";
                                    // Example: first row RTG and suppTypeInd RTG, state "O".
                                    // getNextModuleStr gives BILLING for internal users and
                                    // DUPLICATE_PLATE for external ones.
                                    nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(vehSuppDtoList[0].SrvcTypeInd, new string[] { "RCC" }))
                                {
                                    lastCompletedSupplementModule = "DUPLICATE_CAB_CARD";
                                    nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(vehSuppDtoList[0].SrvcTypeInd, new string[] { "SFN" }))
                                {
                                    lastCompletedSupplementModule = "BUSINESS_NAME_CHANGE";
                                    nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(vehSuppDtoList[0].SrvcTypeInd, new string[] { "RST" }))
                                {
                                    lastCompletedSupplementModule = "DUPLICATE_STICKER";
                                    nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(vehSuppDtoList[0].SrvcTypeInd, new string[] { "CWT" }))
                                {
                                    lastCompletedSupplementModule = "AMEND_WEIGHT_GROUP";
                                    nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                }
                                else
                                {
                                    // A first vehicle row whose service type matches none of the
                                    // codes above is treated as a finished VEHICLE step.
                                    lastCompletedSupplementModule = "VEHICLE";
                                    nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                }
                            }
                            else
                            {
                                // With no vehicle rows, weight group rows come next. If any exist,
                                // the weight group step counts as completed, whatever mileage
                                // exists.
                                List<WeightGroupDto> weightGroupDtoList = _weightGroupDao.getWeightGroupFor(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth, supplementNbr).ToList();
                                if (weightGroupDtoList != null && weightGroupDtoList.Count > 0)
                                {
                                    lastCompletedSupplementModule = "WEIGHT_GROUP_DETAILS";
                                    nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                }
                                else
                                {
                                    // Both mileage and the current fleet are read here. The
                                    // fleet's CMV type decides whether existing mileage counts as
                                    // a completed step.
                                    List<MileageDto> milDtoList = _mileageDao.getMileageDtoFor(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth, supplementNbr).ToList();
                                    FleetDto flDtoC = _fleetDao.fetchFleet(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth);
                                    // Mileage counts when it exists and either the fleet is not
                                    // intrastate or the supplement type is REI. Example: AFL on an
                                    // intrastate fleet with mileage rows gives FLEET, while REI on
                                    // the same fleet gives MILEAGE.
                                    if (milDtoList != null && milDtoList.Count > 0 && (!StringUtil.equalsIgnoreCase(flDtoC.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) || StringUtil.equalsIgnoreCase(suppTypeInd, "REI")))
                                    {
                                        lastCompletedSupplementModule = "MILEAGE";
                                        nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                    }
                                    else
                                    {
                                        lastCompletedSupplementModule = "FLEET";
                                        nextModule = getNextModuleStr(suppTypeInd, lastCompletedSupplementModule, suppStateInd, isInternal, isIntrastateFleet);
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Logs the serialised inputs together with the full exception. The new Exception's
                // message adds e.Message after a fixed prefix.
                logger.fatal("Exit from -- WorkInProgressQueryService.getNextModule()-:Data[" + SerializationUtil.GiveStringOfParas(debugData) + "]-- error exception : " + e?.ToString());

                throw new Exception($"Exception in WorkInProgressQueryService.getNextModule :{e.Message}", e);
            }

            logger.debug("Exit from -- WorkInProgressQueryService.getNextModule()");
            return nextModule;
        }

        /// <summary>
        /// Maps supplement type, supplement state and last completed module to the next module
        /// name, using nested string switches. It touches no data source and reads only the
        /// Constants flags SkipMilageAndWeightPageForIntrastate and IsDisplayFleetVehPage. A state
        /// of "I" gives PAYMENT for every type except SHP. Any type or module pairing not listed
        /// gives "".
        /// </summary>
        private string getNextModuleStr(string supplementType, string lastCompletedModule, string suppStateInd, bool isInternal, bool isIntrastateFleet, bool isWebProcessApr = false)
        {
            logger.debug("Entered in -- WorkInProgressQueryService.getNextModuleStr():");

            // inParas exists only for the fatal log in the catch block. The boolean flags are not
            // included.
            Dictionary<string, object> inParas = new Dictionary<string, object>();
            inParas.Add("SupplementType", supplementType);
            inParas.Add("LastCompletedModule", lastCompletedModule);
            inParas.Add("SupplementStateInd", suppStateInd);

            // Returned as "" when supplementType is not a listed case, or when lastCompletedModule
            // has no case under its type. An example is AAC with a last module of NAME_CHANGE.
            string suppModule = "";

            try
            {
                switch (supplementType)
                {
                    // AAC, RWC, RNC and REI share one table. The inner switches split on
                    // supplementType again wherever their next steps differ.
                    case "AAC":
                    case "RWC":
                    case "RNC":
                    case "REI":
                        {
                            switch (suppStateInd)
                            {
                                // Supplement state "I" sends these types straight to PAYMENT,
                                // whatever module was finished last.
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        case "FLEET":
                                            // Intrastate fleets skip mileage and go to VEHICLE
                                            // only while the config flag is on, and never for REI.
                                            // Example: RWC on an intrastate fleet with the flag on
                                            // gives VEHICLE; REI in the same case gives MILEAGE.
                                            if (isIntrastateFleet && Constants.SkipMilageAndWeightPageForIntrastate && !StringUtil.equalsIgnoreCase(supplementType, "REI"))
                                            {
                                                suppModule = "VEHICLE";
                                            }
                                            else
                                            {
                                                suppModule = "MILEAGE";
                                            }
                                            break;
                                        case "MILEAGE":
                                            // After mileage, RWC goes to RENEWAL_VEHICLE_ACTIVITY,
                                            // REI and RNC go to BILLING for internal users or
                                            // VEHICLE otherwise, and AAC (the default here) goes
                                            // to WEIGHT_GROUP_DETAILS.
                                            switch (supplementType)
                                            {
                                                case "RWC":
                                                    suppModule = "RENEWAL_VEHICLE_ACTIVITY";
                                                    break;
                                                case "REI":
                                                case "RNC":
                                                    if (isInternal)
                                                        suppModule = "BILLING";
                                                    else
                                                        suppModule = "VEHICLE";
                                                    break;
                                                default:
                                                    suppModule = "WEIGHT_GROUP_DETAILS";
                                                    break;
                                            }
                                            break;
                                        case "WEIGHT_GROUP_DETAILS":
                                            // After weight groups, RWC goes to
                                            // RENEWAL_VEHICLE_ACTIVITY, RNC splits on isInternal,
                                            // and AAC and REI both go to VEHICLE.
                                            switch (supplementType)
                                            {
                                                case "RWC":
                                                    suppModule = "RENEWAL_VEHICLE_ACTIVITY";
                                                    break;
                                                case "RNC":
                                                    if (isInternal)
                                                        suppModule = "BILLING";
                                                    else
                                                        suppModule = "VEHICLE";
                                                    break;
                                                default:
                                                    suppModule = "VEHICLE";
                                                    break;
                                            }
                                            break;
                                        case "VEHICLE":
                                            switch (supplementType)
                                            {
                                                case "RWC":
                                                    // BILLING is reached here only for an external user
                                                    // with isWebProcessApr true. The calls in
                                                    // getNextModule leave it at its default of false, so
                                                    // from there RWC after VEHICLE gives
                                                    // RENEWAL_VEHICLE_ACTIVITY.
                                                    if (!isInternal && isWebProcessApr)
                                                        suppModule = "BILLING";
                                                    else
                                                        suppModule = "RENEWAL_VEHICLE_ACTIVITY";
                                                    break;
                                                case "AAC":
                                                    // AAC stays on VEHICLE after a vehicle step for
                                                    // internal and external users alike. RNC and REI
                                                    // move internal users on to BILLING.
                                                    suppModule = "VEHICLE";
                                                    break;
                                                default:
                                                    if (!isInternal)
                                                        suppModule = "VEHICLE";
                                                    else
                                                        suppModule = "BILLING";
                                                    break;
                                            }
                                            break;
                                        case "BILLING":
                                            // An internal user who finished billing stays on
                                            // BILLING. An external user is sent back to VEHICLE.
                                            if (isInternal)
                                                suppModule = "BILLING";
                                            else
                                                suppModule = "VEHICLE";
                                            break;
                                        case "BILLING_INVOICE":
                                            // After BILLING_INVOICE, internal users move to
                                            // PAYMENT and external users go back to VEHICLE.
                                            if (isInternal)
                                                suppModule = "PAYMENT";
                                            else
                                                suppModule = "VEHICLE";
                                            break;
                                        case "ACCOUNT":
                                            // ACCOUNT maps to itself, so a supplement whose last
                                            // step was the account page reopens on it.
                                            suppModule = "ACCOUNT";
                                            break;
                                    }

                                    break;
                            }
                        }
                        break;
                    // AFL follows the same pattern with fewer splits. Mileage always leads to
                    // WEIGHT_GROUP_DETAILS, and weight groups always lead to VEHICLE. ACCOUNT has
                    // no case here, so it gives "".
                    case "AFL":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        case "FLEET":
                                            // Unlike the shared table, there is no REI exclusion
                                            // in this check: intrastate plus the flag always skips
                                            // to VEHICLE.
                                            if (isIntrastateFleet && Constants.SkipMilageAndWeightPageForIntrastate)
                                            {
                                                // Check if we need to use Intrastate logic
                                                suppModule = "VEHICLE";
                                            }
                                            else
                                            {
                                                suppModule = "MILEAGE";
                                            }
                                            break;
                                        case "MILEAGE":
                                            suppModule = "WEIGHT_GROUP_DETAILS";
                                            break;
                                        case "WEIGHT_GROUP_DETAILS":
                                            suppModule = "VEHICLE";
                                            break;
                                        case "VEHICLE":
                                            suppModule = "VEHICLE";
                                            break;
                                        case "BILLING":
                                            if (isInternal)
                                                suppModule = "BILLING";
                                            else
                                                suppModule = "VEHICLE";
                                            break;
                                        case "BILLING_INVOICE":
                                            if (isInternal)
                                                suppModule = "PAYMENT";
                                            else
                                                suppModule = "VEHICLE";
                                            break;
                                    }

                                    break;
                            }
                        }
                        break;
                    // For AVE, any state other than "I" gives VEHICLE; both inner branches assign
                    // the same value.
                    case "AVE":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        case "VEHICLE":
                                            suppModule = "VEHICLE";
                                            break;
                                        default:
                                            suppModule = "VEHICLE";
                                            break;
                                    }
                                    break;
                            }

                            break;
                        }
                    // AJU moves internal users from VEHICLE to BILLING. External users, and every
                    // other last module, go to MILEAGE.
                    case "AJU":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        case "VEHICLE":
                                            if (isInternal)
                                                suppModule = "BILLING";
                                            else
                                                suppModule = "MILEAGE";

                                            break;
                                        default:
                                            suppModule = "MILEAGE";
                                            break;
                                    }

                                    break;
                            }
                        }
                        break;
                    // CVF and the CVN case below both give VEHICLE for every state other than "I".
                    case "CVF":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        case "VEHICLE":
                                            suppModule = "VEHICLE";
                                            break;
                                        default:
                                            suppModule = "VEHICLE";
                                            break;
                                    }

                                    break;
                            }
                        }
                        break;
                    case "CVN":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        case "VEHICLE":
                                            suppModule = "VEHICLE";
                                            break;
                                        default:
                                            suppModule = "VEHICLE";
                                            break;
                                    }

                                    break;
                            }
                        }
                        break;
                    // CMB sends internal users from VEHICLE to BILLING. All other cases go to
                    // RENEWAL_VEHICLE_ACTIVITY.
                    case "CMB":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        case "VEHICLE":
                                            if (isInternal)
                                                suppModule = "BILLING";
                                            else
                                                suppModule = "RENEWAL_VEHICLE_ACTIVITY";
                                            break;
                                        default:
                                            suppModule = "RENEWAL_VEHICLE_ACTIVITY";
                                            break;
                                    }
                                    break;
                            }
                        }
                        break;
                    // CWT after AMEND_WEIGHT_GROUP: when IsDisplayFleetVehPage is on,
                    // FLEET_VEHICLE follows for any user. When it is off, internal users go to
                    // BILLING and external users stay on AMEND_WEIGHT_GROUP.
                    case "CWT":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        case "AMEND_WEIGHT_GROUP":
                                            if (Constants.IsDisplayFleetVehPage)
                                                suppModule = "FLEET_VEHICLE";
                                            else
                                            {
                                                if (isInternal)
                                                    suppModule = "BILLING";
                                                else
                                                    suppModule = "AMEND_WEIGHT_GROUP";
                                            }
                                            break;
                                        case "VEHICLE":
                                            if (isInternal)
                                                suppModule = "BILLING";
                                            else
                                                suppModule = "AMEND_WEIGHT_GROUP";
                                            break;
                                        default:
                                            suppModule = "AMEND_WEIGHT_GROUP";
                                            break;
                                    }

                                    break;
                            }
                        }
                        break;
                    // DEV moves internal users from VEHICLE to BILLING. Otherwise DELETE_VEHICLE
                    // is the next page.
                    case "DEV":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        case "VEHICLE":
                                            if (isInternal)
                                                suppModule = "BILLING";
                                            else
                                                suppModule = "DELETE_VEHICLE";
                                            break;
                                        default:
                                            suppModule = "DELETE_VEHICLE";
                                            break;
                                    }

                                    break;
                            }
                        }
                        break;
                    // AXV always lands on VEHICLE outside state "I".
                    case "AXV":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        case "VEHICLE":
                                            suppModule = "VEHICLE";
                                            break;
                                        default:
                                            suppModule = "VEHICLE";
                                            break;
                                    }

                                    break;
                            }
                        }
                        break;
                    // XFF moves internal users from VEHICLE to BILLING. Otherwise the next page is
                    // FROM_FLEET_VEHICLE_SELECTION.
                    case "XFF":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        case "VEHICLE":
                                            if (isInternal)
                                                suppModule = "BILLING";
                                            else
                                                suppModule = "FROM_FLEET_VEHICLE_SELECTION";
                                            break;
                                        default:
                                            suppModule = "FROM_FLEET_VEHICLE_SELECTION";
                                            break;
                                    }

                                    break;
                            }
                        }
                        break;
                    case "CFF":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        case "CHANGE_COMMDTY_AND_CARRIER_TYPE":
                                            // After CHANGE_COMMDTY_AND_CARRIER_TYPE, an internal
                                            // user gets FLEET_VEHICLE only if the flag is on, and
                                            // BILLING otherwise. An external user gets
                                            // FLEET_VEHICLE whatever the flag.
                                            if (isInternal && Constants.IsDisplayFleetVehPage)
                                                suppModule = "FLEET_VEHICLE";
                                            else
                                            {
                                                if (isInternal)
                                                    suppModule = "BILLING";
                                                else
                                                    suppModule = "FLEET_VEHICLE";
                                            }
                                            break;
                                        case "VEHICLE":
                                            // For CFF after VEHICLE, an internal user goes to
                                            // BILLING and an external user goes to FLEET, which is
                                            // also the fallback for any other last module.
                                            if (isInternal)
                                                suppModule = "BILLING";
                                            else
                                                suppModule = "FLEET";
                                            break;
                                        default:
                                            suppModule = "FLEET";
                                            break;
                                    }

                                    break;
                            }
                        }
                        break;
                    case "CFN":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        case "NAME_CHANGE":
                                            // CFN mirrors CFF: after NAME_CHANGE, internal users
                                            // get FLEET_VEHICLE with the flag on or BILLING with
                                            // it off, and external users get FLEET_VEHICLE.
                                            // NAME_CHANGE is the fallback.
                                            if (isInternal && Constants.IsDisplayFleetVehPage)
                                                suppModule = "FLEET_VEHICLE";
                                            else
                                            {
                                                if (isInternal)
                                                    suppModule = "BILLING";
                                                else
                                                    suppModule = "FLEET_VEHICLE";
                                            }
                                            break;
                                        case "VEHICLE":
                                            if (isInternal)
                                                suppModule = "BILLING";
                                            else
                                                suppModule = "NAME_CHANGE";
                                            break;
                                        default:
                                            suppModule = "NAME_CHANGE";
                                            break;
                                    }
                                    break;
                            }
                        }
                        break;
                    case "SFN":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        case "BUSINESS_NAME_CHANGE":
                                            // SFN sends internal users from BUSINESS_NAME_CHANGE
                                            // to BILLING. External users stay on
                                            // BUSINESS_NAME_CHANGE.
                                            if (isInternal)
                                                suppModule = "BILLING";
                                            else
                                                suppModule = "BUSINESS_NAME_CHANGE";

                                            break;
                                        default:
                                            suppModule = "BUSINESS_NAME_CHANGE";
                                            break;
                                    }

                                    break;
                            }
                        }
                        break;
                    case "RTG":
                    case "RCC":
                    case "RST":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        // Any of the three duplicate modules counts as finished
                                        // for any of the three types. Example: type RCC with last
                                        // module DUPLICATE_PLATE sends an external user to
                                        // DUPLICATE_CAB_CARD and an internal user to BILLING.
                                        case "DUPLICATE_PLATE":
                                        case "DUPLICATE_CAB_CARD":
                                        case "DUPLICATE_STICKER":
                                            if (isInternal)
                                                suppModule = "BILLING";
                                            else
                                                suppModule = supplementType == "RTG" ? "DUPLICATE_PLATE" : (supplementType == "RCC" ? "DUPLICATE_CAB_CARD" : (supplementType == "RST" ? "DUPLICATE_STICKER" : "DUPLICATE_PLATE"));
                                            break;
                                        default:
                                            // With no duplicate module finished, each type opens
                                            // its own page: RTG gives DUPLICATE_PLATE, RCC gives
                                            // DUPLICATE_CAB_CARD, RST gives DUPLICATE_STICKER.
                                            switch (supplementType)
                                            {
                                                case "RTG":
                                                    suppModule = "DUPLICATE_PLATE";
                                                    break;
                                                case "RCC":
                                                    suppModule = "DUPLICATE_CAB_CARD";
                                                    break;
                                                case "RST":
                                                    suppModule = "DUPLICATE_STICKER";
                                                    break;
                                            }
                                            break;
                                    }

                                    break;
                            }
                        }
                        break;
                    case "SHP":
                        {
                            // SHP is the one type that ignores both the state and the last module.
                            // It always gives SECOND_PAYMENT, even when the state is "I".
                            suppModule = "SECOND_PAYMENT";
                        }
                        break;
                    case "VCV":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        // VCV moves internal users from VEHICLE to BILLING.
                                        // Otherwise it goes to VIN_COR_VEH_SELECTION.
                                        case "VEHICLE":
                                            if (isInternal)
                                                suppModule = "BILLING";
                                            else
                                                suppModule = "VIN_COR_VEH_SELECTION";
                                            break;
                                        default:
                                            suppModule = "VIN_COR_VEH_SELECTION";
                                            break;
                                    }
                                    break;
                            }
                        }
                        break;
                    case "VRE":
                        {
                            switch (suppStateInd)
                            {
                                case "I":
                                    suppModule = "PAYMENT";
                                    break;
                                default:
                                    switch (lastCompletedModule)
                                    {
                                        // VRE moves internal users from VEHICLE to BILLING.
                                        // Otherwise it goes to VEHICLE_REINSTATEMENT.
                                        case "VEHICLE":
                                            if (isInternal)
                                                suppModule = "BILLING";
                                            else
                                                suppModule = "VEHICLE_REINSTATEMENT";
                                            break;
                                        default:
                                            suppModule = "VEHICLE_REINSTATEMENT";
                                            break;
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Logs the serialised inputs along with the message. The finally block writes the
                // exit line on both success and failure.
                logger.fatal("Excepton in WorkInProgressQueryService.getNextModuleStr():-Data[" + SerializationUtil.GiveStringOfParas(inParas) + "] Exception @ " + e.Message, e);

                throw new Exception("DbException @ WorkInProgressQueryService.getNextModuleStr(): ", e);
            }
            finally
            {
                logger.debug("Exit from WorkInProgressQueryService.getNextModuleStr().");
            }

            return suppModule;
        }

        /// <summary>
        /// Get the Supplements based on Account Number Or Vin Infromation.
        /// </summary>
        public SupplementDto[] getSupplementDto(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMM, short suppNo, string[] suppType, string[] suppStatus)
        {
            // Makes the same searchSupplements call as getSupplementsFor, with the type and status
            // arrays passed through as filters. This version logs only e.Message on failure and
            // writes no exit line.
            logger.debug("Entered in WorkInProgressQueryService.getSupplementDto()");
            SupplementDto[] results = null;
            try
            {
                results = _supplementDao.searchSupplements(accountNo, fleetNo, fleetExpCcYy, fleetExpMM, suppNo, suppType, suppStatus);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  WorkInProgressQueryService.getSupplementDto() ->" + e.Message);
                throw new Exception("Exception in WorkInProgressQueryService.getSupplementDto() ->" + e.Message, e);
            }
            return results;
        }

        /// <summary>
        /// Paged search for the work-in-progress list. The start index, sort column, sort direction
        /// and page size are passed to the DAO unchanged. totalCount goes by ref, so the DAO can
        /// write a count back to the caller.
        /// </summary>
        public DataSet searchSupplementForWIP(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth, short supplementNbr,
                                           string[] supplementType, string[] supplementStatus, int currentIndex, string sortingText,
                                           SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entered in WorkInProgressQueryService.searchSupplementForWIP()");
            DataSet results = null;

            try
            {
                // The DataSet comes straight from the DAO; its tables and columns are defined
                // there.
                results = _supplementDao.searchSupplementForWIP(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth, supplementNbr, supplementType, supplementStatus, currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  WorkInProgressQueryService.searchSupplementForWIP() " + e.Message);
                throw new Exception("Exception in WorkInProgressQueryService.searchSupplementForWIP() " + e.Message, e);
            }

            logger.debug("Exit from WorkInProgressQueryService.searchSupplementForWIP()");

            return results;
        }

        /// <summary>
        /// Web-processing variant of the paged search. It takes no type or status filters, and
        /// passes the extra flag to the DAO along with totalCount by ref.
        /// </summary>
        public DataSet searchSupplementForWIPWEBP(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth, short supplementNbr,
                                            int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, bool flag)
        {
            logger.debug("Entered in WorkInProgressQueryService.searchSupplementForWIPWEBP()");
            DataSet results = null;
            try
            {
                results = _supplementDao.searchSupplementForWIPWEBP(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth, supplementNbr, currentIndex, sortingText, sortDirection, Count, ref totalCount, flag);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  WorkInProgressQueryService.searchSupplementForWIPWEBP() " + e.Message);
                throw new Exception("Exception in WorkInProgressQueryService.searchSupplementForWIPWEBP() " + e.Message, e);
            }

            logger.debug("Exit from WorkInProgressQueryService.searchSupplementForWIPWEBP()");

            return results;
        }

        /// <summary>
        /// Picks the next error-correction module. It looks first at the supplement's state and
        /// then, for state "O", at which correction rows exist for the correction uid. It returns
        /// "" when the supplement is missing, when its state is none of I, A, F or O, or when an
        /// "O" supplement's type is not AUD, EOU or EOD.
        /// </summary>
        public string getNextModuleForErrorCorrection(string suppTypeInd, string suppStateInd, int accountNbr, short fleetNbr, short fleetExpYear,
            short fleetExpMm, short suppNbr, int corUid, short oldSupNbr, bool isAuditPayment, bool isIntrastateFleet)
        {
            logger.debug("Entered in -- WorkInProgressQueryService.getNextModuleForErrorCorrection()");

            string nextModule = "";
            SupplementDto suppDto = null;

            try
            {
                // The supplement is read by its own key. suppTypeInd from the caller, not the
                // stored type, decides the branch below.
                suppDto = _supplementDao.searchSupplementsFor(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, suppNbr);
                if (suppDto != null)
                {
                    // States "I" and "A" are matched with equalsIgnoreCase and go to
                    // ERROR_PAYMENT. "F" and "O" below are matched with StringUtil.equals.
                    if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppStateInd, new string[] { "I", "A" }))
                    {
                        nextModule = "ERROR_PAYMENT";
                    }
                    else if (StringUtil.equals(suppDto.SuppStateInd, "F"))
                    {
                        nextModule = "ERROR_BILLING";
                    }
                    else if (StringUtil.equals(suppDto.SuppStateInd, "O"))
                    {
                        if (StringUtil.equalsIgnoreCase(suppTypeInd, "AUD"))
                        {
                            if (isIntrastateFleet)
                            {
                                // For an intrastate audit, correction vehicle rows are read with
                                // supplement number -1 and the correction uid. With none found the
                                // result is ERROR_VEHICLE_CMV; otherwise it is ERROR_BILLING.
                                List<CorrectionVehicleSupplementDto> dtoList = _correctionVehicleSupplementDao.fetchCorrVehDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, -1, corUid).ToList();
                                if (dtoList == null || dtoList.Count == 0)
                                {
                                    nextModule = "ERROR_VEHICLE_CMV";
                                }
                                else
                                    nextModule = "ERROR_BILLING";
                            }
                            else
                            {
                                // The mileage rows are read with an empty string as the last
                                // filter argument, keyed by the correction uid rather than the
                                // supplement number.
                                List<CorrectionMileageDto> milDtoList = _correctionMileageDao.getMileageDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, corUid, string.Empty).ToList();
                                if (milDtoList == null || milDtoList.Count == 0)
                                {
                                    nextModule = "ERROR_MILEAGE";
                                }
                                else
                                    nextModule = "ERROR_BILLING";

                                // We need to check Audit Fee Adjustment is completed or not
                                List<McsIrAuditFeeAdjustmentDto> mcsIrAuditFeeAdjustmentDtos = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, suppNbr);
                                // The outcome for a non-intrastate audit is decided here. With no
                                // correction mileage it is ERROR_MILEAGE. With mileage but no fee
                                // adjustment rows for this supplement number it is FEE_ADJUSTMENT.
                                // With both present it is ERROR_BILLING.
                                if (milDtoList == null || milDtoList.Count == 0)
                                {
                                    nextModule = "ERROR_MILEAGE";
                                }
                                else if (mcsIrAuditFeeAdjustmentDtos == null || mcsIrAuditFeeAdjustmentDtos.Count == 0)
                                {
                                    nextModule = "FEE_ADJUSTMENT";
                                }
                                else
                                    nextModule = "ERROR_BILLING";
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(suppTypeInd, "EOU"))
                        {
                            // EOU reads correction vehicle rows under the old supplement number.
                            // An empty list means the vehicle step is still open.
                            List<CorrectionVehicleSupplementDto> vehDtoList = _correctionVehicleSupplementDao.fetchCorrVehDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, oldSupNbr, corUid).ToList();
                            if (vehDtoList == null || vehDtoList.Count == 0)
                            {
                                nextModule = "ERROR_VEHICLE";
                            }
                            else
                            {
                                nextModule = "ERROR_BILLING";
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(suppTypeInd, "EOD"))
                        {
                            // EOD picks its check from the correction's OperationType: Mileage,
                            // Weight or Fleet each have their own row check, and any other value
                            // falls to the vehicle check.
                            CorrectionDto corrDto = _correctionDao.get(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, corUid);
                            if (StringUtil.equalsIgnoreCase(corrDto.OperationType, Constants.ErrorCorrectionModule.Mileage))
                            {
                                List<CorrectionMileageDto> milDtoList = _correctionMileageDao.getMileageDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, corUid, string.Empty).ToList();
                                if (milDtoList == null || milDtoList.Count == 0)
                                {
                                    nextModule = "ERROR_MILEAGE";
                                }
                                else
                                    nextModule = "ERROR_BILLING";
                            }
                            else if (StringUtil.equalsIgnoreCase(corrDto.OperationType, Constants.ErrorCorrectionModule.Weight))
                            {
                                // The weight group check uses the current supplement number with
                                // the correction uid. The mileage and fleet checks use the
                                // correction uid alone.
                                List<CorrectionWeightGroupDto> grpDtoList = _correctionWeightGroupDao.fetchWeightGroupDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, suppNbr, corUid).ToList();
                                if (grpDtoList == null || grpDtoList.Count == 0)
                                    nextModule = "ERROR_WEIGHT";
                                else
                                    nextModule = "ERROR_BILLING";
                            }
                            else if (StringUtil.equalsIgnoreCase(corrDto.OperationType, Constants.ErrorCorrectionModule.Fleet))
                            {
                                // Only a fleet correction row that exists counts. A missing row
                                // gives ERROR_FLEET.
                                CorrectionFleetDto flDto = _correctionFleetDao.getCorrFlDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, corUid);
                                if (flDto == null)
                                    nextModule = "ERROR_FLEET";
                                else
                                    nextModule = "ERROR_BILLING";
                            }
                            else
                            {
                                // The vehicle fallback matches EOU: rows under the old supplement
                                // number decide between ERROR_VEHICLE and ERROR_BILLING.
                                List<CorrectionVehicleSupplementDto> vehDtoList = _correctionVehicleSupplementDao.fetchCorrVehDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, oldSupNbr, corUid).ToList();
                                if (vehDtoList == null || vehDtoList.Count == 0)
                                {
                                    nextModule = "ERROR_VEHICLE";
                                }
                                else
                                {
                                    nextModule = "ERROR_BILLING";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the full exception text; the rethrown message carries e.Message and the
                // original as inner.
                logger.fatal("Exit from -- WorkInProgressQueryService.getNextModuleForErrorCorrection():" + e?.ToString());

                throw new Exception("Exception in WorkInProgressQueryService.getNextModuleForErrorCorrection():" + e.Message, e);
            }

            logger.debug("Exit from -- WorkInProgressQueryService.getNextModuleForErrorCorrection()");
            return nextModule;
        }

        /// <summary>
        /// Returns the correction header for the fleet key and correction uid as the correction DAO
        /// finds it. getNextModuleForErrorCorrection makes the same DAO call directly.
        /// </summary>
        public CorrectionDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering WorkInProgressQueryService.get()");

            CorrectionDto results = null;
            try
            {
                results = _correctionDao.get(accountNbr, fltNbr, fltExpCcYy, fltExpMm, corUid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at WorkInProgressQueryService.get() while fetching Supplement:" + e.Message);
                throw new Exception("Exception in WorkInProgressQueryService.get():" + e.Message, e);
            }

            logger.debug("Exiting WorkInProgressQueryService.get()");
            return results;
        }

        /// <summary>
        /// On the Supplement Processing and Error Correction list page when we click 'Open' we need to execute this method.
        /// It checks the processing status, the payment state of the supplement, the CVOR status of the fleet,
        /// the web processing role and whether the supplement is locked by another user.
        /// </summary>
        public AppErrors validateWIP(int accountNbr, int fltNbr, int fltExpCcYy, int fltExpMm, int supNbr, string status, SessionContext context, ref AppErrors extractOverridableerror)
        {
            // Starts empty. Each check below appends messages, and the caller receives the whole
            // collection rather than stopping at the first problem, except when the supplement is
            // missing.
            AppErrors AppErrors = new AppErrors();
            string clientStatus = null;
            string irpStatus = null;
            string customerStatus = null;

            try
            {
                // The key is written into the context before any lookup, and the calls below read
                // it back from there. The int-to-short casts are unchecked by default, so an
                // out-of-range value wraps; for example, fleet 40000 becomes -25536.
                context.AccountNumber = accountNbr;
                context.FleetNumber = (short)fltNbr;
                context.FleetExpCcYy = (short)fltExpCcYy;
                context.FleetExpMm = (short)fltExpMm;
                context.SupplementNbr = (short)supNbr;

                // Setting FRP Fleet flag into context.
                bool isFrpFleet = _iFleetSupplementQueryService.isFRPFleet(accountNbr, (short)fltNbr, (short)fltExpCcYy, context.FleetExpMm);
                // The FRP flag stays in the context after this method returns, whatever errors are
                // found.
                context.IsFRPFleet = isFrpFleet;

                // Query for Supplment
                SupplementDto suppDto = _supplementDao.getSupplement(Ut.StringUtil.ConvertToInt(context.AccountNumber), context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr);

                // For Web Processing
                if (!context.IsInternal)
                {
                    // For external users only, a web-processing record for the supplement is
                    // fetched for update with the types AppType.IRP and "R". A status of PEN adds
                    // ENTPAY24.
                    if (suppDto != null)
                    {
                        McsIrWebProcessDto webProcessDto = _iWebProcessingQueryService.fetchRecordForUpdate(Ut.StringUtil.ConvertToInt(context.AccountNumber), context.FleetNumber, context.FleetExpCcYy, context.SupplementNbr, new string[] { AppType.IRP, "R" });
                        if (webProcessDto != null)
                        {
                            if (StringUtil.equalsIgnoreCase(webProcessDto.StatusInd, "PEN"))
                            {
                                AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY24"));
                            }
                        }
                    }
                }

                // Without a supplement nothing else can be checked, so the method returns at once
                // with IRPSUPP78. The web check above is skipped in this case because it needs a
                // supplement.
                if (suppDto == null)
                {
                    AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPSUPP78));
                    return AppErrors;
                }

                if (StringUtil.equalsIgnoreCase(suppDto.SuppStateInd, "I"))
                {
                    // Replacing the collection drops any ENTPAY24 added above. For state "I", only
                    // the payment checks below feed the result before the later checks.
                    AppErrors = new AppErrors();

                    // When the CMVS application is present, payment state is checked through the
                    // common-pay record. Otherwise the cart tables are checked by
                    // ValidateSupplementAddedInCartOrNot.
                    if (Constants.IsCMVSAppPresent)
                    {
                        // Check if the Invinter of the Suppliment has CMVSamount
                        // 1. Get the Cmvsamount from the MCS_COMMONPAY_DATA
                        //  When we initiate an Audit we populate MCS_COMMONPAY with InvInter, Cmvsamount and Process type(Could be 'U' or 'P')
                        //  
                        //  2. Initiate CheckCurrentTransactionStatus
                        //  3. If Current transcation does not exist with given CMVSAMount then Invoice cannot be lock.
                        McsCommonPayDto mcsCommonPayDto = _IMcsCommonPayQueryService.getMcsCommonPayDto(context.AccountNumber, suppDto.InvoiceNbrInd, false, "");

                        // With no common-pay row for the account and invoice, no payment check is
                        // made and no payment error is added.
                        if (mcsCommonPayDto != null)
                        {
                            // The session reference stored on the common-pay row is the parameter
                            // for the remote CheckCurrentTransactionStatus call.
                            UICInput uicInput = new UICInput
                            {
                                ParameterDto = mcsCommonPayDto.SessionRefNbr,
                                InterfaceName = "CMVSPaymentService",
                                OperationName = "CheckCurrentTransactionStatus",
                                UNAME = context.UserId,
                                Enitity = Constants.Entity.PAYMENT
                            };
                            UICOutput uicOutput = _IUICConnector.execute(uicInput, context);

                            // The cast assumes the connector returns a
                            // CurrentTransactionStatusResponseVo. A null response, or a session id
                            // of 0 or less, adds nothing and leaves the common-pay row as it is.
                            CurrentTransactionStatusResponseVo currentTransactionStatusResponseVo = (CurrentTransactionStatusResponseVo)uicOutput.ResponseDto;
                            if (currentTransactionStatusResponseVo != null && currentTransactionStatusResponseVo.SessionId > 0)
                            {
                                // An open remote transaction adds GENPAY01. Any other status leads
                                // to the common-pay row being marked "D" and saved.
                                if (StringUtil.equalsIgnoreCase(currentTransactionStatusResponseVo.StatusCode, Constants.CartStatus.OPEN))
                                {
                                    AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GENPAY01"));
                                }
                                else
                                {
                                    // Update the status of Payment to 'D'
                                    mcsCommonPayDto.PayStatusInd = "D";
                                    // The audit fields on the row are stamped from the current
                                    // user, workstation and office before the command service
                                    // writes it.
                                    mcsCommonPayDto.LastUpdTs = DateTime.Now;
                                    mcsCommonPayDto.LastUpdUserid = context.UserId;
                                    mcsCommonPayDto.WorkstationId = context.WorkstationId;
                                    mcsCommonPayDto.OfficeId = context.OfficeId;

                                    _IMcsCommonPayCommandService.updateMcsCommonPayDto(mcsCommonPayDto);

                                }
                            }
                        }
                    }
                    else
                    {
                        ValidateSupplementAddedInCartOrNot(AppErrors, suppDto);
                    }
                }
                else
                {
                    // For a supplement not in state "I", the status check depends on type. EOD,
                    // EOU and AUD use the audit and error-correction check; every other type uses
                    // the IRP processing check.
                    if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "EOD", "EOU", "AUD" }))
                    {
                        // The three status strings are filled through ref by StatusCheck. They are
                        // then formatted into GEN1120 in the order client, IRP, customer.
                        if (!_statusCheck.Allow_Audit_Error_Correction_IRP_IFTA(context, ref irpStatus, ref customerStatus, ref clientStatus))
                        {
                            AppErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1120), clientStatus, irpStatus, customerStatus)));
                        }
                    }
                    else
                    {
                        if (!_statusCheck.Allow_IRP_Processing(context, ref irpStatus, ref customerStatus, ref clientStatus))
                        {
                            AppErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1120), clientStatus, irpStatus, customerStatus)));
                        }
                    }
                }

                // Only supplements in state "O" are checked against a batch record.
                if (StringUtil.equalsIgnoreCase(suppDto.SuppStateInd, "O"))
                {
                    BatchDto batchIrpDto = _iBatchQueryService.fetchBatchRecord(Ut.StringUtil.ConvertToInt(context.AccountNumber), context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr);//validate for batch action check
                    if (batchIrpDto != null)
                    {
                        // The batch message is added only when the batch action is billing and the
                        // supplement's BatchFeeF is "Y".
                        if (StringUtil.equalsIgnoreCase(batchIrpDto.BATCH_ACTION_IND, Constants.BATCH_BILLING_ACTION) && StringUtil.equalsIgnoreCase(suppDto.BatchFeeF, "Y"))
                        {
                            // Looks up the status text whose key equals the batch STATUS as a
                            // string. If several entries match, the last one is used.
                            string status1 = Constants.BatchBillCredStatus.Where(x => x.Key == batchIrpDto.STATUS.ToString()).Select(y => y.Value).LastOrDefault().ToString();
                            // The second AppError argument is false here, unlike the lock override
                            // added later with true.
                            AppErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1381), status1), false));
                        }
                    }
                }

                FleetDto flDto = _iFleetQueryService.getFleet(Ut.StringUtil.ConvertToInt(context.AccountNumber), context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm);
                if (flDto != null)
                {
                    // CVOR checks run only for a fleet whose FlCvor is greater than zero, so a
                    // zero or negative value skips both the local and remote lookups.
                    if (flDto.FlCvor > 0)
                    {
                        // Local CVOR status errors are merged with duplicates kept, before
                        // the remote lookup adds its own.
                        AppErrors.addAppErrors(_iFleetQueryService.checkCVORStatus(context), true);

                        UICInput uicInput = null;
                        UICOutput uicOutput = null;

                        // RMSCVOR.FLCKCVOR
                        GetCvorInfoRequest getCvorInfoRequest = new GetCvorInfoRequest();
                        getCvorInfoRequest.rin = flDto.FlCvor;
                        // The request carries the fleet's CVOR number as rin and an empty dl.
                        getCvorInfoRequest.dl = "";

                        uicInput = new UICInput
                        {
                            ParameterDto = getCvorInfoRequest,
                            InterfaceName = "VELLENOService",
                            UNAME = context.UserId,
                            OperationName = "GetCvorInfo"
                        };
                        // This remote call goes through _iUICConnectorQueryService, while the
                        // payment status call above uses _IUICConnector.
                        uicOutput = _iUICConnectorQueryService.execute(uicInput, context);

                        if (uicOutput != null)
                        {
                            if (uicOutput.ResponseDto != null)
                            {
                                // The remote call's own errors are copied in only when
                                // extractErrors finds something in them and the response DTO is
                                // not null.
                                if (uicOutput.AppErrors != null && Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                                {
                                    AppErrors.addAppErrors(uicOutput.AppErrors);
                                }

                                LcsCvorDto lcsCvorDto = (LcsCvorDto)uicOutput.ResponseDto;

                                if (lcsCvorDto != null)
                                {
                                    // The remote CVOR record is judged with MessageType.Override
                                    // as a fleet, not an account, CVOR, so any alert comes back as
                                    // an "OVERRIDE CVOR" entry.
                                    AppErrors.addAppErrors(validateCVORStatus(lcsCvorDto, Constants.MessageType.Override, false));
                                }
                                else
                                {
                                    AppErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCVOR02))));
                                    AppErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPACC36))));
                                }
                            }
                        }
                    }
                }

                if (context.SrvcProviderCan != 0)
                {
                    _iCustomerQueryService.getEntClientDtoByCan(context.SrvcProviderCan);
                }

                // The role check applies only to external users and only when the supplement is
                // not in state "I".
                if (!context.IsInternal)
                {
                    if (!StringUtil.equalsIgnoreCase(suppDto.SuppStateInd, "I"))
                    {
                        McsIrWebProcessDto webProcessDto = _iWebProcessingQueryService.fetchRecordForUpdateNoStatus(Ut.StringUtil.ConvertToInt(context.AccountNumber), context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr);
                        if (webProcessDto != null)
                        {
                            // The web user who owns the processing record is found, and only the
                            // first role in their list is compared.
                            List<MvUserRoleDto> userRoleDtoList = _iMvUserRoleQueryService.getMvUserRoleDtoListByUserId(webProcessDto.WebUserid);
                            if (userRoleDtoList != null && userRoleDtoList.Count > 0)
                            {
                                string role = _iMvRoleQueryService.getMvRoleDto(userRoleDtoList[0].RoleId).RoleName;
                                // If the current session role differs from that user's role,
                                // IRPWEBP36 is added with the other role's name.
                                if (!StringUtil.equalsIgnoreCase(context.Role, role))
                                {
                                    AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP36, new string[] { role }));
                                }
                            }
                        }
                    }
                }

                // Supplement-processing validation errors are merged in with duplicates kept, like
                // the local CVOR errors.
                AppErrors.addAppErrors(_iSupplementQueryService.validateForSupplementProcessing(context, Ut.StringUtil.ConvertToInt(context.AccountNumber), context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr), true);

                // The lock check runs only when extractErrors returns null for everything
                // collected so far.
                if (Constants.AppUtil.extractErrors(AppErrors) == null)
                {
                    string lockHeld = string.Empty;
                    // lockHeld is filled through ref with the holder's details and is formatted
                    // into GEN1243 for internal users.
                    if (_iSupplementQueryService.IsCurrentSupplementActiveByOtherUser(context, suppDto, ref lockHeld))
                    {
                        if (context.IsInternal)
                        {
                            // Internal users get a named "SUPPLEMENT LOCKING OVERRIDE" entry built
                            // with context.IsInternal. External users get the plain GEN1244
                            // message below.
                            AppErrors.addAppError(new AppError("SUPPLEMENT LOCKING OVERRIDE", string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1243), lockHeld), true, true, context.IsInternal));
                        }
                        else
                        {
                            AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1244));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike most methods here, nothing is logged before rethrowing. The message uses
                // e?.Message and keeps the original as inner.
                throw new Exception("Exception in WorkInProgressQueryService.validateWIP():" + e?.Message, e);
            }

            return AppErrors;
        }

        /// <summary>
        /// Turns one remote CVOR record into AppErrors. It raises an alert for status N, E, C or T
        /// (after trimming), for a non-blank sanction description, or for safety rating "UN". The
        /// message type then decides the shape of the entry: plain message, AppError with false, or
        /// named override. A null record gives IRPCVOR02 and no alert.
        /// </summary>
        AppErrors validateCVORStatus(LcsCvorDto lcsCvorDto, Constants.MessageType messageType, bool isItAccountCVOR)
        {
            AppErrors appErrors = new AppErrors();

            bool isCvorAlert = false;
            if (lcsCvorDto != null)
            {
                // CvorStatus is trimmed before the compare, so " N " counts. SafetyRating is also
                // trimmed but compared with Equals, so "un" does not count.
                if ((lcsCvorDto.CvorStatus != null) && StringUtil.equalsIgnoreCaseOr(lcsCvorDto.CvorStatus.Trim(), new string[] { "N", "E", "C", "T" }))
                {
                    isCvorAlert = true;
                }
                else if (StringUtil.isNotBlank(lcsCvorDto.SanctionDesc) || ((lcsCvorDto.SafetyRating != null) && lcsCvorDto.SafetyRating.Trim().Equals("UN")))
                {
                    isCvorAlert = true;
                }
            }
            else
            {
                // The null case leaves isCvorAlert false, so the null record is never dereferenced
                // below.
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCVOR02)));
            }

            if (isCvorAlert)
            {
                // The three message types are tested separately, so only the entry for the type
                // passed in is added. A type that is none of Any, Confirmation or Override adds
                // nothing even when an alert is raised.
                if (messageType == Constants.MessageType.Any)
                {
                    if (isItAccountCVOR)
                    {
                        // The label prefixed to the CVOR number is lblClientCVOR for an account
                        // CVOR and lblFleetCVOR for a fleet CVOR. Status, rating and sanction fill
                        // the rest of IRPCVOR01.
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCVOR01), AppResources.lblClientCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc));
                    }
                    else
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCVOR01), AppResources.lblFleetCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc));
                    }
                }
                if (messageType == Constants.MessageType.Confirmation)
                {
                    if (isItAccountCVOR)
                    {
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCVOR01), AppResources.lblClientCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc), false));
                    }
                    else
                    {
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCVOR01), AppResources.lblFleetCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc), false));
                    }
                }
                if (messageType == Constants.MessageType.Override)
                {
                    if (isItAccountCVOR)
                    {
                        // The override form passes two true flags and the name "OVERRIDE CVOR".
                        // validateWIP always asks for this form.
                        appErrors.addAppError(new AppError("OVERRIDE CVOR", string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCVOR01), AppResources.lblClientCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc), true, true));
                    }
                    else
                    {
                        appErrors.addAppError(new AppError("OVERRIDE CVOR", string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCVOR01), AppResources.lblFleetCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc), true, true));
                    }
                }
            }

            return appErrors;
        }

        /// <summary>
        /// Validate the the payment is can be completed or not
        /// </summary>
        /// <param name="AppErrors"></param>
        /// <function name="ValidateSupplementAddedInCartOrNot">This method calls all the checks related to Supplements added in Cart or not
        /// </function>
        private void ValidateSupplementAddedInCartOrNot(AppErrors AppErrors, SupplementDto supplementDto)
        {
            // Today's date is taken once and reused, so the invoice check and the cart date
            // comparison below use the same day.
            DateTime currentDate = StringUtil.ConvertToDateTime(DateTime.Now);
            // A cart-invoice row for this invoice on the current date adds GENPAY01. The check
            // below still runs afterwards.
            MvCartInvPayDto mvCartInvPayDto = _mvCartInvPayDao.getMvCartInvPayDtobyInvIdforCurrentDt(supplementDto.InvoiceNbrInd, currentDate);

            if (mvCartInvPayDto != null)
            {
                AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GENPAY01"));
            }

            // Cart id 0 is passed with the invoice id, so all cart rows for the invoice can be
            // looked up.
            List<MvCartInvPayDto> mvCartInvPayDtos = _mvCartInvPayDao.getMvCartInvPayDtosbyCartIdOrInvId(0, supplementDto.InvoiceNbrInd);

            bool proceedToCartReAcquisition = false;

            // Only the first cart row is examined, along with its invoice payment. Cart
            // re-acquisition is considered only when at least one row exists, which keeps the [0]
            // index below within range.
            if (mvCartInvPayDtos.Count > 0)
            {
                MvInvPayDto mvInvPayDto = _mvInvPayDao.getMvInvPayDtoByInvAndCartI(mvCartInvPayDtos[0].InvId, mvCartInvPayDtos[0].CartId);
                if (mvInvPayDto != null)
                {
                    List<MvWebPayDto> webPayDtos = _iIRPUICPaymentQueryService.getMvWebPayDtoByPayRefId(mvInvPayDto.PayRefId);
                    if (webPayDtos.Count > 0)
                    {
                        // A web payment with status W, V or B adds ENTPAY88 and stops the cart
                        // date check. Any other status, no web payment, or no invoice payment lets
                        // it go ahead.
                        if (StringUtil.equalsIgnoreCaseOr(webPayDtos[0].PayStatInd, new string[] { "W", "V", "B" }))
                        {
                            AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY88"));
                        }
                        else
                        {
                            proceedToCartReAcquisition = true;
                        }
                    }
                    else
                    {
                        proceedToCartReAcquisition = true;
                    }
                }
                else
                {
                    proceedToCartReAcquisition = true;
                }
            }

            if (proceedToCartReAcquisition)
            {
                MvCartDto mvCartDto = _iCartQueryService.getMvCartDto(mvCartInvPayDtos[0].CartId);
                // Example: a cart stamped the previous day whose status is OPEN or SAVED adds
                // GENPAY02 with that timestamp formatted. A cart stamped today, or in any other
                // status, adds nothing.
                if (mvCartDto.CartTs.Date != currentDate.Date && StringUtil.equalsIgnoreCaseOr(mvCartDto.CartStatInd, new string[] { Constants.CartStatus.OPEN, Constants.CartStatus.SAVED }))
                {
                    AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GENPAY02", new string[] { StringUtil.DateToString(mvCartDto.CartTs) }));
                }
            }
        }

        /// <summary>
        /// Reads the client status, its code-table description, the fleet's IRP status and its
        /// description, and the supplement. The returned collection holds only what getClientStatus
        /// adds to it, because that call is the only one given the AppErrors.
        /// </summary>
        public AppErrors validateStatusGeneral(int accountNbr, int fltNbr, int fltExpCcYy, int fltExpMm, int supNbr, string userLanguagePref)
        {
            AppErrors AppErrors = new AppErrors();

            string clientStatus = null;
            string irpStatus = null;
            string customerStatus = null;
            string currentIftaStatus = null;

            try
            {
                // The account's client number is looked up first, since the client status is keyed
                // by it rather than by account.
                int can = _accountDao.getCan(accountNbr);

                clientStatus = _iCustomerQueryService.getClientStatus(can, AppErrors);

                // Code table ENTCLSTS turns the client status into text in the user's language. A
                // null description leaves customerStatus null.
                string clientStatusCodeDesc = _iCodeTableQueryService.getCodeTableDesc("ENTCLSTS", clientStatus, userLanguagePref);
                if (clientStatusCodeDesc != null)
                {
                    customerStatus = clientStatusCodeDesc;
                }

                // The IRP status comes from the fleet service and is described through code table
                // FLTSTS.
                irpStatus = _iFleetQueryService.getIrpStatus(Convert.ToInt32(accountNbr), (short)fltNbr, (short)fltExpCcYy, (short)fltExpMm);
                string irpStatusCodeDesc = _iCodeTableQueryService.getCodeTableDesc("FLTSTS", irpStatus, userLanguagePref);
                if (irpStatusCodeDesc != null)
                {
                    currentIftaStatus = irpStatusCodeDesc;
                }

                _supplementDao.getSupplement(accountNbr, (short)fltNbr, (short)fltExpCcYy, (short)fltExpMm, (short)supNbr);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in WorkInProgressQueryService.validateStatusGeneral():" + e.Message, e);
            }

            return AppErrors;
        }

        /// <summary>
        /// Get the Service_Trans_ID for a given session number
        /// </summary>
        public ServiceTransDto getTransactionIdFor(int session_Nbr)
        {
            // Returns the service transaction row for a session number. populateIrpSessionContext
            // makes this call directly and reads ServiceTransId from the result.
            logger.debug("Entering WorkInProgressQueryService.getTransactionIdFor()");

            ServiceTransDto results = null;
            try
            {
                results = _serviceTransDao.getTransactionIdFor(session_Nbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at WorkInProgressQueryService.getTransactionIdFor() while fetching ServiceTrans : ", e);

                throw new Exception("Exception at WorkInProgressQueryService.getTransactionIdFor() while fetching ServiceTrans : ", e);
            }

            logger.debug("Exiting WorkInProgressQueryService.getTransactionIdFor()");
            return results;
        }

        /// <summary>
        /// Get the SupplementDto for given account_Nbr, fleet_Nbr, fleet_Exp_CcYy, supp_Nbr.
        /// </summary>
        public SupplementDto getSupplementDtoFor(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr)
        {
            // Single-supplement lookup by full key. It returns the DAO's result, which validateWIP
            // treats as missing when null.
            logger.debug("Entering WorkInProgressService.getSupplementDtoFor()");
            SupplementDto results = null;
            try
            {
                results = _supplementDao.getSupplement(account_Nbr, fleet_Nbr, fleet_Exp_CcYy, fleet_Exp_Mm, supp_Nbr);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at WorkInProgressQueryService.getSupplementDtoFor() while fetching Supplement : ", e);

                throw new Exception("Exception at WorkInProgressQueryService.getSupplementDtoFor() while fetching Supplement : ", e);
            }

            logger.debug("Exiting WorkInProgressService.getSupplementDtoFor()");
            return results;
        }

        /// <summary>
        /// This method populates the session context with parameters from dtos and other values This method is for non error correction supplement types.
        /// </summary>
        public void populateIrpSessionContext(SupplementDto supplementDto, SessionContext Context)
        {
            try
            {
                //getting the supplementType in session context
                string suppType = supplementDto.SuppTypeInd;
                // The trimmed supplement type becomes the context's IrpFunction, and the later
                // type comparisons use the untrimmed suppType.
                Context.IrpFunction = StringUtil.trim(suppType);

                // to get the supplement description
                ICodeTableQueryService codeTableService = _iCodeTableQueryService;
                // The SUPPTYPE code-table description is looked up in the user's language. With no
                // description found, SupplementDesc and SupplementDescHeader are left as they
                // were.
                string supplementDesc = codeTableService.getCodeTableDesc("SUPPTYPE", supplementDto.SuppTypeInd.Trim(), Context.UserLanguagePref);
                supplementDesc = codeTableService.getCodeTableDesc("SUPPTYPE", supplementDto.SuppTypeInd.Trim(), Context.UserLanguagePref);
                if (supplementDesc != null)
                {
                    Context.SupplementDesc = supplementDesc;

                    // AAC and AFL on an intrastate fleet get intrastate header labels, while the
                    // description keeps the code-table text. Every other case uses that text as
                    // the header too.
                    if (StringUtil.equalsIgnoreCase(suppType, "AAC") && Context.IsIntrastateFleet)
                    {
                        Context.SupplementDescHeader = AppResources.lblintrastateAccount;
                    }
                    else if (StringUtil.equalsIgnoreCase(suppType, "AFL") && Context.IsIntrastateFleet)
                    {
                        Context.SupplementDescHeader = AppResources.lblintrastatefleet;
                    }
                    else
                    {
                        Context.SupplementDescHeader = supplementDesc;
                    }
                }

                // setting the Account nbr, fleet nbr, supplement nbr, fleetExpCcYy  Suppstatus and FRP Flag.
                Context.AccountNumber = supplementDto.AccountNbr;
                Context.FleetNumber = supplementDto.FltNbr;
                Context.FleetExpCcYy = supplementDto.FltExpCcYy;

                // Only RWC and RNC record the previous-year fleet's expiry year and month. No
                // old-fleet values are written when that fleet is missing.
                if (StringUtil.equalsIgnoreCaseOr(suppType, new string[] { "RWC", "RNC" }))
                {
                    FleetDto oldFleetDto = _fleetDao.fetchFleetDtoPreviousYear(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
                    if (oldFleetDto != null)
                    {
                        // Setting old fleet expiry year and month.
                        Context.setOldFleetExpCcYy(oldFleetDto.FltExpYear);
                        Context.setOldFleetExpMm(oldFleetDto.FltExpMonth);
                    }
                }

                Context.FleetExpMm = supplementDto.FltExpMm;
                Context.SupplementNbr = supplementDto.SuppNbr;

                // The FRP check takes the expiry month from the DTO, since Context.FleetExpMm is
                // assigned only a few lines above.
                bool isFrpFleet = _iFleetSupplementQueryService.isFRPFleet(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.FltExpMm);
                Context.IsFRPFleet = isFrpFleet;

                // get the registrant name from fleet table
                FleetDto fleetDto = _fleetDao.fetchFleet(Ut.StringUtil.ConvertToInt(Context.AccountNumber), Context.FleetNumber, Context.FleetExpCcYy, Context.FleetExpMm);
                if (fleetDto != null)
                {
                    Context.setRegistrantName(fleetDto.RegistrantName);
                    Context.DbaName = fleetDto.DBA;
                }

                // Populating session number.
                Context.SessionNbr = supplementDto.SessionNbr;

                // Populating supplement state indicator
                Context.setSuppStatus(supplementDto.SuppStateInd);

                if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "VCV"))
                {
                    // Only VCV records the cross-referenced supplement number as the old
                    // supplement number.
                    Context.setOldSupplementNbr(supplementDto.SuppNbrXref);
                }

                // Getting service transaction id for current session number.
                ServiceTransDto serviceTransDto = _serviceTransDao.getTransactionIdFor(supplementDto.SessionNbr);
                // The transaction id is read from the row found for the supplement's session
                // number.
                int serviceTransId = serviceTransDto.ServiceTransId;
                Context.TransectionId = serviceTransId;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in WorkInProgressQueryService.populateIrpSessionContext(). Exception: " + e?.ToString());
                throw new Exception("Exception in WorkInProgressQueryService.populateIrpSessionContext(). Exception: " + e?.ToString(), e);
            }
        }


        /// <summary>
        /// This method populates the session context with parameters from dtos and other values This method is for only error correction supplement types.
        /// </summary>
        public void populateIrpSessionContextForErrorCorrection(SupplementDto supplementDto, CorrectionDto correctionDto, SessionContext Context)
        {
            try
            {
                //getting the supplementType in session context
                string suppType = supplementDto.getSuppTypeInd();
                // The error-correction path stores the trimmed type the same way, but sets the
                // description only after the operation level is known.
                Context.setIrpFunction(suppType.Trim());

                // getting the supplement description
                ICodeTableQueryService codeTableService = _iCodeTableQueryService;
                string supplementDesc = codeTableService.getCodeTableDesc("SUPPTYPE", supplementDto.getSuppTypeInd().Trim(),
                        Context.UserLanguagePref);

                // setting the Account nbr, fleet nbr, supplement nbr, fleetExpCcYy Suppnbr and FRP Flag.
                Context.AccountNumber = supplementDto.AccountNbr;
                Context.FleetNumber = supplementDto.FltNbr;
                Context.FleetExpCcYy = supplementDto.FltExpCcYy;
                Context.FleetExpMm = supplementDto.FltExpMm;
                Context.SupplementNbr = supplementDto.SuppNbr;

                // Here the FRP check reads the month from the context, which was set from the same
                // DTO just above.
                bool isFrpFleet = _iFleetSupplementQueryService.isFRPFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, Context.FleetExpMm);
                Context.IsFRPFleet = isFrpFleet;

                // get the registrant name from fleet table
                FleetDto fleetDto = _fleetDao.fetchFleet(Ut.StringUtil.ConvertToInt(Context.AccountNumber), Context.FleetNumber, Context.FleetExpCcYy, Context.FleetExpMm);
                if (fleetDto != null)
                {
                    Context.setRegistrantName(fleetDto.getRegistrationName());
                }

                // Populating session number.
                Context.SessionNbr = supplementDto.SessionNbr;
                Context.setSuppStatus(supplementDto.SuppStateInd);

                // Getting service transaction id for current session number.
                int serviceTransId = _serviceTransDao.getOldServiceTransId(supplementDto.SessionNbr);
                Context.TransectionId = serviceTransId;

                int corUid = correctionDto.CorUid;
                short suppNbr = correctionDto.getSuppNbr();

                // The correction uid, the correction's supplement number (as the old supplement
                // number) and the operation type are all stored for the error-correction pages.
                Context.setCorUid(corUid);
                Context.setOldSupplementNbr(suppNbr);
                Context.setOperationLevel(correctionDto.getOperationType());

                // EOD with operation level Vehicle or Mileage (compared in upper case) replaces
                // the code-table description with a fixed label. EOU always uses the undo-vehicle
                // label.
                if (StringUtil.equalsIgnoreCase(Context.getIrpFunction(), "EOD"))
                {
                    if (StringUtil.equalsIgnoreCase(Context.getOperationLevel().ToUpper().Trim(), Constants.ErrorCorrectionModule.Vehicle.ToUpper()))
                    {
                        supplementDesc = AppResources.lblErrorDoVehicle;
                    }
                    else if (StringUtil.equalsIgnoreCase(Context.getOperationLevel().ToUpper().Trim(), Constants.ErrorCorrectionModule.Mileage.ToUpper()))
                    {
                        supplementDesc = AppResources.lblErrorDoDistance;
                    }
                }
                if (StringUtil.equalsIgnoreCase(Context.getIrpFunction(), "EOU"))
                {
                    supplementDesc = AppResources.lblErrorCorrUndoVehicle;
                }

                // Set Supplement Description in context.
                Context.SupplementDesc = supplementDesc;

                if (StringUtil.equalsIgnoreCase(Context.getIrpFunction(), "AUD"))
                {
                    // For AUD, a fleet known not to be intrastate gets the audit-distance labels.
                    // A missing fleet or an intrastate fleet gets the intrastate audit labels,
                    // with the description upper-cased in both cases.
                    if (fleetDto != null && !(StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)))
                    {
                        Context.SupplementDescHeader = AppResources.lblProcessAuditFleetDistance;
                        Context.SupplementDesc = AppResources.lblProcessAuditFleetDistance.ToUpper();
                    }
                    else
                    {
                        Context.SupplementDescHeader = AppResources.lblIntrastateAudit;
                        Context.SupplementDesc = AppResources.lblIntrastateAudit.ToUpper();
                    }

                }
                else
                {
                    Context.SupplementDescHeader = supplementDesc;
                }

                // Correction vehicle rows are read under the correction's supplement number and
                // uid. The first row's service type sets VehSupp: AVE, DEV and CVF map to
                // themselves, AXF and AXT both become AXV, and any other type leaves VehSupp
                // unset.
                List<CorrectionVehicleSupplementDto> dtoList = _correctionVehicleSupplementDao.fetchCorrVehDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, suppNbr, corUid).ToList();
                if (dtoList.Count > 0)
                {
                    if (StringUtil.equalsIgnoreCase(dtoList[0].SrvcTypeInd, "AVE"))
                    {
                        Context.setVehSupp("AVE");
                    }
                    else if (StringUtil.equalsIgnoreCase(dtoList[0].SrvcTypeInd, "DEV"))
                    {
                        Context.setVehSupp("DEV");
                    }
                    else if (StringUtil.equalsIgnoreCase(dtoList[0].SrvcTypeInd, "CVF"))
                    {
                        Context.setVehSupp("CVF");
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(dtoList[0].SrvcTypeInd, new string[] { "AXF", "AXT" }))
                    {
                        Context.setVehSupp("AXV");
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in WorkInProgressQueryService.populateIrpSessionContextForErrorCorrection(). Exception: " + e?.ToString());
                throw new Exception("Exception in WorkInProgressQueryService.populateIrpSessionContextForErrorCorrection(). Exception: " + e?.ToString(), e);
            }
        }

        /// <summary>
        /// Gets the Supplements based on Account Number Or Vin Infromation.
        /// </summary>
        public SupplementDto[] getSupplementsFor(int account_Nbr, short fleet_No, short fleet_Exp_CcYy, short fleet_Exp_MM, short supp_No,
                                                        string[] suppType, string[] suppStatus)
        {
            // Same search as getSupplementDto, but it logs the full exception on failure and
            // writes an exit line on success.
            logger.debug("Entering WorkInProgressQueryService.getSupplementsFor()");
            SupplementDto[] results = null;
            try
            {
                results = _supplementDao.searchSupplements(account_Nbr, fleet_No, fleet_Exp_CcYy, fleet_Exp_MM, supp_No, suppType,
                                                            suppStatus);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at WorkInProgressQueryService.getSupplementsFor() while fetching Supplements : ", e);

                throw new Exception("Exception at WorkInProgressQueryService.getSupplementsFor() while fetching Supplements : ", e);
            }
            logger.debug("Exiting WorkInProgressQueryService.getSupplementsFor()");
            return results;
        }



        #endregion
    }
}
