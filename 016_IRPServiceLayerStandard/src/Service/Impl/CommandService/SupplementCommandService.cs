using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.Interfaces;
using Utility.Standard.Vo.IRP;
using Unity;

using IAddressQueryService = IRPServiceLayer.Standard.Enterprise.Service.IQuery.IAddressQueryService;
namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class SupplementCommandService : ISupplementCommandService
    {
        /// <summary>
        /// Shared by every instance; public methods log entry and exit at debug level and failures
        /// at fatal level through this one logger before rethrowing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(SupplementCommandService));


        /// <summary>
        /// Used only to resolve a CredencialAssignment for each vehicle during RWC processing in
        /// the yearly vehicle copy; no other member touches the container.
        /// </summary>
        private IUnityContainer _iUnityContainer;
        //IRPDAO
        private SupplementDao _supplementDao;
        private MileageDao _mileageDao;
        private WeightGroupDao _weightGroupDao;

        private RegistrantDao _registrantDao;
        private McsIrRegOwnerAddrDao _mcsIrRegOwnerAddrDao;
        private FleetDao _fleetDao;
        private VehicleSupplementDao _vehicleSupplementDao;
        private FleetVehicleDao _fleetVehicleDao;
        private VehicleDao _vehicleDao;
        private FleetHistDao _fleetHistDao;
        private WebProcessingDao _webProcessingDao;
        /// <summary>
        /// Writes the before and after images of each changed row. Most methods copy this reference
        /// into a local of the same name, which hides the field inside the method but refers to the
        /// same object.
        /// </summary>
        private readonly IrpTransLog _irpTransLog;
        private readonly PhxRegFailDao _phxRegFailDao;
        private WeightGroupSelectionDao _weightGroupSelectionDao;


        //IRPService
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IVehicleCommandService _iVehicleCommandService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly ICustomerQueryService _iCustomerQueryService;

        //GENDAO
        private readonly McsCommentRelIrpDao _mcsCommentRelIrpDao;
        private readonly TransLog _transLog;
        /// <summary>
        /// Records one activity row per user action; in the vehicle copy loops it is written once
        /// per copied vehicle, so a fleet of ten active vehicles yields ten rows.
        /// </summary>
        private readonly ActivityLog _activityLog;
        private readonly ServiceTransDao _serviceTransDao;
        private readonly EntInvoiceDao _entInvoiceDao;
        private readonly McsDocumentDao _mcsDocumentDao;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao;
        private readonly McsIrWebProcessDao _mcsIrWebProcessDao;
        private readonly AddressDao _addressDao;
        private readonly PwrOfAttorneyDao _pwrOfAttorneyDao;
        /// <summary>
        /// Issues a new session number whenever a supplement is created for a function other than
        /// AFF, and for each fleet that receives a CFN supplement in newSupplementForChangeName.
        /// </summary>
        private SessionNbrDao _sessionNbrDao = null;

        //GENSERVICE
        private readonly IMcsSessionActivityCommandService _iMcsSessionActivityCommandService;
        private readonly ICommentCommandService _iCommentCommandService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        private readonly IAddressQueryService _iAddressQueryService;

        //IRPService
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;

        private readonly IWorkInProgressQueryService _iWorkInProgressQueryService;
        private readonly IIrpTransLogCommandService _iIrpTransLogCommandService;

        /// <summary>
        /// Consulted only to compute a gross vehicle weight when a registrant copied into the new
        /// fleet year has GrossWgtKgs equal to 0.
        /// </summary>
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;

        /// <summary>
        /// Every collaborator arrives by injection and is only stored; nothing is called here, so
        /// the order of the assignments below has no effect on behaviour.
        /// </summary>
        public SupplementCommandService(
            FleetDao fleetDao, FleetVehicleDao fleetVehicleDao, FleetHistDao fleetHistDao, PhxRegFailDao phxRegFailDao, MileageDao mileageDao, IrpTransLog irpTransLog
            , RegistrantDao registrantDao, SupplementDao supplementDao, VehicleDao vehicleDao, VehicleSupplementDao vehicleSupplementDao, WeightGroupDao weightGroupDao
            , WebProcessingDao webProcessingDao, WeightGroupSelectionDao weightGroupSelectionDao
            , IWeightGroupQueryService iWeightGroupQueryService,
            IVehicleQueryService iVehicleQueryService, IVehicleCommandService iVehicleCommandService, ISupplementQueryService iSupplementQueryService,
            ICustomerQueryService iCustomerQueryService
            , McsCommentRelIrpDao mcsCommentRelIrpDao, SessionNbrDao sessionNbrDao, TransLog transLog, ActivityLog activityLog, ServiceTransDao serviceTransDao
            , EntInvoiceDao entInvoiceDao, McsDocumentDao mcsDocumentDao, McsDocumentRelIrpDao mcsDocumentRelIrpDao, McsIrRegOwnerAddrDao mcsIrRegOwnerAddrDao
            , McsIrWebProcessDao mcsIrWebProcessDao, AddressDao addressDao, PwrOfAttorneyDao pwrOfAttorneyDao
            , IMcsEventLogCommandService iMcsEventLogCommandService, ICommentCommandService iCommentCommandService, IMcsSessionActivityCommandService iMcsSessionActivityCommandService
            , IUnityContainer iUnityContainer, ICodeTableQueryService iCodeTableQueryService, IDocumentQueryService iDocumentQueryService
            , IAddressQueryService iAddressQueryService
            , IFleetSupplementQueryService iFleetSupplementQueryService
            , IWorkInProgressQueryService iWorkInProgressQueryService
            , IIrpTransLogCommandService iIrpTransLogCommandService
            , IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice)
        {
            _iUnityContainer = iUnityContainer;
            _iMcsEventLogCommandService = iMcsEventLogCommandService;
            _iDocumentQueryService = iDocumentQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _pwrOfAttorneyDao = pwrOfAttorneyDao;
            _addressDao = addressDao;
            _mcsIrWebProcessDao = mcsIrWebProcessDao;
            _mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _serviceTransDao = serviceTransDao;
            _mcsDocumentDao = mcsDocumentDao;
            _entInvoiceDao = entInvoiceDao;
            _mcsCommentRelIrpDao = mcsCommentRelIrpDao;
            _iWeightGroupQueryService = iWeightGroupQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iVehicleCommandService = iVehicleCommandService;
            _iSupplementQueryService = iSupplementQueryService;
            _iCustomerQueryService = iCustomerQueryService;
            _transLog = transLog;
            _activityLog = activityLog;
            _irpTransLog = irpTransLog;
            _supplementDao = supplementDao;
            _mileageDao = mileageDao;
            _weightGroupDao = weightGroupDao;
            _registrantDao = registrantDao;
            _mcsIrRegOwnerAddrDao = mcsIrRegOwnerAddrDao;
            _fleetDao = fleetDao;
            _phxRegFailDao = phxRegFailDao;
            _sessionNbrDao = sessionNbrDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _fleetVehicleDao = fleetVehicleDao;
            _vehicleDao = vehicleDao;
            _fleetHistDao = fleetHistDao;
            _webProcessingDao = webProcessingDao;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _iMcsSessionActivityCommandService = iMcsSessionActivityCommandService;
            _iCommentCommandService = iCommentCommandService;
            _iAddressQueryService = iAddressQueryService;
            _iFleetSupplementQueryService = iFleetSupplementQueryService;
            _iWorkInProgressQueryService = iWorkInProgressQueryService;
            _iIrpTransLogCommandService = iIrpTransLogCommandService;
            _iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
        }

        /// <summary>
        /// Closes a supplement for credential issue, but only when every PhxRegFail row of the
        /// supplement has PhxRegCode equal to MiscType.P, or when SkipLCSForCredentials is "Y".
        /// LINQ All() is true on an empty list, so a supplement with no such rows qualifies, while
        /// a null list qualifies only through the setting. When neither holds, nothing is written
        /// and the scope ends without Complete. isPrevSupp true keeps the caller's session number
        /// and transaction id instead of loading them from the supplement's session.
        /// </summary>
        public void updateSupplementForCredential(SupplementDto supplementDto, SessionContext irpSessionContext, bool isPrevSupp = false)
        {
            logger.debug("Entering SupplementQueryService.updateSupplementForCredential()");
            // ReadCommitted with a timeout of TransactionTimeout minutes: TimeSpan(0, n, 0) is
            // hours, minutes, seconds, so a setting of 5 gives a five-minute limit on the whole
            // scope.
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            IrpTransLog _irpTransLog = this._irpTransLog;
            try
            {
                // Required joins an ambient transaction when the caller already has one and
                // otherwise starts a new one, so the PhxRegFail read and every write below share
                // it.
                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    // SuppNbr is cast to int for this DAO; the returned list is the only input to
                    // the credential test that follows, apart from the skip setting.
                    List<PhxRegFailDto> phxRegFailsList = _phxRegFailDao.getPhxRegFailDtoList(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, (int)supplementDto.SuppNbr);

                    // A single row whose code is blank or anything other than the P member name
                    // fails the test for the whole supplement, unless SkipLCSForCredentials is
                    // "Y", which bypasses the rows entirely.
                    if ((phxRegFailsList != null && phxRegFailsList.All(a => (StringUtil.isNotBlank(a.PhxRegCode) && a.PhxRegCode == MiscType.P.ToString()))) || Constants.UtilSettings.SkipLCSForCredentials == "Y")
                    {

                        // For an earlier supplement the context keeps its current session and
                        // transaction, so the log rows below land under that transaction id;
                        // otherwise both are taken from this supplement's own session.
                        if (!isPrevSupp)
                        {
                            irpSessionContext.SessionNbr = supplementDto.SessionNbr;
                            // getOldServiceTransId returns the service transaction already
                            // recorded for the session; every insertTransLog call below reads it
                            // back from the context.
                            irpSessionContext.TransectionId = _serviceTransDao.getOldServiceTransId(supplementDto.SessionNbr);
                        }

                        // The web process row for this supplement is optional; when none is found
                        // only the supplement itself is closed and no activity row is written.
                        McsIrWebProcessDto mcsIrWebProcessDb = _mcsIrWebProcessDao.getMcsIrWebProcessDto(supplementDto.AccountNbr, supplementDto.FltExpCcYy, supplementDto.FltNbr, supplementDto.SuppNbr, string.Empty);
                        if (mcsIrWebProcessDb != null)
                        {
                            // The B image is taken before any field changes, so the log holds the
                            // row exactly as it was read.
                            _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_WEB_PROCESS
                            , StatusIndicatorType.U.ToString(), SectionTypeInd.B.ToString(), TransLog.MICRO_PAYMENT_PROCESS, mcsIrWebProcessDb.getString());

                            // The status moves to FormTypeIndicator.CLS and the stamp fields
                            // record the user, office and workstation that closed the request.
                            mcsIrWebProcessDb.StatusInd = FormTypeIndicator.CLS.ToString();
                            mcsIrWebProcessDb.LastUpdTs = DateTime.Now;
                            mcsIrWebProcessDb.LastUpdUserid = irpSessionContext.UserId;
                            mcsIrWebProcessDb.OfficeId = irpSessionContext.OfficeId;
                            mcsIrWebProcessDb.WorkStationId = irpSessionContext.WorkstationId;
                            _mcsIrWebProcessDao.updateMcsIrWebProcessDto(mcsIrWebProcessDb);
                            _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_WEB_PROCESS
                            , StatusIndicatorType.U.ToString(), SectionTypeInd.A.ToString(), TransLog.MICRO_PAYMENT_PROCESS, mcsIrWebProcessDb.getString());

                            // The activity type follows IsInternal, INT_SUBMIT for internal users
                            // and EXT_SUBMIT otherwise, and the account, fleet, expiry and
                            // supplement keys come from the web process row, cast to int.
                            ActivityLog _activityLog = this._activityLog;
                            _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), string.Empty, irpSessionContext.IsInternal ? ActivityTypeInd.INT_SUBMIT.ToString() : ActivityTypeInd.EXT_SUBMIT.ToString(), mcsIrWebProcessDb.AccountNbr, (int)mcsIrWebProcessDb.FlNbr, (int)mcsIrWebProcessDb.FlExpCcyy, (int)mcsIrWebProcessDb.FlExpMm, (int)mcsIrWebProcessDb.SupNbr, mcsIrWebProcessDb.Uid1, mcsIrWebProcessDb.StatusInd, irpSessionContext);

                        }

                        // The supplement gets the same B image, update and A image sequence; its
                        // state moves to FormTypeIndicator.C with fresh stamps from the context.
                        _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP
                            , StatusIndicatorType.U.ToString(), SectionTypeInd.B.ToString(), TransLog.MICRO_PAYMENT_PROCESS, supplementDto.getString());
                        supplementDto.SuppStateInd = FormTypeIndicator.C.ToString();
                        supplementDto.LastUpdTs = DateTime.Now;
                        supplementDto.LastUpdUserId = irpSessionContext.UserId;
                        supplementDto.OfficeId = irpSessionContext.OfficeId;
                        supplementDto.WorkStationId = irpSessionContext.WorkstationId;
                        _supplementDao.updateSupplementForCredential(supplementDto);
                        _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP
                             , StatusIndicatorType.U.ToString(), SectionTypeInd.A.ToString(), TransLog.MICRO_PAYMENT_PROCESS, supplementDto.getString());
                        // Complete is reached only on the qualifying path; on any exception the
                        // scope is disposed without it, which rolls back the transaction before
                        // the catch below runs.
                        trans.Complete();
                    } // phxRegFailsList
                }
            }
            catch (Exception ex)
            {
                // The fatal entry holds only the message, and the wrapper keeps the caught
                // exception as InnerException for the caller.
                logger.fatal("Exception in SupplementQueryService.updateSupplementForCredential():" + ex.Message);
                throw new Exception("Exception in SupplementQueryService.updateSupplementForCredential():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting SupplementQueryService.updateSupplementForCredential()");

        }

        /// <summary>
        /// Closes the supplement and its web process row without the PhxRegFail test and without
        /// opening a TransactionScope, so grouping these writes is left to any scope the caller
        /// holds. A null context is replaced by Constants.UtilSettings.SessionContext, and that
        /// shared object is the one mutated below. Unlike updateSupplementForCredential it sets no
        /// WorkStationId and writes no activity row.
        /// </summary>
        public void updateSupplementToCloseForCredential(SupplementDto supplementDto, SessionContext irpSessionContext = null)
        {
            logger.debug("Entering SupplementServiceImpl.updateSupplementToCloseForCredential()");
            if (null == irpSessionContext) irpSessionContext = Constants.UtilSettings.SessionContext;
            // A session number of zero or less means the context has no session yet; the
            // supplement's own session and its recorded service transaction are loaded so the log
            // rows below carry them. A context that already has a session keeps its own
            // transaction id.
            if (!(irpSessionContext.SessionNbr > 0)) {
                int sessionNbr = supplementDto.getSessionNbr();
                int transId =  _serviceTransDao.getOldServiceTransId(sessionNbr);
                irpSessionContext.setSessionNbr(sessionNbr);
                irpSessionContext.setTransectionId(transId);
            }
            IrpTransLog _irpTransLog = this._irpTransLog;
            try
            {
                McsIrWebProcessDto mcsIrWebProcessDb = _mcsIrWebProcessDao.getMcsIrWebProcessDto(supplementDto.AccountNbr, supplementDto.FltExpCcYy, supplementDto.FltNbr, supplementDto.SuppNbr, string.Empty);
                if (mcsIrWebProcessDb != null)
                {
                    _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_WEB_PROCESS
                        , StatusIndicatorType.U.ToString(), SectionTypeInd.B.ToString(), TransLog.MICRO_PAYMENT_PROCESS, mcsIrWebProcessDb.getString());

                    mcsIrWebProcessDb.StatusInd = FormTypeIndicator.CLS.ToString();
                    mcsIrWebProcessDb.LastUpdTs = DateTime.Now;
                    mcsIrWebProcessDb.LastUpdUserid = irpSessionContext.UserId;
                    mcsIrWebProcessDb.OfficeId = irpSessionContext.OfficeId;
                    _mcsIrWebProcessDao.updateMcsIrWebProcessDto(mcsIrWebProcessDb);
                    _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_WEB_PROCESS
                        , StatusIndicatorType.U.ToString(), SectionTypeInd.A.ToString(), TransLog.MICRO_PAYMENT_PROCESS, mcsIrWebProcessDb.getString());
                }
                // The B image is logged before the update; with no scope opened here, it stays
                // written if the update then fails, unless a caller's transaction rolls it back.
                _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP
                    , StatusIndicatorType.U.ToString(), SectionTypeInd.B.ToString(), TransLog.MICRO_PAYMENT_PROCESS, supplementDto.getString());
                supplementDto.SuppStateInd = FormTypeIndicator.C.ToString();
                supplementDto.LastUpdTs = DateTime.Now;
                supplementDto.LastUpdUserId = irpSessionContext.UserId;
                supplementDto.OfficeId = irpSessionContext.OfficeId;
                _supplementDao.updateSupplementForCredential(supplementDto);
                _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP
                    , StatusIndicatorType.U.ToString(), SectionTypeInd.A.ToString(), TransLog.MICRO_PAYMENT_PROCESS, supplementDto.getString());

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SupplementServiceImpl.updateSupplementToCloseForCredential():" + ex.Message);
                throw new Exception("Exception in SupplementServiceImpl.updateSupplementToCloseForCredential():" + ex.Message, ex);
            }
            logger.debug("Exiting SupplementServiceImpl.updateSupplementToCloseForCredential()");

        }

        /// <summary>
        /// Creates a new open supplement on the context's fleet and expiry, typed with the
        /// context's IrpFunction, and stores its number in the context, where
        /// insertVehicleForVinCorrection later reads it as the target supplement. Fields the new
        /// row needs but the context does not supply get blanks, "N" or zero. AFF keeps the current
        /// session and writes neither a trans log row nor a session activity; any other type gets a
        /// new session number and a transaction id of 0. Everything runs in one ReadCommitted
        /// scope.
        /// </summary>
        public void newSupplementForVinCorrection(SessionContext irpSessionContext, DateTime suffEffDt, string remoteAddr)
        {
            logger.debug("entering SupplementQueryService.newSupplementForVinCorrection()");
            SessionContext sessionContext = irpSessionContext;
            IrpTransLog _irpTransLog = this._irpTransLog;
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            try
            {
                // The activity code is "SUP_" plus the function, cut to at most 35 characters: a
                // three-letter function gives a seven-character code left whole, while a
                // 40-character function keeps only its first 31 characters after the prefix.
                string activityType = string.Empty;
                activityType = "SUP_" + irpSessionContext.IrpFunction;
                activityType = activityType.Substring(0, activityType.Length > 35 ? 35 : activityType.Length);

                string suppType = irpSessionContext.getIrpFunction();
                int accNbr = irpSessionContext.getAccountNumber();
                short fleetNbr = irpSessionContext.getFleetNumber();
                short oldCurExpMo = irpSessionContext.getFleetExpMm();
                short oldCurExpCcYy = irpSessionContext.getFleetExpCcYy();

                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    string transLog = "";

                    int sessionNbr = irpSessionContext.getSessionNbr();
                    // AFF reuses the session already in the context; any other function starts a
                    // new session, and the context's transaction id is zeroed before the
                    // supplement's log row is written with it.
                    if (!StringUtil.equalsIgnoreCase(suppType, "AFF"))
                    {
                        sessionNbr = _sessionNbrDao.getNewSessionNbr();
                        irpSessionContext.setTransectionId(0);
                        // Only SHP tags the log row with MICRO_PAYMENT_PROCESS; other non-AFF
                        // types leave transLog as an empty string, and AFF sets "IVEH" although
                        // its supplement row is not logged below.
                        if (StringUtil.equalsIgnoreCase(suppType, "SHP"))
                        {
                            transLog = TransLog.MICRO_PAYMENT_PROCESS;
                        }
                    }
                    else
                    {
                        transLog = "IVEH";
                    }
                    irpSessionContext.setSessionNbr(sessionNbr);

                    // The next number is computed for this account, fleet and expiry; writing it
                    // into the context makes later calls in the same session address the new
                    // supplement rather than the one the user started from.
                    short nextSuppNbr = _supplementDao.getNewSupplementNbr(accNbr, fleetNbr, oldCurExpCcYy, oldCurExpMo);
                    irpSessionContext.setSupplementNbr(nextSuppNbr);

                    //To insert SUPPLEMENT table
                    SupplementDto newSupplementDto = new SupplementDto();
                    newSupplementDto.setAccountNbr(accNbr);
                    newSupplementDto.setFltNbr(fleetNbr);
                    newSupplementDto.setFltExpCcYy(oldCurExpCcYy);
                    newSupplementDto.setFltExpMm(oldCurExpMo);
                    newSupplementDto.setSuppNbr(nextSuppNbr);
                    // MailingMethodF is consumed once: it moves onto this supplement and is
                    // cleared on the context, so the next supplement created from the same context
                    // starts without it.
                    newSupplementDto.MailF = irpSessionContext.MailingMethodF;
                    //Need to reset MailF
                    irpSessionContext.MailingMethodF = string.Empty;
                    newSupplementDto.setSuppTypeInd(suppType);
                    newSupplementDto.setSuppEffDate(suffEffDt);
                    // Every new supplement starts in state O, the same state
                    // newSupplementForChangeName looks for when deciding whether a fleet already
                    // has an open CFN supplement.
                    newSupplementDto.setSuppStateInd(FormTypeIndicator.O.ToString());
                    newSupplementDto.setSessionNbr(sessionNbr);

                    newSupplementDto.setCreateTS(DateTime.Now);
                    string userId = irpSessionContext.getUserId();
                    newSupplementDto.setCreateUserId(userId);
                    newSupplementDto.setLastUpdUserId(userId);
                    newSupplementDto.setLastUpdTs(DateTime.Now);
                    newSupplementDto.OfficeId = irpSessionContext.OfficeId;
                    newSupplementDto.setRadio(" ");
                    newSupplementDto.setManualAdjAmt(0.00M);
                    newSupplementDto.setManualAdjReason(" ");
                    newSupplementDto.setFeesOverrideReason(" ");
                    newSupplementDto.setShipChk(" ");
                    newSupplementDto.setInvoiceNbrInd(0);
                    newSupplementDto.setAPPEAL_F(" ");

                    // The fleet row supplies the carrier type and commodity class snapshot and
                    // sets IsIntrastateFleet, which later picks the app type of the activity row;
                    // a null fleet throws on the next line and is wrapped by the catch.
                    FleetDto fleetDto = _fleetDao.fetchFleet(accNbr, fleetNbr, oldCurExpCcYy, oldCurExpMo);
                    irpSessionContext.IsIntrastateFleet = fleetDto.CMVFleetType == Utility.Standard.Util.AppType.CMV ? true : false;
                    newSupplementDto.setOldCarrierTypeInd(fleetDto.getFltType());
                    newSupplementDto.setOldCommdtClassInd(fleetDto.getCommodityClass());
                    newSupplementDto.setPaymentOption("");
                    // SuppNbrXref records the context's old supplement number, the same number
                    // insertVehicleForVinCorrection falls back to when it looks for the vehicle
                    // row to clone.
                    newSupplementDto.setSuppNbrXref(irpSessionContext.getOldSupplementNbr());
                    newSupplementDto.PickupLocation = string.Empty;
                    newSupplementDto.ElecDeliveryType = "";
                    newSupplementDto.PenaltyOverF = "N";
                    newSupplementDto.OfficeId = sessionContext.OfficeId;
                    newSupplementDto.QuatPaymF = "N";
                    newSupplementDto.PwrAttorneyF = "N";
                    newSupplementDto.WorkStationId = sessionContext.WorkstationId;
                    // Port location and badge fall back to empty strings when the context's values
                    // are null or whitespace; the same pattern is applied to every row this class
                    // writes.
                    newSupplementDto.PortLocation = !string.IsNullOrWhiteSpace(sessionContext.PermitIssueLocation) ? sessionContext.PermitIssueLocation : string.Empty;
                    newSupplementDto.BadgeNumber = !string.IsNullOrWhiteSpace(sessionContext.BadgeNbr) ? sessionContext.BadgeNbr : string.Empty;
                    _supplementDao.insertSupplement(newSupplementDto);
                    if (!StringUtil.equalsIgnoreCase(suppType, "AFF"))
                    {
                        _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP, StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString()
                       , transLog, newSupplementDto.getString());
                    }
                    // Session locking is recorded only when Constants.isSupplementlockingAllowed
                    // is set and the type is not AFF.
                    if (Constants.isSupplementlockingAllowed && !StringUtil.equalsIgnoreCase(suppType, "AFF"))
                    {
                        _iMcsSessionActivityCommandService.addSessionActivityForSupplement(newSupplementDto, irpSessionContext);
                    }
                    // The activity row is written for every type, AFF included, with vehicle id 0
                    // and an empty status.
                    _activityLog.addActivityToLog(Utility.Standard.Util.Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), userId, irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), remoteAddr,
                         activityType, accNbr, (int)fleetNbr, (int)oldCurExpCcYy, (int)oldCurExpMo, nextSuppNbr, 0, "", irpSessionContext);
                    trans.Complete();
                }//end using
            }
            catch (Exception ex)
            {
                // The fatal entry logs the whole exception through string concatenation, stack
                // trace included, while the rethrown wrapper carries only its message plus the
                // inner exception.
                logger.fatal("Exception at SupplementQueryService.newSupplementForVinCorrection() while inserting Supplement : " + ex);
                throw new Exception("Exception at SupplementQueryService.newSupplementForVinCorrection() while inserting Supplement : " + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("exiting SupplementQueryService.newSupplementForVinCorrection()");
        }

        /// <summary>
        /// Replaces the mileage comment on the context's current supplement with the context's
        /// SupComment, logged under the "MIL" code. When an earlier supplement DTO is given, its
        /// VehQ, appeal flag and nonuse fee override flag are carried over, with a single blank in
        /// place of a null flag. A supplement that cannot be found is skipped without error, and no
        /// TransactionScope is opened here.
        /// </summary>
        public void UpdateSupplementComment(SessionContext irpSessionContext, SupplementDto OldSupplementDto)
        {
            logger.debug("Entering in  SupplementQueryService.UpdateSupplementComment()");
            IrpTransLog _irpTransLog = this._irpTransLog;
            try
            {

                // The row to change is read through the query service by the five context keys;
                // OldSupplementDto only donates the three fields below and is never written
                // itself.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                if (supplementDto != null)
                {
                    _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP
                        , StatusIndicatorType.U.ToString(), SectionTypeInd.B.ToString(), "MIL", supplementDto.getString());
                    supplementDto.setMlgComment(irpSessionContext.getSupComment());
                    if (OldSupplementDto != null)
                    {
                        // VehQ is copied whatever its value, while the two flags fall back to a
                        // single blank when the donor has none.
                        supplementDto.setVehQ(OldSupplementDto.getVehQ());
                        if (OldSupplementDto.getAPPEAL_F() != null)
                            supplementDto.setAPPEAL_F(OldSupplementDto.getAPPEAL_F());
                        else
                            supplementDto.APPEALF = " ";
                        if (OldSupplementDto.getNonuseFeeOverF() != null)
                            supplementDto.setNonuseFeeOverF(OldSupplementDto.getNonuseFeeOverF());
                        else
                            supplementDto.setNonuseFeeOverF(" ");
                    }
                    supplementDto.setLastUpdTs(DateTime.Now);
                    supplementDto.setLastUpdUserId(irpSessionContext.getUserId());
                    supplementDto.OfficeId = irpSessionContext.OfficeId;
                    _supplementDao.updateSupplementFor(supplementDto);
                    _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP
                        , StatusIndicatorType.U.ToString(), SectionTypeInd.A.ToString(), "MIL", supplementDto.getString());
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured at SupplementQueryService.UpdateSupplementComment()." + ex.Message, ex);
                throw new Exception("Exception occured at SupplementQueryService.UpdateSupplementComment() while updating Supplement : " + ex.Message, ex);
            }
            logger.debug("Ending SupplementQueryService.UpdateSupplementComment()");
        }

        /// <summary>
        /// For each fleet of the account that searchFleet returns for the current calendar year,
        /// creates an open CFN supplement unless one is already open, and returns true when at
        /// least one was created. Each created supplement gets its own new session number written
        /// to the context, so after the call the context holds the last one. External users also
        /// get a web process row and an EXT_SUBMIT activity. No TransactionScope is opened here, so
        /// grouping the per-fleet writes is left to the caller.
        /// </summary>
        public bool newSupplementForChangeName(SessionContext irpSessionContext, DateTime suffEffDt, int accountNbr, string remoteAddr)
        {
            logger.debug("entering SupplementQueryService.newSupplementForChangeName()");
            IrpTransLog _irpTransLog = this._irpTransLog;
            bool FromFleetFoundF = false;
            try
            {
                string suppType = SupplementType.CFN.ToString();
                // The activity type is the code table description for SUPPTYPE and CFN in the
                // user's language, cut to 35 characters; a null description would throw on
                // Substring and be wrapped by the catch.
                string oldSuppType = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", suppType, irpSessionContext.UserLanguagePref);
                oldSuppType = oldSuppType.Substring(0, oldSuppType.Length > 35 ? 35 : oldSuppType.Length);
                // The year passed to searchFleet is today's calendar year converted to short;
                // which fleets it matches by that year is decided inside the DAO.
                FleetDto[] fleetDtosList = _fleetDao.searchFleet(accountNbr, Convert.ToInt16(DateTime.Now.Year));


                // Every log row in this method uses transId 0 and the BLANK code; the context's
                // transaction id is zeroed per fleet but never read back here.
                string transLog = TransLog.BLANK;
                int transId = 0;

                foreach (FleetDto fleetDto in fleetDtosList)
                {
                    short fleetNbr = fleetDto.FleetNbr;
                    short expMonth = fleetDto.FltExpMonth;
                    short expYear = fleetDto.FltExpYear;
                    List<SupplementDto> supplementDtoList = _supplementDao.fetchSupplementBySuppByStatus(accountNbr, fleetNbr, expYear, expMonth, new string[] { SupplementType.CFN.ToString() }, new string[] { FormTypeIndicator.O.ToString() });
                    // Only fleets with no open CFN supplement get one, so a second call creates
                    // nothing for fleets already handled and returns false when every fleet
                    // already has one.
                    if (supplementDtoList.Count == 0)
                    {
                        int sessionNbr = _sessionNbrDao.getNewSessionNbr();
                        irpSessionContext.setTransectionId(0);
                        irpSessionContext.setSessionNbr(sessionNbr);
                        // The flag only ever flips to true; once any fleet receives a supplement
                        // the result stays true for the rest of the loop.
                        if (!FromFleetFoundF)
                        {
                            FromFleetFoundF = true;
                        }
                        // The supplement number is computed per fleet from that fleet's own expiry
                        // year and month, not from the context.
                        short nextSuppNbr = _supplementDao.getNewSupplementNbr(accountNbr, fleetNbr, expYear, expMonth);


                        //To insert SUPPLEMENT table
                        SupplementDto newSupplementDto = new SupplementDto();
                        newSupplementDto.setAccountNbr(accountNbr);
                        newSupplementDto.setFltNbr(fleetNbr);
                        newSupplementDto.setFltExpCcYy(expYear);
                        newSupplementDto.setFltExpMm(expMonth);
                        newSupplementDto.setSuppNbr(nextSuppNbr);
                        newSupplementDto.setSuppTypeInd(suppType);
                        newSupplementDto.setSuppEffDate(suffEffDt);
                        newSupplementDto.setSuppStateInd(FormTypeIndicator.O.ToString());
                        newSupplementDto.setSessionNbr(sessionNbr);
                        newSupplementDto.setCreateTS(DateTime.Now);
                        string userId = irpSessionContext.getUserId();
                        newSupplementDto.setCreateUserId(userId);
                        newSupplementDto.setLastUpdUserId(userId);
                        newSupplementDto.setLastUpdTs(DateTime.Now);
                        newSupplementDto.OfficeId = irpSessionContext.OfficeId;
                        newSupplementDto.setRadio(" ");
                        newSupplementDto.setManualAdjAmt(0.00M);
                        newSupplementDto.setManualAdjReason(" ");
                        newSupplementDto.setFeesOverrideReason(" ");
                        newSupplementDto.setShipChk(" ");
                        newSupplementDto.setInvoiceNbrInd(0);
                        newSupplementDto.setAPPEAL_F(" ");
                        newSupplementDto.setRplFeeOverF(" ");
                        newSupplementDto.PenaltyOverF = " ";
                        newSupplementDto.OfficeId = irpSessionContext.OfficeId;
                        newSupplementDto.setOldCarrierTypeInd(fleetDto.getFltType());
                        newSupplementDto.setOldCommdtClassInd(fleetDto.getCommodityClass());
                        newSupplementDto.setPaymentOption(" ");
                        newSupplementDto.PickupLocation = string.Empty;
                        newSupplementDto.ElecDeliveryType = "";
                        newSupplementDto.QuatPaymF = "N";
                        newSupplementDto.PwrAttorneyF = "N";
                        newSupplementDto.PortLocation = !string.IsNullOrWhiteSpace(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                        newSupplementDto.BadgeNumber = !string.IsNullOrWhiteSpace(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                        _supplementDao.insertSupplement(newSupplementDto);
                        _irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_SUP, StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString()
                              , transLog, newSupplementDto.getString());

                        ActivityLog _activityLog = this._activityLog;
                        // Only external users get a web process row; internal users go straight to
                        // the activity row below.
                        if (!irpSessionContext.IsInternal)
                        {
                            //webProcess table insert
                            McsIrWebProcessDto mcsIrWebProcessDto = new McsIrWebProcessDto();
                            // One timestamp is shared by the submitted, last update and create
                            // fields, so all three match on the inserted row.
                            DateTime currentDateTime = DateTime.Now;
                            mcsIrWebProcessDto.AccountNbr = newSupplementDto.getAccountNbr();
                            mcsIrWebProcessDto.FlNbr = newSupplementDto.getFltNbr();
                            mcsIrWebProcessDto.FlExpCcyy = newSupplementDto.getFltExpCcYy();
                            mcsIrWebProcessDto.FlExpMm = newSupplementDto.getFltExpMm();
                            mcsIrWebProcessDto.SupNbr = newSupplementDto.getSuppNbr();
                            mcsIrWebProcessDto.SubmittedDt = currentDateTime;
                            mcsIrWebProcessDto.WebUserid = irpSessionContext.getUserId();
                            mcsIrWebProcessDto.McsComment = " ";
                            mcsIrWebProcessDto.Imagefile = " ";
                            mcsIrWebProcessDto.LastUpdTs = currentDateTime;
                            mcsIrWebProcessDto.CreateTs = currentDateTime;
                            // The request starts in status "INP", the status later changed to
                            // FormTypeIndicator.CLS by the credential close methods above.
                            mcsIrWebProcessDto.StatusInd = "INP";
                            mcsIrWebProcessDto.SupTypeInd = SupplementType.CFN.ToString();
                            // When BaseJuris is "ID" the service location is the user's office; in
                            // every other jurisdiction it is copied from the fleet.
                            mcsIrWebProcessDto.SrvcLocation = StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") ? irpSessionContext.OfficeId : fleetDto.SrvcLocation;
                            if (irpSessionContext.IsTrailerFleet)
                                mcsIrWebProcessDto.AppTypeInd = "I";
                            else
                                mcsIrWebProcessDto.AppTypeInd = "N";
                            mcsIrWebProcessDto.OfficeId = irpSessionContext.getOfficeId();
                            mcsIrWebProcessDto.LastUpdUserid = irpSessionContext.getUserId();
                            _mcsIrWebProcessDao.insertMcsIrWebProcessDto(mcsIrWebProcessDto);
                            _irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_WEB_PROCESS, StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString()
                            , transLog, mcsIrWebProcessDto.getString());
                            // Uid1 is read back from the DTO after the insert; whether it holds a
                            // value depends on insertMcsIrWebProcessDto.
                            _activityLog.addActivityToLog(Utility.Standard.Util.Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), userId, irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), remoteAddr, ActivityTypeInd.EXT_SUBMIT.ToString(), mcsIrWebProcessDto.AccountNbr, (int)mcsIrWebProcessDto.FlNbr, (int)mcsIrWebProcessDto.FlExpCcyy, (int)mcsIrWebProcessDto.FlExpMm, (int)mcsIrWebProcessDto.SupNbr, mcsIrWebProcessDto.Uid1, mcsIrWebProcessDto.StatusInd, irpSessionContext);
                        }

                        // Written for internal and external users alike, so an external user's
                        // fleet gets two activity rows, EXT_SUBMIT and the CFN code table
                        // description.
                        _activityLog.addActivityToLog(Utility.Standard.Util.Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), userId, irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), remoteAddr,
                            oldSuppType, accountNbr, (int)fleetNbr, (int)expYear, (int)expMonth, (int)nextSuppNbr, 0, "", irpSessionContext);

                    }
                }
            }
            catch (Exception ex)
            {
                FromFleetFoundF = false;
                logger.fatal("Exception at SupplementQueryService.newSupplementForChangeName() while inserting Supplement : " + ex);
                throw new Exception("Exception at SupplementQueryService.newSupplementForChangeName() while inserting Supplement : " + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("exiting SupplementQueryService.newSupplementForChangeName()");
            return FromFleetFoundF;
        }

        /// <summary>
        /// Replaces a vehicle's identity within the supplement the context points at. It finds or
        /// creates the vehicle row for the new VIN, writes a new registrant with copies of the old
        /// owner addresses, then inserts two vehicle supplement rows cloned from the vehicle's
        /// latest one: a VCF row for the existing vehicle stamped with DelDt, and a VCT row for the
        /// new vehicle. Source keys come from the context, the target supplement from
        /// getSupplementNbr and the fallback source from getOldSupplementNbr. All writes, including
        /// documents and the optional override event, share one ReadCommitted scope.
        /// </summary>
        public void insertVehicleForVinCorrection(SessionContext irpSessionContext, VehicleSupplementDto vehiclesupplementDto, VehicleDto vehicleDto
           , string remoteAddr, List<DocumentsVo> documents, McsEventLogDto overrideEventDto, RegistrantDto registrantDto)
        {
            logger.debug("entering SupplementQueryService.insertVehicleForVinCorrection()");
            IrpTransLog _irpTransLog = this._irpTransLog;
            SessionContext sessionContext = irpSessionContext;
            string serializedState = "";
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                // The caller's vehicle supplement is serialized before any work, so the catch can
                // log the input even when the failure happens deep inside the transaction.
                serializedState = SerializationUtil.InvokeMethods(vehiclesupplementDto);

                string userId = irpSessionContext.getUserId();
                string suppType = irpSessionContext.getIrpFunction();
                int accNbr = irpSessionContext.getAccountNumber();
                short fleetNbr = irpSessionContext.getFleetNumber();
                short oldCurExpMo = irpSessionContext.getFleetExpMm();
                short oldCurExpCcYy = irpSessionContext.getFleetExpCcYy();
                short oldSuppNbr = irpSessionContext.getOldSupplementNbr();
                short nextSuppNbr = irpSessionContext.getSupplementNbr();
                // The transaction id is zeroed before any log entry, and every insertTransLog call
                // below reads it back from the context.
                irpSessionContext.setTransectionId(0);
                DateTime sysTs = DateTime.Now;
                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, options))
                {

                    // vehId ends up holding the id of whichever vehicle row the VIN resolves to,
                    // and is later stored on the registrant.
                    int vehId = 0;
                    //Get details to replicate old supplement for
                    FleetDto fleetDto = _fleetDao.fetchFleet(accNbr, fleetNbr, oldCurExpCcYy, oldCurExpMo);
                    VehicleSupplementDto oldVehSuppDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber()
                        , irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), vehiclesupplementDto.getVehId(), new string[] { }, new string[] { FormTypeIndicator.O.ToString(), FormTypeIndicator.I.ToString() });
                    // When no such row exists, the vehicle's row on the old supplement number is
                    // used; if that is also absent, oldVehSuppDto.getRegId() below throws and the
                    // catch wraps it.
                    if (oldVehSuppDto == null)
                    {
                        oldVehSuppDto = _vehicleSupplementDao.getVehicleSupplementDetails(accNbr, fleetNbr, oldCurExpCcYy, oldCurExpMo, oldSuppNbr, vehiclesupplementDto.getVehId());
                    }
                    // A null VIN is treated as an empty string for the lookup and for the insert.
                    string vin = vehicleDto.getVin() == null ? "" : vehicleDto.getVin();
                    VehicleDto vehDto = _vehicleDao.getVehicleDetails(vin);
                    // Three outcomes: no vehicle for the VIN creates a new vehicle id with its
                    // first sequence number; a vehicle whose details differ keeps its id and gets
                    // the next sequence number as a new row; an identical vehicle is reused with
                    // its own id, sequence and stored VIN and nothing is inserted.
                    // VehicleDto.Equals decides the middle case, so its definition sets which
                    // edits create a new sequence row.
                    if (vehDto == null)
                    {
                        vehId = _vehicleDao.getNewVehId();
                        vehicleDto.setVehId(vehId);
                        int seqNo = _vehicleDao.getNextSeqNoInVehID(vehId);

                        vehicleDto.setVin(vin);
                        vehicleDto.setSeqNo(seqNo);
                        vehicleDto.setLastUpdTs(sysTs);
                        vehicleDto.setLastUpdUserId(userId);
                        _vehicleDao.insertVehicle(vehicleDto);
                        _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH
                            , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), AppType.IVEH.ToString(), vehicleDto.getString());
                    }
                    else if (!vehicleDto.Equals(vehDto))
                    {
                        vehId = vehDto.getVehId();
                        vehicleDto.setVehId(vehId);
                        int seqNo = _vehicleDao.getNextSeqNoInVehID(vehId);
                        vehicleDto.setSeqNo(seqNo);
                        vehicleDto.setLastUpdTs(sysTs);
                        vehicleDto.setLastUpdUserId(userId);
                        _vehicleDao.insertVehicle(vehicleDto);
                        _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH
                            , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), AppType.IVEH.ToString(), vehicleDto.getString());
                    }
                    else
                    {
                        // The identical case writes no vehicle row and no log entry; the caller's
                        // DTO just takes the stored id, sequence and VIN so the VCT row below
                        // points at the existing vehicle.
                        vehId = vehDto.getVehId();
                        vehicleDto.setVehId(vehId);
                        int seqNo = vehDto.getSeqNo();
                        vehicleDto.setSeqNo(seqNo);
                        vin = vehDto.getVin();
                        vehicleDto.setVin(vin);
                    }

                    // getRegId issues the id for the new registrant; the registrantDto argument
                    // receives it and becomes the row inserted below.
                    int regId = _registrantDao.getRegId();
                    registrantDto.setRegId(regId);
                    // The registrant is attached to the target supplement number from the context
                    // and to the vehicle resolved above.
                    registrantDto.setSupNo(nextSuppNbr);
                    registrantDto.setVehId(vehId);
                    registrantDto.setTmpAuthNbr("");
                    // Temporary authority, registration and cab card issue dates are reset to
                    // DateTime.MinValue on the new registrant instead of coming from the caller's
                    // DTO.
                    registrantDto.setTmpAuthIssDt(DateTime.MinValue);
                    registrantDto.setTmpAuthEffDt(DateTime.MinValue);
                    registrantDto.setTmpAuthExpDt(DateTime.MinValue);
                    registrantDto.setLastUpdUserId(userId);
                    registrantDto.setRegIssDt(DateTime.MinValue);
                    registrantDto.setCabCardIssDt(DateTime.MinValue);
                    registrantDto.PermitIssueDt = DateTime.MinValue;
                    registrantDto.PortLocation = !string.IsNullOrWhiteSpace(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                    registrantDto.BadgeNumber = !string.IsNullOrWhiteSpace(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                    // The NAIC number comes from looking up the insurer by the registrant's
                    // company name; with no match the value stored is 0.
                    int insuranceCompnayNAICNbr = 0;
                    var insuranceProvider = _fleetDao.getInsuranceProviderByCompanyName(registrantDto.getInsuranceComName());
                    if (insuranceProvider != null)
                    {
                        insuranceCompnayNAICNbr = insuranceProvider.NAIC_NO;
                    }
                    registrantDto.NaicNbr = insuranceCompnayNAICNbr;

                    _registrantDao.insertRegistrant(registrantDto);
                    _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG
                        , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), AppType.IVEH.ToString(), registrantDto.getString());

                    // Owner addresses are read from the registrant of the source vehicle
                    // supplement, not the new one, and each found row is inserted again under the
                    // new reg id; an address type with no row is skipped.
                    McsIrRegOwnerAddrDto pDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(AddressTypeInd.P.ToString(), oldVehSuppDto.getRegId());

                    McsIrRegOwnerAddrDto mDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(AddressTypeInd.M.ToString(), oldVehSuppDto.getRegId());
                    if (pDto != null)
                    {
                        pDto.RegId = registrantDto.RegID;
                        pDto.LastUpdTs = DateTime.Now;
                        pDto.LastUpdUserid = irpSessionContext.UserId;
                        pDto.OfficeId = irpSessionContext.OfficeId;
                        pDto.WorkStationId = irpSessionContext.WorkstationId;
                        _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(pDto);
                        _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR
                            , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), AppType.IVEH.ToString(), pDto.getString());
                    }
                    if (mDto != null)
                    {
                        mDto.RegId = registrantDto.RegID;
                        mDto.LastUpdTs = DateTime.Now;
                        mDto.LastUpdUserid = irpSessionContext.UserId;
                        mDto.WorkStationId = irpSessionContext.WorkstationId;
                        _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(mDto);
                        _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR
                            , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), AppType.IVEH.ToString(), mDto.getString());
                    }

                    //Replicate veh
                    VehicleSupplementDto vehSuppDto = new VehicleSupplementDto(oldVehSuppDto);
                    // The first clone keeps the source vehicle id and sequence; below it is typed
                    // VCF, stamped with DelDt of the current time, and has its county amounts,
                    // county plate number and plate expiry cleared.
                    vehSuppDto.setSupNo(nextSuppNbr);
                    vehSuppDto.setLastUpdTs(sysTs);
                    vehSuppDto.setLastUpdUserId(userId);
                    vehSuppDto.OfficeId = irpSessionContext.OfficeId;

                    vehSuppDto.setSrvcTypeInd(SupplementType.VCF.ToString());
                    // SrvcTransId is the context's transaction id converted to int, the same value
                    // the log rows read.
                    vehSuppDto.setSrvcTransId(Convert.ToInt32(irpSessionContext.getTransectionId()));
                    vehSuppDto.DelDt = sysTs;
                    // The transfer-from fields record the account, fleet, expiry and old
                    // supplement number of the source on both clones.
                    vehSuppDto.setTfrFrmAcNbr(accNbr);
                    vehSuppDto.setTfrFrmFleetNbr(fleetNbr);
                    vehSuppDto.setTfrFrmFleetCcYy(oldCurExpCcYy);
                    vehSuppDto.setTfrFrmFleetMm(oldCurExpMo);
                    vehSuppDto.setTfrFrmSupNbr(oldSuppNbr);
                    vehSuppDto.OfficeId = sessionContext.OfficeId;
                    vehSuppDto.WorkStationId = sessionContext.WorkstationId;
                    vehSuppDto.CountyCreditConsumedAmt = 0.00M;
                    vehSuppDto.CntyStateCreditConAmt = 0.00M;
                    vehSuppDto.CntyFee = 0.00M;
                    vehSuppDto.CntyStateAmt = 0.00M;
                    vehSuppDto.CntyStateCreditAmt = 0.00M;
                    vehSuppDto.CNTYCreditAmt = 0.00M;
                    vehSuppDto.CntyPlateNbr = string.Empty;
                    vehSuppDto.CntyPlateExpDT = DateTime.MinValue;
                    vehSuppDto.PortLocation = !string.IsNullOrWhiteSpace(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                    vehSuppDto.BadgeNumber = !string.IsNullOrWhiteSpace(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                    _vehicleSupplementDao.insertVehicleSupplement(vehSuppDto);
                    _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString()
                         , AppType.IVEH.ToString(), vehSuppDto.getString());

                    // For BaseJuris "DC" fee rows are written for the VCF row unless the function
                    // is "VCV", and for the VCT row below in every case.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC") && !StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "VCV"))
                    {
                        _iVehicleCommandService.FillandinsertVehSuppFee(vehSuppDto, irpSessionContext, irpSessionContext.getTransectionId());
                    }

                    // The second clone becomes the new vehicle: type VCT, the vehicle id and
                    // sequence resolved above, the new reg id, and temporary authority, fee
                    // override and assignment flags set to "N".
                    VehicleSupplementDto vehTransDto = new VehicleSupplementDto(oldVehSuppDto);
                    vehTransDto.setSupNo(nextSuppNbr);
                    vehTransDto.setLastUpdTs(sysTs);
                    vehTransDto.setLastUpdUserId(userId);
                    vehTransDto.OfficeId = irpSessionContext.OfficeId;
                    vehTransDto.setSrvcTypeInd(SupplementType.VCT.ToString());
                    vehTransDto.setVehId(vehicleDto.getVehId());
                    vehTransDto.setSeqNo(vehicleDto.getSeqNo());
                    vehTransDto.setTfrFrmAcNbr(accNbr);
                    vehTransDto.setTfrFrmFleetNbr(fleetNbr);
                    vehTransDto.setTfrFrmFleetCcYy(oldCurExpCcYy);
                    vehTransDto.setTfrFrmFleetMm(oldCurExpMo);
                    vehTransDto.setTfrFrmSupNbr(oldSuppNbr);
                    vehTransDto.setTmpAuthDaysNbr(0);
                    vehTransDto.setTmpAuthF("N");
                    vehTransDto.setLatePenaltyFlag("N");
                    vehTransDto.OfficeId = sessionContext.OfficeId;
                    vehTransDto.CabCardFeeOvrrdF = "N";
                    vehTransDto.PltFeeOvrrdF = "N";
                    vehTransDto.TearFeeOvrrd = "N";
                    vehTransDto.AdmF = "N";
                    vehTransDto.StickerFeeOverride = "N";
                    vehTransDto.CountyCreditConsumedAmt = 0.00M;
                    vehTransDto.CntyStateCreditConAmt = 0.00M;
                    vehTransDto.CntyFee = 0.00M;
                    vehTransDto.CntyStateAmt = 0.00M;
                    vehTransDto.CntyStateCreditAmt = 0.00M;
                    vehTransDto.CNTYCreditAmt = 0.00M;
                    vehTransDto.CntyPlateNbr = string.Empty;
                    vehTransDto.CntyPlateExpDT = DateTime.MinValue;
                    vehTransDto.ExistingPlateF = "N";
                    vehTransDto.ExistingPlateNbr = string.Empty;
                    // A NewPlateF of "A" on the source is stored as "N"; any other value stays as
                    // cloned.
                    if (StringUtil.equalsIgnoreCase(oldVehSuppDto.getNewPlateF(), "A"))
                    {
                        vehTransDto.setNewPlateF("N");
                    }
                    // NewStkrF is "Y" only when the source has NewPlateF "Y" and the fleet is not
                    // a permanent trailer fleet, so a source value of "A" also yields "N" here.
                    if(StringUtil.equalsIgnoreCase(oldVehSuppDto.getNewPlateF(), "Y")
                        && !StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                    {
                        vehTransDto.NewStkrF = "Y";
                    }
                    else
                    {
                        vehTransDto.NewStkrF = "N";
                    }

                    vehTransDto.InvAssignf = "N";
                    vehTransDto.StkrAssignF = "N";
                    // The VCT row is the one tied to the newly inserted registrant; the VCF row
                    // keeps the source row's reg id.
                    vehTransDto.setRegId(regId);
                    vehTransDto.setSrvcTransId(Convert.ToInt32(irpSessionContext.getTransectionId()));
                    vehTransDto.TitleF = "N";
                    // Inspection, re-inspection, late and parking fees, with their originals and
                    // overrides, and the new VIN's override flag come from the caller's vehicle
                    // supplement rather than the copied row.
                    vehTransDto.VINOverrideF = vehiclesupplementDto.VINOverrideF;
                    vehTransDto.InspectionFee = vehiclesupplementDto.InspectionFee;
                    vehTransDto.ReInspectionFee = vehiclesupplementDto.ReInspectionFee;
                    vehTransDto.LateInspectionFee = vehiclesupplementDto.LateInspectionFee;
                    vehTransDto.ParkingFee = vehiclesupplementDto.ParkingFee;
                    vehTransDto.OriginalInspectionFee = vehiclesupplementDto.OriginalInspectionFee;
                    vehTransDto.OriginalReInspectionFee = vehiclesupplementDto.OriginalReInspectionFee;
                    vehTransDto.OriginalLateInspectionFee = vehiclesupplementDto.OriginalLateInspectionFee;
                    vehTransDto.InspectionFeeOvrrd = vehiclesupplementDto.InspectionFeeOvrrd;
                    vehTransDto.ReInspectionFeeOvrrd = vehiclesupplementDto.ReInspectionFeeOvrrd;
                    vehTransDto.LateInspectionFeeOvrrd = vehiclesupplementDto.LateInspectionFeeOvrrd;
                    vehTransDto.PortLocation = !string.IsNullOrWhiteSpace(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                    vehTransDto.BadgeNumber = !string.IsNullOrWhiteSpace(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                    _vehicleSupplementDao.insertVehicleSupplement(vehTransDto);
                    _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString()
                         , AppType.IVEH.ToString(), vehTransDto.getString());

                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        _iVehicleCommandService.FillandinsertVehSuppFee(vehTransDto, irpSessionContext, irpSessionContext.getTransectionId());
                    }

                    // Documents are attached to the vehicle id written on the VCT row, whether
                    // that vehicle was created, given a new sequence or reused.
                    _iVehicleCommandService.insertUpdateDocuments(documents, irpSessionContext, vehicleDto.getVehId(), string.Empty);

                    // The override event is optional and written only when the caller passes one.
                    if (overrideEventDto != null)
                    {
                        _iMcsEventLogCommandService.insertMcsEventLogDto(overrideEventDto, irpSessionContext);
                    }

                    //Insert into MCS_IR_ACTIVITY table
                    string activityType = "SRV_VCT";

                    // This addActivityToLog overload takes no supplement number, vehicle id or
                    // status; the account, fleet and expiry come from the VCT row.
                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.getUserId(), irpSessionContext.getOfficeId(),
                        irpSessionContext.getWorkstationId(), remoteAddr,
                        activityType, vehTransDto.AccountNo, (int)vehTransDto.FleetNo, (int)vehTransDto.FltExpYr, (int)vehTransDto.FltExpM, irpSessionContext);
                    trans.Complete();
                } //end using
            }
            catch (Exception ex)
            {
                // The serialized input goes on its own fatal line before the exception, so the
                // state in force at the failure is kept even if the message is truncated.
                logger.fatal("SupplementQueryService.insertVehicleForVinCorrection() - Data before error : " + serializedState);
                logger.fatal("Exception at SupplementQueryService.insertVehicleForVinCorrection() while inserting Supplement : " + ex);
                throw new Exception("Exception at SupplementQueryService.insertVehicleForVinCorrection() while inserting Supplement : " + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("exiting SupplementQueryService.insertVehicleForVinCorrection()");
        }

        /// <summary>
        /// Transfers the active vehicles of the fleet into the renewed fleet year.
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="fleetDto"></param>
        /// <param name="vehmcsDocumentDtoList"></param>
        /// <param name="vehmcsDocumentRelIrpDtoList"></param>
        /// <param name="sessionDocumentVo"></param>
        /// <returns></returns>
        public int transferVehicleToNewYear(SessionContext irpSessionContext, FleetDto fleetDto, List<McsDocumentDto> vehmcsDocumentDtoList, List<McsDocumentRelIrpDto> vehmcsDocumentRelIrpDtoList
            , SessionDocumentVo sessionDocumentVo)
        {

            // Runs once per active vehicle of the old fleet year, each vehicle in its own
            // ReadCommitted scope that is completed before the next starts, so a failure stops the
            // loop with the earlier vehicles' scopes already completed. The target year, month and
            // supplement come from the context's current fleet keys, the source year and month
            // from getOldFleetExpCcYy and getOldFleetExpMm. fleetDto carries the new fleet values
            // that insurance, USDOT and TIN changes are compared against. The method returns 0
            // whenever it returns.
            logger.debug("Entering SupplementQueryService.transferVehicleToNewYear()");

            FleetVehicleDto[] fleetVehicleDtos = null;
            IrpTransLog _irpTransLog = this._irpTransLog;
            int transid = 0;
            DateTime sysTs = DateTime.Now;
            int accNo = Convert.ToInt32(irpSessionContext.getAccountNumber());
            short fltNo = irpSessionContext.getFleetNumber();
            short newFltExpCcYy = irpSessionContext.getFleetExpCcYy();
            short newFltExpMm = irpSessionContext.getFleetExpMm();
            short suppNbr = irpSessionContext.getSupplementNbr();
            string userId = irpSessionContext.getUserId();
            short oldFltExpCcYy = irpSessionContext.getOldFleetExpCcYy();
            short oldFltExpMm = irpSessionContext.getOldFleetExpMm();
            IVehicleQueryService _iVehicleQueryService = this._iVehicleQueryService;
            try
            {
                string suppType = null;
                // The numbered "insertFleet" info markers trace progress through this method; the
                // last number in the log shows how far a run got.
                logger.info("insertFleet - 24");
                fleetVehicleDtos = _fleetVehicleDao.fetchActiveVehicle(accNo, fltNo, oldFltExpCcYy, oldFltExpMm);
                FleetDto oldFleetDto = _fleetDao.fetchFleet(accNo, fltNo, oldFltExpCcYy, oldFltExpMm);

                logger.info("insertFleet - 25");
                // suppType stays null for any function other than RWC and RNC, and that value is
                // written as SrvcTypeInd on every copied vehicle supplement.
                if (irpSessionContext.getIrpFunction().Equals(SupplementType.RWC.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    suppType = SupplementType.RWC.ToString();

                }
                else if (irpSessionContext.getIrpFunction().Equals(SupplementType.RNC.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    suppType = SupplementType.RNC.ToString();

                }

                bool mailingAddrChangeF = false;
                // For RWC and RNC the mailing address of the old year is compared with the address
                // already stored for the new year; the flag matters only for trailer fleets under
                // RWC, where it decides whether the cab card issue date is cleared.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { SupplementType.RWC.ToString(), SupplementType.RNC.ToString() }))
                {
                    //Check if Mailing Address Is Changed From Database
                    if (oldFleetDto != null)
                    {
                        logger.info("insertFleet - 26");
                        AddressDto oldFltAddress = _iAddressQueryService.getAddress(StringUtil.ConvertToInt((int?)oldFleetDto.AccountNbr), AddressTypeInd.M.ToString(), AddressRelatedToInd.I.ToString(), Convert.ToInt16(oldFleetDto.FleetNbr), Convert.ToInt16(oldFleetDto.FltExpYear));
                        AddressDto currentFltAddress = _iAddressQueryService.getAddress(StringUtil.ConvertToInt((int?)oldFleetDto.AccountNbr), AddressTypeInd.M.ToString(), AddressRelatedToInd.I.ToString(), Convert.ToInt16(oldFleetDto.FleetNbr), newFltExpCcYy);
                        // A null address is compared as an empty AddressDto instead of throwing;
                        // how two unset fields compare is decided by StringUtil.equals.
                        oldFltAddress = oldFltAddress != null ? oldFltAddress : new AddressDto();
                        currentFltAddress = currentFltAddress != null ? currentFltAddress : new AddressDto();

                        if (!StringUtil.equals(oldFltAddress.Line1, currentFltAddress.Line1) || !StringUtil.equals(oldFltAddress.Line2, currentFltAddress.Line2) || !StringUtil.equals(oldFltAddress.CityDesc, currentFltAddress.CityDesc)
                            || !StringUtil.equals(oldFltAddress.JUR, currentFltAddress.JUR) || !StringUtil.equals(oldFltAddress.CountyDesc, currentFltAddress.CountyDesc) || !StringUtil.equals(oldFltAddress.Country, currentFltAddress.Country)
                            || !StringUtil.equals(oldFltAddress.ZIP, currentFltAddress.ZIP))
                        {
                            mailingAddrChangeF = true;
                        }
                        logger.info("insertFleet - 27");
                    }
                }

                // The new supplement's effective date is read once and stamped on every copied
                // vehicle supplement.
                DateTime newSupEffDate = _supplementDao.getSuppEffDate(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(),
                    irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                // The transaction id is read once here and used for the registrant, vehicle
                // supplement and fee rows of every vehicle.
                transid = irpSessionContext.getTransectionId();

                logger.info("insertFleet - 28");
                bool insuranceChangeF = false;
                bool FmcsaPokeF = false;
                // insuranceChangeF needs a difference in company, policy or expiry date between
                // the new and old fleet and the fleet's ChangeVehInsComp set to Constants.YES;
                // expiry dates are compared through their ToString text.
                if ((!StringUtil.equalsIgnoreCase(fleetDto.getInsuranceComName(), oldFleetDto.getInsuranceComName()) || !StringUtil.equalsIgnoreCase(fleetDto.getInsurancePolicyNo(), oldFleetDto.getInsurancePolicyNo())
                    || !StringUtil.equalsIgnoreCase(fleetDto.InsExpDt.ToString(), oldFleetDto.InsExpDt.ToString())) && StringUtil.equalsIgnoreCase(fleetDto.getChangeVehInsComp(), Constants.YES))
                {
                    insuranceChangeF = true;
                }
                // USDOT and TIN propagation is enabled for RWC and CFN only.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(),
                    new string[] { SupplementType.RWC.ToString(), SupplementType.CFN.ToString() }))
                {
                    FmcsaPokeF = true;
                }

                // The null test sits in the loop condition, so a null vehicle array simply runs no
                // iterations and the method returns 0.
                for (int i = 0; fleetVehicleDtos != null && i < fleetVehicleDtos.Length; i++)
                {
                    TransactionOptions options = new TransactionOptions();
                    options.IsolationLevel = IsolationLevel.ReadCommitted;
                    options.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
                    // A fresh options object and scope per vehicle keep each vehicle's timeout and
                    // commit separate from the others.
                    using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, options))
                    {
                        logger.info("insertFleet - 29");
                        FleetVehicleDto fltVehicleDto = null;
                        fltVehicleDto = fleetVehicleDtos[i];
                        int oldRegId = fltVehicleDto.getRegId();
                        int seqNo = fltVehicleDto.getSeqNo();
                        int vehId = fltVehicleDto.getVehId();
                        int transSeqNo = 0;

                        RegistrantDto registrantDto = null;
                        // The registrant and both owner addresses are read from the vehicle's
                        // old-year registration; the registrant DTO is then reused as the new row
                        // under a fresh id.
                        registrantDto = _registrantDao.fetchRegistrantDetails(oldRegId);//Fetch Registration Details
                        VehicleSupplementDto oldvehicleSupplementDto = null;
                        // The vehicle supplement to copy is the vehicle's row in the old fleet
                        // year for this vehicle id and sequence.
                        oldvehicleSupplementDto = _vehicleSupplementDao.prevVehSupDtoForWtGrpNoRenewal(accNo, fltNo, oldFltExpCcYy, oldFltExpMm, vehId, seqNo);
                        VehicleSupplementDto vehicleSupplementDto = new VehicleSupplementDto(oldvehicleSupplementDto);


                        McsIrRegOwnerAddrDto pDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(AddressTypeInd.P.ToString(), registrantDto.getRegId());
                        McsIrRegOwnerAddrDto mDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(AddressTypeInd.M.ToString(), registrantDto.getRegId());
                        // transSeqNo is the id issued for the new registrant; it is also set as
                        // RegId on the new vehicle supplement so that row refers to the new
                        // registrant.
                        transSeqNo = _registrantDao.getRegId();

                        registrantDto.setCcPermnentF("N");
                        // The registrant moves to the new fleet expiry year and month and the
                        // context's supplement, with its effective date set to now.
                        registrantDto.setFltExpCcYy(irpSessionContext.getFleetExpCcYy());
                        registrantDto.setFltExpMm(irpSessionContext.getFleetExpMm());
                        registrantDto.setRegId(transSeqNo);
                        registrantDto.setSupNo(irpSessionContext.getSupplementNbr());
                        registrantDto.setRegEffDt(DateTime.Now);
                        registrantDto.setVehId(vehId);
                        registrantDto.setLastUpdUserId(userId);
                        registrantDto.setLastUpdTs(sysTs);
                        registrantDto.OfficeId = irpSessionContext.OfficeId;

                        registrantDto.setTmpAuthEffDt(DateTime.MinValue);
                        registrantDto.setTmpAuthExpDt(DateTime.MinValue);
                        registrantDto.setTmpAuthIssDt(DateTime.MinValue);
                        registrantDto.PortLocation = !string.IsNullOrWhiteSpace(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                        registrantDto.BadgeNumber = !string.IsNullOrWhiteSpace(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                        //For Shipment manloaded
                        registrantDto.LcsPlateStatus = "";
                        registrantDto.CabCardNbr = "";

                        //Do not Clear cabcard no For trailer fleet if mailing address is not changed.
                        if (!irpSessionContext.IsTrailerFleet || !irpSessionContext.getIrpFunction().Equals(SupplementType.RWC.ToString()) || mailingAddrChangeF)
                            registrantDto.setCabCardIssDt(DateTime.MinValue);

                        // Shipment date, registration issue date, temporary authority number and
                        // GATitleInd are reset on every vehicle, unlike the cab card issue date
                        // above.
                        registrantDto.setShipmentDt(DateTime.MinValue);
                        registrantDto.RegIssueDate = DateTime.MinValue;
                        registrantDto.setTmpAuthNbr("");
                        registrantDto.GATitleInd = "N";
                        // When the fleet-level insurance changed, the vehicle takes the new
                        // company, policy and expiry if any one of its three values matches the
                        // old fleet's, compared trimmed and case-insensitively; a vehicle that
                        // differs from the old fleet in all three keeps its own insurance.
                        if (insuranceChangeF)
                        {
                            #region Insurance Related
                            if ((StringUtil.equalsIgnoreCase(oldFleetDto.getInsuranceComName().Trim(), registrantDto.getInsuranceComName().Trim()) ||
                          StringUtil.equalsIgnoreCase(oldFleetDto.getInsurancePolicyNo().Trim(), registrantDto.getInsurancePolicyNo().Trim()) ||
                          StringUtil.equalsIgnoreCase(oldFleetDto.InsExpDt.ToString(), registrantDto.InsuranceExpiryDate.ToString())) &&
                          StringUtil.equalsIgnoreCase(fleetDto.getChangeVehInsComp(), Constants.YES))
                            {
                                registrantDto.setInsuranceComName(fleetDto.getInsuranceComName());
                                registrantDto.setInsurancePolicyNo(fleetDto.getInsurancePolicyNo());
                                registrantDto.InsuranceExpiryDate = fleetDto.InsExpDt;

                            }
                            #endregion
                        }

                        // With ChangeVehUsdotTin set to Constants.YES, USDOT and TIN are replaced
                        // independently, each only where the vehicle still carries the old fleet's
                        // value.
                        if (FmcsaPokeF)
                        {
                            #region FMCSA Related
                            if (StringUtil.equalsIgnoreCase(fleetDto.ChangeVehUsdotTin, Constants.YES))
                            {
                                if (oldFleetDto.getUsdotNbr() == registrantDto.getUsdotNo())
                                {
                                    registrantDto.setUsdotNo(fleetDto.getUsdotNbr());
                                }
                                if (oldFleetDto.getTinNbr() == registrantDto.getTin())
                                {
                                    registrantDto.setTin(fleetDto.getTinNbr());
                                }
                            }
                            #endregion
                        }

                        // Under RWC, a sessionDocumentVo whose OverLengthPermit is set to anything
                        // but "Y" turns SpecialPMTF off; a null vo or a null permit leaves the
                        // copied value.
                        if (irpSessionContext.getIrpFunction().Equals(SupplementType.RWC.ToString()))
                        {
                            if (sessionDocumentVo != null && sessionDocumentVo.OverLengthPermit != null && sessionDocumentVo.OverLengthPermit != YorN.Y.ToString())
                            {
                                registrantDto.SpecialPMTF = "N";
                            }

                        }

                        logger.info("insertFleet - 30");

                        // The query service's result for the old-year row becomes the row to
                        // insert; the setters that follow retarget it to the new year, supplement,
                        // transaction and type.
                        vehicleSupplementDto = _iSupplementQueryService.resetDocumentCollectionFlagForRenewal(oldvehicleSupplementDto);
                        vehicleSupplementDto.setFltExpCcYy(newFltExpCcYy);
                        vehicleSupplementDto.setFltExpMm(newFltExpMm);
                        vehicleSupplementDto.setSupNo(irpSessionContext.getSupplementNbr());
                        vehicleSupplementDto.setSrvcTransId(transid);
                        vehicleSupplementDto.setSrvcTypeInd(suppType);
                        vehicleSupplementDto.setCreateTs(sysTs);
                        vehicleSupplementDto.setCreateUserId(irpSessionContext.getUserId());
                        vehicleSupplementDto.setLastUpdUserId(irpSessionContext.getUserId());
                        vehicleSupplementDto.setLastUpdTs(sysTs);
                        vehicleSupplementDto.OfficeId = irpSessionContext.OfficeId;
                        vehicleSupplementDto.setVehSupEffDt(newSupEffDate);
                        // The RWC jurisdiction rules below run after this call and set NewPlateF
                        // and NewStkrF themselves on most branches.
                        _iSupplementQueryService.setPlateStickerFlagForRenewal(vehicleSupplementDto, registrantDto, irpSessionContext.IsTrailerFleet, irpSessionContext.IrpFunction);
                        vehicleSupplementDto.setRegId(transSeqNo);
                        vehicleSupplementDto.setTmpAuthF("N");
                        vehicleSupplementDto.setTmpAuthDaysNbr(0);
                        vehicleSupplementDto.setBackMonthQ(0);
                        vehicleSupplementDto.setBackWgt(0);
                        vehicleSupplementDto.setCntyWgt(0);
                        vehicleSupplementDto.setCreditMm(0);
                        vehicleSupplementDto.setCntyPlateNbr(string.Empty);
                        vehicleSupplementDto.setCntyPlateType(string.Empty);
                        vehicleSupplementDto.setDelReasonInd("");
                        vehicleSupplementDto.CNTYCreditAmt = 0.00M;
                        vehicleSupplementDto.CountyCreditConsumedAmt = 0.00M;
                        vehicleSupplementDto.TaxAdjAmount = 0.00M;
                        vehicleSupplementDto.ForReporting = string.Empty;
                        vehicleSupplementDto.ChargeReplaceValueStickerF = "N";
                        vehicleSupplementDto.StickerFeeOverride = "N";
                        vehicleSupplementDto.ChargeReplaceVehiclePermitF = "N";
                        vehicleSupplementDto.CntyStateAmt = 0.00M;
                        vehicleSupplementDto.CntyStateCreditAmt = 0.00M;
                        vehicleSupplementDto.CntyStateCreditConAmt = 0.00M;
                        vehicleSupplementDto.CntyFee = 0.00M;
                        vehicleSupplementDto.CntyPlateExpDT = DateTime.MinValue;
                        vehicleSupplementDto.CntyPlateNbr = string.Empty;
                        vehicleSupplementDto.ExistingPlateNbr = string.Empty;
                        vehicleSupplementDto.ExistingPlateF = string.Empty;
                        vehicleSupplementDto.CntyPlateNbr = string.Empty;
                        // County, tax adjustment, HST, mileage and inspection amounts are zeroed,
                        // so no amount charged on the old-year row carries into the new one.
                        vehicleSupplementDto.VINOverrideF = "N";

                        //NIRF FEE,  NIRC Fee and Late Fee
                        vehicleSupplementDto.InspectionFee = 0.00M;
                        vehicleSupplementDto.OriginalInspectionFee = 0.00M;
                        vehicleSupplementDto.ReInspectionFee = 0.00M;
                        vehicleSupplementDto.OriginalReInspectionFee = 0.00M;
                        vehicleSupplementDto.LateInspectionFee = 0.00M;
                        vehicleSupplementDto.OriginalLateInspectionFee = 0.00M;
                        vehicleSupplementDto.ParkingFee = 0.00M;
                        vehicleSupplementDto.Mileage = 0;
                        // Only RWC clears the fee overrides and assignment flags and recomputes
                        // the plate and sticker flags; for RNC the flags stand as set so far,
                        // apart from the trailer-fleet sticker rule below.
                        if (irpSessionContext.getIrpFunction().Equals(SupplementType.RWC.ToString(), StringComparison.OrdinalIgnoreCase))
                        {

                            VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehId, seqNo);
                            vehicleSupplementDto.CntyUseTaxExempt = "N";
                            vehicleSupplementDto.PltFeeOvrrdF = "N";
                            vehicleSupplementDto.CabCardFeeOvrrdF = "N";
                            vehicleSupplementDto.TearFeeOvrrd = "N";
                            vehicleSupplementDto.InvAssignf = "N";
                            vehicleSupplementDto.StkrAssignF = "N";
                            vehicleSupplementDto.InspectionFeeOvrrd = "N";
                            vehicleSupplementDto.ReInspectionFeeOvrrd = "N";
                            vehicleSupplementDto.LateInspectionFeeOvrrd = "N";
                            vehicleSupplementDto.AdmF = "N";
                            vehicleSupplementDto.MileageType = string.Empty;
                            vehicleSupplementDto.ActualDistanceVerified = "N";
                            // A CredencialAssignment is resolved from the container and
                            // initialised with the context for each vehicle, then asked for the
                            // inventory year of the registrant's plate type against the new
                            // fleet's expiry year.
                            CredencialAssignment credentialAssignment = _iUnityContainer.Resolve<CredencialAssignment>();
                            credentialAssignment.Init(irpSessionContext);
                            short inventoryYear = credentialAssignment.GetInventoryYear(registrantDto.PlateType, fleetDto.FltExpYear);
                            logger.info("insertFleet - 31");
                            // With BaseJuris "WY" the sticker is always new. The plate is new,
                            // with the registrant's plate number and year cleared, when the
                            // inventory year equals the fleet expiry year; otherwise the plate is
                            // kept when the registrant has a plate number and new when it has
                            // none.
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY") && StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), SupplementType.RWC.ToString()))
                            {
                                vehicleSupplementDto.NewStkrF = "Y";
                                if (inventoryYear == fleetDto.FltExpYear)
                                {
                                    vehicleSupplementDto.NewPlateF = "Y";
                                    registrantDto.PlateNbr = string.Empty;
                                    registrantDto.PlateCcYy = string.Empty;
                                }
                                else if (StringUtil.isNotBlank(registrantDto.PlateNbr))
                                {
                                    vehicleSupplementDto.NewPlateF = "N";
                                }
                                else
                                {
                                    vehicleSupplementDto.NewPlateF = "Y";
                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), SupplementType.RWC.ToString()) &&
                               StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "WV", "DC" }))
                            {
                                // For "WV" and "DC" a plate is ordered only when the registrant
                                // has no plate number, and a sticker always.
                                if (StringUtil.isNotBlank(registrantDto.PlateNbr))
                                {
                                    vehicleSupplementDto.NewPlateF = "N";
                                }
                                else
                                {
                                    vehicleSupplementDto.NewPlateF = "Y";
                                }
                                vehicleSupplementDto.NewStkrF = "Y";
                            }
                            else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), SupplementType.RWC.ToString()) && (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID", "AB", "BC" })))
                            {
                                // In demo mode or for "ID", "AB" and "BC", a new plate and sticker
                                // are set and the plate cleared when TrlLstFeeCcYy, read as a
                                // number, is below the fleet expiry year and
                                // Constants.AssignNewPlateduringRenewal is on. A value one below
                                // the expiry year qualifies and an equal value does not; in both
                                // cases the sticker is new.
                                if ((StringUtil.ConvertToInt(registrantDto.TrlLstFeeCcYy) < fleetDto.FltExpYear) && Constants.AssignNewPlateduringRenewal)
                                {
                                    vehicleSupplementDto.NewPlateF = "Y";
                                    vehicleSupplementDto.NewStkrF = "Y";
                                    registrantDto.PlateNbr = string.Empty;
                                    registrantDto.PlateCcYy = string.Empty;
                                }
                                else
                                {
                                    vehicleSupplementDto.NewPlateF = "N";
                                    vehicleSupplementDto.NewStkrF = "Y";
                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), SupplementType.RWC.ToString()) && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                            {
                                // For "ON" only the sticker is marked new and StkrAssignF is
                                // emptied; NewPlateF keeps its earlier value.
                                vehicleSupplementDto.NewStkrF = "Y";
                                vehicleSupplementDto.StkrAssignF = "";
                            }
                            else
                            {
                                // Every other jurisdiction orders neither a plate nor a sticker
                                // under RWC.
                                vehicleSupplementDto.NewPlateF = "N";
                                vehicleSupplementDto.NewStkrF = "N";
                            }
                        }
                        // A permanent trailer fleet never gets a new sticker, whatever the
                        // function or jurisdiction chose above.
                        if (StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                        {
                            vehicleSupplementDto.NewStkrF = "N";
                        }
                        // HST sale type, purchase location, taxable months and dealer numbers are
                        // cleared for every function.
                        vehicleSupplementDto.HstSalesTypeInd = " ";
                        vehicleSupplementDto.PurchLoc = "";
                        vehicleSupplementDto.TaxableM = 0;
                        vehicleSupplementDto.HstNbr = null;
                        vehicleSupplementDto.HstSellDealerNbr = null;
                        vehicleSupplementDto.HstSellDealerOvrNbr = null;
                        vehicleSupplementDto.HstBuyerDealerNbr = null;
                        vehicleSupplementDto.HstBuyerDealerOvrNbr = null;

                        // RWC runs FedVehDocumentForRenewal, which reads the supplement from the
                        // database and sets the federal use tax flag and ChngSupEffDTF on the row
                        // before it is inserted.
                        if (irpSessionContext.getIrpFunction().Equals(SupplementType.RWC.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            logger.info("insertFleet - 32");
                            List<DocumentsVo> documentVos = new List<DocumentsVo>();
                            FedVehDocumentForRenewal(vehicleSupplementDto, registrantDto, irpSessionContext.IsIntrastateFleet);
                        }
                        logger.info("insertFleet - 37");

                        // A registrant with GrossWgtKgs of 0 gets a weight computed from its
                        // weight group on the new supplement and the base jurisdiction before
                        // insert.
                        if (registrantDto.GrossWgtKgs == 0)
                        {
                            int GVW = _iVehicleSupplementCommandSevice.getGVW(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.SuppNo, registrantDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);
                            registrantDto.GrossWgtKgs = GVW;
                        }
                        
                        // Insert order is registrant, then its owner addresses, then the vehicle
                        // supplement carrying the new reg id, each followed by its log row.
                        _registrantDao.insertRegistrant(registrantDto);
                        _irpTransLog.insertTransLog(irpSessionContext, transid, DBTablesNames.MCS_IR_REG
                            , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), TransLog.BLANK, registrantDto.getString());
                        logger.info("insertFleet - 38");

                        if (pDto != null)
                        {
                            pDto.RegId = registrantDto.RegID;
                            pDto.LastUpdTs = DateTime.Now;
                            pDto.LastUpdUserid = irpSessionContext.UserId;
                            pDto.WorkStationId = irpSessionContext.WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(pDto);
                            _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR
                                , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), TransLog.BLANK, pDto.getString());
                            logger.info("insertFleet - 39");
                        }
                        if (mDto != null)
                        {
                            mDto.RegId = registrantDto.RegID;
                            mDto.LastUpdTs = DateTime.Now;
                            mDto.LastUpdUserid = irpSessionContext.UserId;
                            mDto.WorkStationId = irpSessionContext.WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(mDto);
                            _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR
                                , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), TransLog.BLANK, mDto.getString());
                            logger.info("insertFleet - 40");
                        }
                        _vehicleSupplementDao.insertVehicleSupplement(vehicleSupplementDto);
                        logger.info("insertFleet - 41");
                        _irpTransLog.insertTransLog(irpSessionContext, transid, DBTablesNames.MCS_IR_VEH_SUPP
                            , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), TransLog.BLANK, vehicleSupplementDto.getString());

                        // Fee rows exist only for BaseJuris "DC" and are keyed to the same
                        // transaction id as the vehicle supplement.
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                        {
                            _iVehicleCommandService.FillandinsertVehSuppFee(vehicleSupplementDto, irpSessionContext, transid);
                        }


                        // The activity row uses the IP address held on the context and the new
                        // fleet keys from fleetDto, one row per vehicle.
                        string ipAddress = irpSessionContext.IPAddress;
                        string activityType = "SRV_RWC";

                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.getUserId(), irpSessionContext.getOfficeId(),
                            irpSessionContext.getWorkstationId(), ipAddress,
                            activityType, fleetDto.getAccountNbr(), (int)fleetDto.getFleetNbr(), (int)fleetDto.getFltExpYear(), (int)fleetDto.getFltExpMonth(), irpSessionContext);
                        logger.info("insertFleet - 42");

                        // Completing here commits this vehicle alone; the next iteration opens a
                        // fresh scope with its own timeout.
                        trans.Complete();
                    }//end using
                }
                logger.info("insertFleet - 43");
            }
            catch (Exception ex)
            {
                // Only the failing vehicle's scope is rolled back; the message does not say which
                // vehicle failed, so the numbered info markers are the guide.
                logger.fatal("Exception at SupplementQueryService.transferVehicleToNewYear() while transfering Supplement : " + ex);
                throw new Exception("Exception at SupplementQueryService.transferVehicleToNewYear() while transfering Supplement : " + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting SupplementQueryService.transferVehicleToNewYear()");
            return 0;
        }

        #region documents
        /// <summary>
        /// Sets the federal vehicle use tax flag and ChngSupEffDTF on a vehicle supplement from the
        /// supplement it belongs to, which is read from the database, so that supplement row must
        /// already exist. For fleets that are not intrastate, the vehicle counts as light when
        /// every jurisdiction in the previous year's mileage stays under 55000 for its weight
        /// group, using the jurisdiction's selection row when present and the group's maximum gross
        /// weight otherwise. There is no catch, so exceptions reach the caller unwrapped.
        /// </summary>
        public void FedVehDocumentForRenewal(VehicleSupplementDto vehicleSupplementDto, RegistrantDto registrantDto, bool isIntrastateFleet)
        {
            try
            {
                SupplementDto supplementDto = _supplementDao.getSupplement(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
                // Both flags are read from the supplement, not from the vehicle row; Mcs150F is
                // applied whatever the fleet type.
                string mcs150Form = supplementDto.getMcs150F();
                string useTaxExemptInd = supplementDto.getFedVehUseTaxF();
                if (!isIntrastateFleet)
                {
                    // The weight group is looked up by the registrant's group number on this
                    // supplement; its maximum gross weight covers jurisdictions that have no
                    // selection row.
                    WeightGroupDto weightGroupDto = _weightGroupDao.fetchWeightGroup(Convert.ToInt32(supplementDto.getAccountNbr()), supplementDto.getFltNbr(), registrantDto.getWgtGrpNo(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr());
                    int validStates = 0;
                    MileageDto[] mileageDtosList = null;
                    // Mileage comes from the year before the supplement's expiry year, same month.
                    mileageDtosList = _mileageDao.searchMileageForRenewal(Convert.ToInt32(supplementDto.getAccountNbr()), supplementDto.getFltNbr(), Convert.ToInt16(supplementDto.getFltExpCcYy() - 1), supplementDto.getFltExpMm());
                    int wgtQ = weightGroupDto.getMaxGrossWgtQ();
                    foreach (MileageDto mileageDto in mileageDtosList)
                    {
                        // Get weight group selection table listed all the states for a acc#-flt#-wgtgp# year.mm
                        WeightDto weightDto = _weightGroupSelectionDao.fetchWeightGroupSelection(Convert.ToInt32(supplementDto.getAccountNbr()), supplementDto.getFltNbr(), weightGroupDto.getWgtGroupNbr(),
                            mileageDto.getJur(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr());
                        // If the state is in the table and the weight is less than 55,000 add a count to validStates
                        if (weightDto != null)
                        {
                            // A selection row of 55000 or more marks the vehicle heavy at once.
                            if (weightDto.getWgtQ() < 55000)
                            {
                                validStates++;
                            }
                            else
                            {
                                // -1 can never equal a row count, so one heavy jurisdiction
                                // decides the result and the loop stops early.
                                validStates = -1;
                                break;
                            }
                        }
                        else
                        {
                            //If state is not in the weight group selection table check the weight in the weight group table
                            if (wgtQ < 55000)
                            {
                                // Jurisdictions with no selection row are judged by the group's
                                // maximum gross weight wgtQ against the same 55000 limit.
                                validStates++;
                            }
                            else
                            {
                                validStates = -1;
                                break;
                            }
                        }
                    }// End for Mileage
                    // validStates equals the mileage count only when every jurisdiction was under
                    // 55000: three rows weighing 40000, 50000 and 54999 give 3 == 3, while a 60000
                    // row anywhere sets -1 and stops the loop. An empty mileage array gives 0 == 0
                    // and also counts as all light.
                    if (validStates == mileageDtosList.Length)
                    {
                        // In the all-light case a supplement flag of ExemptedStatus C or S is
                        // copied trimmed, and anything else becomes N.
                        if (useTaxExemptInd.Trim() == ExemptedStatus.C.ToString() || useTaxExemptInd.Trim() == ExemptedStatus.S.ToString())
                        {
                            vehicleSupplementDto?.setFedVehUseTaxF(useTaxExemptInd.Trim());
                        }
                        else
                        {
                            vehicleSupplementDto?.setFedVehUseTaxF(YorN.N.ToString());
                        }
                    }
                    else
                    {
                        // With any heavy jurisdiction, C or S are still copied; otherwise the flag
                        // becomes O only when the supplement takes effect more than 60 days after
                        // the registrant's purchase date, so 90 days gives O and exactly 60 leaves
                        // the flag as it was.
                        if (useTaxExemptInd.Trim() == ExemptedStatus.C.ToString() || useTaxExemptInd.Trim() == ExemptedStatus.S.ToString())
                        {
                            vehicleSupplementDto?.setFedVehUseTaxF(useTaxExemptInd.Trim());
                        }
                        else
                        {
                            if (registrantDto != null && supplementDto.getSuppEffDate().Subtract(registrantDto.getPurDt()).Days > 60)
                            {
                                vehicleSupplementDto?.setFedVehUseTaxF(YorN.O.ToString());
                            }
                        }
                    }
                }
                // Runs for intrastate and interstate fleets alike: the supplement's Mcs150F,
                // trimmed, becomes ChngSupEffDTF.
                vehicleSupplementDto?.setChngSupEffDTF(mcs150Form.Trim());
            }
            finally
            {

            }
        }
        /// <summary>
        /// Builds the document checklist for a renewed vehicle. The HVUT entry comes first, with
        /// fedveh trimmed when one is given, else the session's FedVeh, else OUTSTANDING. Only RWC
        /// adds more: the session flags that are set when a sessionDocumentVo exists, fixed
        /// OUTSTANDING entries when it does not, then NOTREQUIRED entries for jurisdictions other
        /// than "DC" and extra ones for "CT". For example RWC in "DC" with no session vo gives
        /// HVUT, LSC, INR, IFC and TTL.
        /// </summary>
        private List<DocumentsVo> getDocumentVos(SessionContext context, SessionDocumentVo sessionDocumentVo, string fedveh = "")
        {
            List<DocumentsVo> docVos = new List<DocumentsVo>();
            if (fedveh.Equals(""))
            {
                // An empty fedveh selects the session value; a non-empty one overrides it, as the
                // second transferVehicleToNewYear overload does with the supplement's use tax
                // flag.
                docVos.Add(getListofDocumetVo(DocumentLabel.HVUT.ToString(), (sessionDocumentVo != null && sessionDocumentVo.FedVeh != null ? sessionDocumentVo.FedVeh : Constants.DocumentStatus.OUTSTANDING)));
            }
            else
            {
                docVos.Add(getListofDocumetVo(DocumentLabel.HVUT.ToString(), fedveh.Trim()));
            }

            if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), SupplementType.RWC.ToString()))
            {
                // With a session vo, each label is added only when its flag is non-null, and the
                // flag itself is the status.
                if (sessionDocumentVo != null)
                {
                    if (sessionDocumentVo.LeaseContractF != null)
                    {
                        docVos.Add(getListofDocumetVo(DocumentLabel.LSC.ToString(), sessionDocumentVo.LeaseContractF));
                    }
                    // In "DC" the inspection report, inspection fee compliance and title flags are
                    // used; elsewhere only the insurance flag.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        if (sessionDocumentVo.InspectionReportF != null)
                        {
                            docVos.Add(getListofDocumetVo(DocumentLabel.INR.ToString(), sessionDocumentVo.InspectionReportF));
                        }
                        if (sessionDocumentVo.InspectionFeeComplianceF != null)
                        {
                            docVos.Add(getListofDocumetVo(DocumentLabel.IFC.ToString(), sessionDocumentVo.InspectionFeeComplianceF));
                        }
                        if (sessionDocumentVo.TitleDocumentF != null)
                        {
                            docVos.Add(getListofDocumetVo(DocumentLabel.TTL.ToString(), sessionDocumentVo.TitleDocumentF));
                        }

                    }
                    else
                    {
                        if (sessionDocumentVo.InsuranceDocumentF != null)
                        {
                            docVos.Add(getListofDocumetVo(DocumentLabel.INS.ToString(), sessionDocumentVo.InsuranceDocumentF));
                        }
                    }
                    // For "WV" the PSCForm4 flag is added when set, and PVT is always added as
                    // NOTREQUIRED.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV"))
                    {
                        if (sessionDocumentVo.PSCForm4 != null)
                        {
                            docVos.Add(getListofDocumetVo(DocumentLabel.PF4.ToString(), sessionDocumentVo.PSCForm4));
                        }
                        docVos.Add(getListofDocumetVo(DocumentLabel.PVT.ToString(), Constants.DocumentStatus.NOTREQUIRED));
                    }
                    // Demo mode and "ID", "AB" and "BC" add the SRF and OPR flags when set; these
                    // tests are separate from the "DC" one, so several can add entries.
                    if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID", "AB", "BC" }))
                    {
                        if (sessionDocumentVo.SafetyResponsibilityF != null)
                        {
                            docVos.Add(getListofDocumetVo(DocumentLabel.SRF.ToString(), sessionDocumentVo.SafetyResponsibilityF));
                        }
                        if (sessionDocumentVo.OwnerPermissionF != null)
                        {
                            docVos.Add(getListofDocumetVo(DocumentLabel.OPR.ToString(), sessionDocumentVo.OwnerPermissionF));
                        }
                    }

                }
                else
                {
                    // Without a session vo, "DC" expects LSC, INR, IFC and TTL and every other
                    // jurisdiction LSC, INS, SRF and OPR, all OUTSTANDING.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        docVos.Add(getListofDocumetVo(DocumentLabel.LSC.ToString(), Constants.DocumentStatus.OUTSTANDING));
                        docVos.Add(getListofDocumetVo(DocumentLabel.INR.ToString(), Constants.DocumentStatus.OUTSTANDING));
                        docVos.Add(getListofDocumetVo(DocumentLabel.IFC.ToString(), Constants.DocumentStatus.OUTSTANDING));
                        docVos.Add(getListofDocumetVo(DocumentLabel.TTL.ToString(), Constants.DocumentStatus.OUTSTANDING));

                    }
                    else
                    {
                        docVos.Add(getListofDocumetVo(DocumentLabel.LSC.ToString(), Constants.DocumentStatus.OUTSTANDING));
                        docVos.Add(getListofDocumetVo(DocumentLabel.INS.ToString(), Constants.DocumentStatus.OUTSTANDING));
                        docVos.Add(getListofDocumetVo(DocumentLabel.SRF.ToString(), Constants.DocumentStatus.OUTSTANDING));
                        docVos.Add(getListofDocumetVo(DocumentLabel.OPR.ToString(), Constants.DocumentStatus.OUTSTANDING));
                    }
                }

                // Outside "DC", TTL, SLT, BOSL and REG are added as NOTREQUIRED, so TTL appears
                // once in either branch. With no session vo a non-DC, non-CT RWC list holds nine
                // entries.
                if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                {
                    docVos.Add(getListofDocumetVo(DocumentLabel.TTL.ToString(), Constants.DocumentStatus.NOTREQUIRED));
                    docVos.Add(getListofDocumetVo(DocumentLabel.SLT.ToString(), Constants.DocumentStatus.NOTREQUIRED));
                    docVos.Add(getListofDocumetVo(DocumentLabel.BOSL.ToString(), Constants.DocumentStatus.NOTREQUIRED));
                    docVos.Add(getListofDocumetVo(DocumentLabel.REG.ToString(), Constants.DocumentStatus.NOTREQUIRED));
                }

                // "CT" adds six more NOTREQUIRED labels, so the same case there yields fifteen
                // entries.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                {
                    docVos.Add(getListofDocumetVo(DocumentLabel.VI.ToString(), Constants.DocumentStatus.NOTREQUIRED));
                    docVos.Add(getListofDocumetVo(DocumentLabel.POW.ToString(), Constants.DocumentStatus.NOTREQUIRED));
                    docVos.Add(getListofDocumetVo(DocumentLabel.FADI.ToString(), Constants.DocumentStatus.NOTREQUIRED));
                    docVos.Add(getListofDocumetVo(DocumentLabel.INQ.ToString(), Constants.DocumentStatus.NOTREQUIRED));
                    docVos.Add(getListofDocumetVo(DocumentLabel.PLDT.ToString(), Constants.DocumentStatus.NOTREQUIRED));
                    docVos.Add(getListofDocumetVo(DocumentLabel.SLI.ToString(), Constants.DocumentStatus.NOTREQUIRED));
                }
            }

            return docVos;
        }
        /// <summary>
        /// Starts from BOSL and TTL as NOTREQUIRED, plus EDS, CBR, POW and INS for intrastate
        /// fleets, then appends an entry with the stored, trimmed status for each existing document
        /// whose type is HVUT, OPR or SRF, or for intrastate fleets EDS, CBR, INS or POW. A label
        /// present in both groups appears twice, the NOTREQUIRED entry first.
        /// </summary>
        private List<DocumentsVo> getVehDocumentVos(SessionContext irpSessionContext, List<McsDocumentDto> vehmcsDocumentDtoList)
        {
            List<DocumentsVo> docVos = new List<DocumentsVo>();

            docVos.Add(getListofDocumetVo(DocumentLabel.BOSL.ToString(), Constants.DocumentStatus.NOTREQUIRED));
            docVos.Add(getListofDocumetVo(DocumentLabel.TTL.ToString(), Constants.DocumentStatus.NOTREQUIRED));
            if (irpSessionContext.IsIntrastateFleet)
            {
                docVos.Add(getListofDocumetVo(DocumentLabel.EDS.ToString(), Constants.DocumentStatus.NOTREQUIRED));
                docVos.Add(getListofDocumetVo(DocumentLabel.CBR.ToString(), Constants.DocumentStatus.NOTREQUIRED));
                docVos.Add(getListofDocumetVo(DocumentLabel.POW.ToString(), Constants.DocumentStatus.NOTREQUIRED));
                docVos.Add(getListofDocumetVo(DocumentLabel.INS.ToString(), Constants.DocumentStatus.NOTREQUIRED));
            }
            // Types are compared case-insensitively; documents of any other type add nothing.
            for (int i = 0; i < vehmcsDocumentDtoList.Count; i++)
            {
                if (StringUtil.equalsIgnoreCase(vehmcsDocumentDtoList[i].DocType, DocumentLabel.HVUT.ToString()))
                {
                    docVos.Add(getListofDocumetVo(DocumentLabel.HVUT.ToString(), vehmcsDocumentDtoList[i].DocStatInd.ToString().Trim()));
                }
                if (StringUtil.equalsIgnoreCase(vehmcsDocumentDtoList[i].DocType, DocumentLabel.OPR.ToString()))
                {
                    docVos.Add(getListofDocumetVo(DocumentLabel.OPR.ToString(), vehmcsDocumentDtoList[i].DocStatInd.ToString().Trim()));
                }
                if (StringUtil.equalsIgnoreCase(vehmcsDocumentDtoList[i].DocType, DocumentLabel.SRF.ToString()))
                {
                    docVos.Add(getListofDocumetVo(DocumentLabel.SRF.ToString(), vehmcsDocumentDtoList[i].DocStatInd.ToString().Trim()));
                }
                if (irpSessionContext.IsIntrastateFleet)
                {
                    if (StringUtil.equalsIgnoreCase(vehmcsDocumentDtoList[i].DocType, DocumentLabel.EDS.ToString()))
                    {
                        docVos.Add(getListofDocumetVo(DocumentLabel.EDS.ToString(), vehmcsDocumentDtoList[i].DocStatInd.ToString().Trim()));
                    }
                    if (StringUtil.equalsIgnoreCase(vehmcsDocumentDtoList[i].DocType, DocumentLabel.CBR.ToString()))
                    {
                        docVos.Add(getListofDocumetVo(DocumentLabel.CBR.ToString(), vehmcsDocumentDtoList[i].DocStatInd.ToString().Trim()));
                    }
                    if (StringUtil.equalsIgnoreCase(vehmcsDocumentDtoList[i].DocType, DocumentLabel.INS.ToString()))
                    {
                        docVos.Add(getListofDocumetVo(DocumentLabel.INS.ToString(), vehmcsDocumentDtoList[i].DocStatInd.ToString().Trim()));
                    }
                    if (StringUtil.equalsIgnoreCase(vehmcsDocumentDtoList[i].DocType, DocumentLabel.POW.ToString()))
                    {
                        docVos.Add(getListofDocumetVo(DocumentLabel.POW.ToString(), vehmcsDocumentDtoList[i].DocStatInd.ToString().Trim()));
                    }

                }
            }

            return docVos;
        }

        /// <summary>
        /// Code and description are both set to the label passed in, and every entry gets DocNo 0
        /// and reference "0".
        /// </summary>
        private DocumentsVo getListofDocumetVo(string documentDesc, string status)
        {
            DocumentsVo docVo = new DocumentsVo();
            docVo.DocumentCode = documentDesc;
            docVo.DocumentDesc = documentDesc;
            docVo.Status = status;
            docVo.DocNo = 0;
            docVo.DocumentRefNo = "0";
            return docVo;
        }
        #endregion




        /// <summary>
        /// Moves the active vehicles of weight group wgtGrpNo into the context's current supplement
        /// under type CWT, but only when getVehicleSupplementForWGT finds no vehicle supplement on
        /// that supplement for the group. For each vehicle whose registrant is in the group, a new
        /// registrant, copies of its owner addresses and a vehicle supplement assembled field by
        /// field are inserted, and its documents are copied. The group's weight for the base
        /// jurisdiction, when present, replaces the registrant's gross weight. No TransactionScope
        /// is opened, and the method returns 0 whenever it returns.
        /// </summary>
        public int transferWgtGrpVehicleToNewSupplement(SessionContext irpSessionContext, int wgtGrpNo, bool flag, bool newPlateFlg = false)
        {

            logger.debug("Entering SupplementQueryService.transferWgtGrpVehicleToNewSupplement()");
            FleetVehicleDto[] fleetVehicleDtos = null;
            IrpTransLog _irpTransLog = this._irpTransLog;
            // The transaction id is read here and again after each registrant insert; both reads
            // come from the context.
            int transId = irpSessionContext.getTransectionId();
            DateTime sysTs = DateTime.Now;
            int accNo = irpSessionContext.getAccountNumber();
            short fltNo = irpSessionContext.getFleetNumber();
            short fltExpCcyy = irpSessionContext.getFleetExpCcYy();
            short fltExpMm = irpSessionContext.getFleetExpMm();
            short suppNo = irpSessionContext.getSupplementNbr();
            string userId = irpSessionContext.getUserId();
            IVehicleQueryService _iVehicleQueryService = this._iVehicleQueryService;

            string serializedState = "";
            try
            {
                // Get all the vehicle that are for this wgt group nbr.
                VehicleSupplementDto[] vehicleSuppDtosForWgtGrp = _vehicleSupplementDao.getVehicleSupplementForWGT(accNo, fltNo, fltExpCcyy, fltExpMm,
                    suppNo, (short)wgtGrpNo);
                // weightDto may be null; every use below then falls back to the registrant's
                // current value, and PermitIssueDt is cleared only when a weight exists.
                WeightDto weightDto = _weightGroupSelectionDao.getWeight(accNo, fltNo, fltExpCcyy, fltExpMm, suppNo, Constants.UtilSettings.BaseJuris, wgtGrpNo);
                // Transfer only when not vehicles are allocated for this wgt grp
                if (vehicleSuppDtosForWgtGrp == null || vehicleSuppDtosForWgtGrp.Length == 0)
                {
                    // The effective date is read once through the vehicle query service and
                    // stamped on every copied row.
                    DateTime newSupEffDate = _iVehicleQueryService.getSuppEffDate(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(),
                        irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                    fleetVehicleDtos = _fleetVehicleDao.fetchActiveVehicle(accNo, fltNo, fltExpCcyy, fltExpMm);
                    string suppType = SupplementType.CWT.ToString();
                    for (int i = 0; fleetVehicleDtos != null && i < fleetVehicleDtos.Length; i++)
                    {
                        // serializedState is overwritten per vehicle, so the catch logs the
                        // vehicle being processed when the failure happened.
                        serializedState = SerializationUtil.InvokeMethods(fleetVehicleDtos[i]);

                        FleetVehicleDto fltVehicleDto = null;
                        fltVehicleDto = fleetVehicleDtos[i];
                        int transSeqNo = fltVehicleDto.getRegId();
                        int seqNo = fltVehicleDto.getSeqNo();
                        int vehIdDB = fltVehicleDto.getVehId();
                        VehicleSupplementDto prevVehSuppDto = new VehicleSupplementDto();
                        // The source row is the vehicle's supplement row for this vehicle id and
                        // sequence on the context's current supplement number.
                        VehicleSupplementDto vehSupplDtoForOldWtGrp = _vehicleSupplementDao.prevVehSupDtoForWtGrpNo(accNo, fltNo, fltExpCcyy, fltExpMm, irpSessionContext.getSupplementNbr(), vehIdDB, seqNo);
                        RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehSupplDtoForOldWtGrp.getRegId());
                        McsIrRegOwnerAddrDto pDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(AddressTypeInd.P.ToString(), registrantDto.getRegId());
                        McsIrRegOwnerAddrDto mDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(AddressTypeInd.M.ToString(), registrantDto.getRegId());
                        McsIrRegOwnerAddrDto old_mDto = new McsIrRegOwnerAddrDto();
                        // Vehicles whose registrant belongs to another weight group are skipped
                        // with nothing written.
                        if (vehSupplDtoForOldWtGrp != null && registrantDto.getWgtGrpNo() == wgtGrpNo)
                        {


                            // The new registrant takes a fresh id and the current supplement, with
                            // temporary authority, cab card and registration issue data cleared.
                            transSeqNo = _registrantDao.getRegId();
                            registrantDto.setRegId(transSeqNo);
                            registrantDto.setSupNo(suppNo);
                            registrantDto.setTmpAuthNbr("");
                            registrantDto.setTmpAuthIssDt(DateTime.MinValue);
                            registrantDto.setLastUpdTs(sysTs);
                            registrantDto.setLastUpdUserId(userId);
                            registrantDto.setCabCardIssDt(DateTime.MinValue);
                            registrantDto.PermitIssueDt = (weightDto != null ? DateTime.MinValue : registrantDto.PermitIssueDt);
                            registrantDto.OfficeId = irpSessionContext.OfficeId;
                            registrantDto.RegIssueDate = DateTime.MinValue;
                            registrantDto.CabCardNbr = string.Empty;
                            // Gross weight takes the group's weight when one was found; the
                            // kilogram weight follows only when Constants.checkWgtInKgs is set.
                            registrantDto.GrossWgtQ = weightDto != null ? weightDto.getWgtQ() : registrantDto.GrossWgtQ;
                            if (Constants.checkWgtInKgs)
                            {
                                registrantDto.GrossWgtKgs = weightDto != null ? weightDto.WgtKgs : registrantDto.GrossWgtKgs;
                            }                              
                            registrantDto.WorkstationId = irpSessionContext.WorkstationId;
                            registrantDto.PortLocation = !string.IsNullOrWhiteSpace(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                            registrantDto.BadgeNumber = !string.IsNullOrWhiteSpace(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                            _registrantDao.insertRegistrant(registrantDto);

                            transId = irpSessionContext.getTransectionId();
                            _irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_REG
                            , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), AppType.IVEH.ToString(), registrantDto.getString());

                            // Only the office is not stamped on these address copies; user and
                            // time are, as in the other copy methods of this class.
                            if (pDto != null)
                            {
                                pDto.RegId = registrantDto.RegID;
                                pDto.LastUpdTs = DateTime.Now;
                                pDto.LastUpdUserid = irpSessionContext.UserId;
                                _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(pDto);
                                _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR
                                    , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), AppType.IVEH.ToString(), pDto.getString());
                            }
                            if (mDto != null)
                            {
                                mDto.RegId = registrantDto.RegID;
                                mDto.LastUpdTs = DateTime.Now;
                                mDto.LastUpdUserid = irpSessionContext.UserId;
                                _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(mDto);
                                _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR
                                    , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), AppType.IVEH.ToString(), mDto.getString());
                            }

                            // The new vehicle supplement starts from an empty DTO; these locals
                            // are the defaults, blank strings, zeros and "N", applied first,
                            // before selected fields are copied from the source row.
                            string activityType = null;
                            string oldApportionedPlateF = "";
                            string cabCardPrintF = "";
                            string invAssignf = "N";
                            string stkrAssignF = YorN.N.ToString();
                            string admF = "";
                            string tfrPlateType = "";
                            string tfrPlateCcyy = "";
                            short tfrFrmFleetCcYy = 0;
                            short tfrFrmFleetMm = 0;
                            string newPlateFlag = "N";
                            string newStkrFlag = YorN.N.ToString();
                            string personalizedflag = "";
                            string mfrmUpdtF = "";
                            string mfrmPayId = "";
                            string oldMfrmPayId = "";
                            string distinctiveTagF = "";
                            string wgtIncrsF = "";
                            string vehUsedF = "";
                            string tfr180DayF = "";
                            string tfrPlateNbr = "";
                            int tfrFrmAcNbr = 0;
                            short tfrFrmFleetNbr = 0;
                            short tfrFrmSupNbr = 0;
                            string cntyPlateNbr = "";
                            string delReasonInd = "";
                            DateTime vehSuppEffDt = DateTime.Now;
                            DateTime eddCalcDt = DateTime.Now;
                            DateTime createTs = sysTs;
                            string createUserId = userId;
                            // newPlateFlg only turns NewPlateF to "Y"; NewStkrF stays "N" either
                            // way.
                            if (newPlateFlg == true)
                            {
                                newPlateFlag = "Y";
                            }

                            prevVehSuppDto.setCabCardF(oldApportionedPlateF);
                            prevVehSuppDto.setCabCardPrintf(cabCardPrintF);
                            prevVehSuppDto.setInvAssignf(invAssignf);
                            prevVehSuppDto.setStkrAssignF(stkrAssignF);
                            prevVehSuppDto.setAdmF(admF);
                            prevVehSuppDto.setTfrPlateType(tfrPlateType);
                            prevVehSuppDto.setTfrPlateCcYy(tfrPlateCcyy);
                            prevVehSuppDto.setTfrFrmFleetCcYy(tfrFrmFleetCcYy);
                            prevVehSuppDto.setTfrFrmFleetMm(tfrFrmFleetMm);
                            prevVehSuppDto.setNewPlateF(newPlateFlag);
                            prevVehSuppDto.setNewStkrF(newStkrFlag);
                            prevVehSuppDto.setPersonalizedF(personalizedflag);
                            prevVehSuppDto.setMfrmUpdtF(mfrmUpdtF);
                            prevVehSuppDto.setMfrmPayId(mfrmPayId);
                            prevVehSuppDto.setOldMfrmPayId(oldMfrmPayId);
                            prevVehSuppDto.setDistinctiveTagF(distinctiveTagF);
                            prevVehSuppDto.setWgtIncrsF(wgtIncrsF);
                            prevVehSuppDto.setVehUsedF(vehUsedF);
                            prevVehSuppDto.setTfr180DayF(tfr180DayF);
                            prevVehSuppDto.setTfrPlateNbr(tfrPlateNbr);
                            prevVehSuppDto.setTfrFrmAcNbr(tfrFrmAcNbr);
                            prevVehSuppDto.setTfrFrmFleetNbr(tfrFrmFleetNbr);
                            prevVehSuppDto.setTfrFrmSupNbr(tfrFrmSupNbr);
                            prevVehSuppDto.setCntyPlateNbr(cntyPlateNbr);
                            prevVehSuppDto.setDelReasonInd(delReasonInd);
                            prevVehSuppDto.setVehSupEffDt(vehSuppEffDt);
                            prevVehSuppDto.setCreateTs(createTs);
                            prevVehSuppDto.setCreateUserId(createUserId);
                            prevVehSuppDto.setRegId(transSeqNo);
                            prevVehSuppDto.setVehId(vehIdDB);
                            prevVehSuppDto.setSeqNo(seqNo);
                            prevVehSuppDto.setVehicleSrvcTs(sysTs);
                            prevVehSuppDto.setSupNo(suppNo);
                            // PersonalizedF is reset above and then taken back from the source
                            // row.
                            prevVehSuppDto.PersonalizedF = vehSupplDtoForOldWtGrp.PersonalizedF;
                            prevVehSuppDto.setSrvcTransId(transId);
                            prevVehSuppDto.setSrvcTypeInd(suppType);
                            prevVehSuppDto.setLastUpdTs(sysTs);
                            prevVehSuppDto.setLastUpdUserId(userId);
                            prevVehSuppDto.OfficeId = irpSessionContext.OfficeId;

                            // The row is keyed to the context's account, fleet, expiry and
                            // supplement, so it lands on the supplement the weight group check
                            // used.
                            prevVehSuppDto.setAccountNo(accNo);
                            prevVehSuppDto.setFleetNo(fltNo);
                            prevVehSuppDto.setFltExpCcYy(fltExpCcyy);
                            prevVehSuppDto.setFltExpMm(fltExpMm);


                            // Document and status flags, comments and back registration expiry are
                            // carried from the source row, while back weight, back months,
                            // registration month count and county weight restart at 0.
                            string advalorenF = vehSupplDtoForOldWtGrp.getAdvalorenF();
                            string cabCardReturnedF = vehSupplDtoForOldWtGrp.getCabCardReturnF();
                            string titleF = vehSupplDtoForOldWtGrp.getTitleF();
                            string plateReturnedF = vehSupplDtoForOldWtGrp.getPlateReturnedF();
                            string fedVehUseTaxF = vehSupplDtoForOldWtGrp.getFedVehUseTaxF();
                            string salesTaxF = vehSupplDtoForOldWtGrp.getSalesTaxF();
                            string nonUseF = vehSupplDtoForOldWtGrp.getNonUseF();
                            string chngSupEffDTF = vehSupplDtoForOldWtGrp.getChngSupEffDTF();
                            string overrideF = vehSupplDtoForOldWtGrp.getOverrideF();
                            string moreDocsF = vehSupplDtoForOldWtGrp.getMoreDocsF();
                            string comments = vehSupplDtoForOldWtGrp.getComments();

                            prevVehSuppDto.setAdvalorenF(advalorenF);
                            prevVehSuppDto.setCabCardReturnF(cabCardReturnedF);
                            prevVehSuppDto.setTitleF(titleF);
                            prevVehSuppDto.setPlateReturnedF(plateReturnedF);
                            prevVehSuppDto.setFedVehUseTaxF(fedVehUseTaxF);
                            prevVehSuppDto.setSalesTaxF(salesTaxF);
                            prevVehSuppDto.setNonUseF(nonUseF);
                            prevVehSuppDto.setChngSupEffDTF(chngSupEffDTF);
                            prevVehSuppDto.setOverrideF(overrideF);
                            prevVehSuppDto.setMoreDocsF(moreDocsF);
                            prevVehSuppDto.setComments(comments);
                            prevVehSuppDto.setBackRegExpCcYyMm(vehSupplDtoForOldWtGrp.getBackRegExpCcYyMm());
                            prevVehSuppDto.setBackWgt(0);
                            prevVehSuppDto.setBackMonthQ(0);
                            prevVehSuppDto.setRegExpCcYyMm("");
                            prevVehSuppDto.setRegMonthQ(0);
                            prevVehSuppDto.setCntyWgt(0);

                            string citationF = vehSupplDtoForOldWtGrp.getCitationF();
                            string chngOwnerF = vehSupplDtoForOldWtGrp.getChngOwnerF();
                            string mcoF = vehSupplDtoForOldWtGrp.getMcoF();
                            string coloardoTrlF = vehSupplDtoForOldWtGrp.getCalrarioTrlF();
                            string ralrorelSpecTrlF = vehSupplDtoForOldWtGrp.getRalrorelSpecialTrkInd();
                            string mfrmUpdtFlag = vehSupplDtoForOldWtGrp.getMfrmUpdtF();
                            string coloardoInd = vehSupplDtoForOldWtGrp.getCalrarioF();

                            prevVehSuppDto.setCitationF(citationF);
                            prevVehSuppDto.setChngOwnerF(chngOwnerF);
                            prevVehSuppDto.setMcoF(mcoF);
                            prevVehSuppDto.setCalrarioTrlF(coloardoTrlF);
                            prevVehSuppDto.setCalrarioF(coloardoInd);
                            prevVehSuppDto.setRalrorelSpecialTrkInd(ralrorelSpecTrlF);
                            prevVehSuppDto.setMfrmUpdtF(mfrmUpdtFlag);
                            prevVehSuppDto.setTmpAuthF("N");
                            prevVehSuppDto.setDelReasonInd(vehSupplDtoForOldWtGrp.getDelReasonInd());
                            prevVehSuppDto.setSafeF(vehSupplDtoForOldWtGrp.getSafeF());
                            prevVehSuppDto.setCntyPlateType(" ");
                            // OtherDocF is set to "O" on every row copied here, whatever the
                            // source held.
                            prevVehSuppDto.setOtherDocF("O");
                            prevVehSuppDto.setFeeCompInd(vehSupplDtoForOldWtGrp.getFeeCompInd());
                            prevVehSuppDto.setOtherStatePlateNo(vehSupplDtoForOldWtGrp.getOtherStatePlateNo());
                            prevVehSuppDto.setOtherStateExpDate(vehSupplDtoForOldWtGrp.getOtherStateExpDate());
                            // This replaces the DateTime.Now default assigned earlier, so the row
                            // takes the supplement's effective date.
                            prevVehSuppDto.setVehSupEffDt(newSupEffDate);

                            prevVehSuppDto.ShortTermLeageFlag = vehSupplDtoForOldWtGrp.ShortTermLeageFlag;
                            prevVehSuppDto.ExistingPlateF = vehSupplDtoForOldWtGrp.ExistingPlateF;
                            prevVehSuppDto.ExistingPlateNbr = vehSupplDtoForOldWtGrp.ExistingPlateNbr;
                            prevVehSuppDto.ForReporting = "";
                            prevVehSuppDto.WaiveF = vehSupplDtoForOldWtGrp.WaiveF;
                            prevVehSuppDto.OfficeId = irpSessionContext.OfficeId;
                            prevVehSuppDto.ChargeReplaceVehiclePermitF = "";
                            prevVehSuppDto.StickerFeeOverride = "";

                            prevVehSuppDto.HVUTTyp = vehSupplDtoForOldWtGrp.HVUTTyp;
                            prevVehSuppDto.CntyPlateNbr = vehSupplDtoForOldWtGrp.CntyPlateNbr;
                            prevVehSuppDto.CntyPlateNbr = vehSupplDtoForOldWtGrp.CntyPlateType;
                            prevVehSuppDto.PltFeeOvrrdF = vehSupplDtoForOldWtGrp.PltFeeOvrrdF;
                            // Cab card and tear fee overrides restart at "N", while the plate fee
                            // override comes from the source.
                            prevVehSuppDto.CabCardFeeOvrrdF = "N";
                            prevVehSuppDto.TearFeeOvrrd = "N";
                            prevVehSuppDto.CntyUseTaxExempt = (vehSupplDtoForOldWtGrp.CntyUseTaxExempt == null) ? string.Empty : vehSupplDtoForOldWtGrp.CntyUseTaxExempt;
                            prevVehSuppDto.WorkStationId = vehSupplDtoForOldWtGrp.WorkStationId;
                            prevVehSuppDto.LEASEType = vehSupplDtoForOldWtGrp.LEASEType;
                            prevVehSuppDto.LuggageF = vehSupplDtoForOldWtGrp.LuggageF;
                            prevVehSuppDto.CalrarioSptruckF = vehSupplDtoForOldWtGrp.CalrarioSptruckF;
                            prevVehSuppDto.ChangePurchaseDateF = vehSupplDtoForOldWtGrp.ChangePurchaseDateF;
                            prevVehSuppDto.BaseJurCreditWaiveF = vehSupplDtoForOldWtGrp.BaseJurCreditWaiveF;
                            // Inspection fee overrides are copied only for BaseJuris "DC";
                            // elsewhere they keep the empty DTO's values.
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                            {
                                prevVehSuppDto.InspectionFeeOvrrd = vehSupplDtoForOldWtGrp.InspectionFeeOvrrd;
                                prevVehSuppDto.ReInspectionFeeOvrrd = vehSupplDtoForOldWtGrp.ReInspectionFeeOvrrd;
                                prevVehSuppDto.LateInspectionFeeOvrrd = vehSupplDtoForOldWtGrp.LateInspectionFeeOvrrd;
                            }

                            prevVehSuppDto.PortLocation = !string.IsNullOrWhiteSpace(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                            prevVehSuppDto.BadgeNumber = !string.IsNullOrWhiteSpace(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                            
                            _vehicleSupplementDao.insertVehicleSupplement(prevVehSuppDto);
                            _irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH_SUPP, StatusIndicatorType.I.ToString()
                                , SectionTypeInd.A.ToString(), " ", prevVehSuppDto.getString());

                            // flag is rewritten here: it is true only when the incoming value is
                            // true and the purchase date lies more than 60 days before today, so a
                            // purchase 90 days ago keeps true and one 30 days ago gives false.
                            // insertDocumentDetailsFromPrevSupplement then uses it to switch the
                            // HVUT document status between N and O.
                            DateTime purchaseDate = StringUtil.ConvertToDateTime(registrantDto.PurchaseDt);
                            DateTime workingdate = DateTime.Now;
                            workingdate = StringUtil.ConvertToDateTime(workingdate.Date);
                            DateTime puchasedate60dayold = workingdate.AddDays(-60);
                            if (purchaseDate < puchasedate60dayold && flag)
                            {
                                flag = true;
                            }
                            else
                            {
                                flag = false;
                            }
                            insertDocumentDetailsFromPrevSupplement(irpSessionContext, fleetVehicleDtos[i].VehId, flag);

                            string ipAddress = irpSessionContext.IPAddress;
                            activityType = "SRV_CWT";
                            // The activity row is given a new, empty SessionContext, while its
                            // user, office, workstation and IP arguments still come from
                            // irpSessionContext.
                            SessionContext context = new SessionContext();
                            _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.getUserId(), irpSessionContext.getOfficeId(),
                                irpSessionContext.getWorkstationId(), ipAddress,
                                activityType, prevVehSuppDto.AccountNo, (int)prevVehSuppDto.FleetNo, (int)prevVehSuppDto.FltExpYr, (int)prevVehSuppDto.FltExpM, context);
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception at SupplementQueryService.transferWgtGrpVehicleToNewSupplement() while transfering Supplement : " + ex.Message + "-Data : " + serializedState);
                throw new Exception("Exception at SupplementQueryService.transferWgtGrpVehicleToNewSupplement() while transfering Supplement : " + ex.Message, ex);
            }
            logger.debug("Exiting SupplementQueryService.transferWgtGrpVehicleToNewSupplement()");
            return 0;
        }

        /// <summary>
        /// Moves a single vehicle supplement into the context's fleet year and supplement under
        /// type RWC. The vehicle row is inserted again with the next sequence number, the
        /// registrant and owner addresses are copied under a new reg id, the document checklist is
        /// rebuilt from getDocumentVos, and the adjusted vehicle supplement is inserted. It opens
        /// no scope and has no catch, so exceptions reach the caller as thrown and grouping the
        /// writes is the caller's job.
        /// </summary>
        public void transferVehicleToNewYear(SessionContext irpSessionContext, VehicleSupplementDto vehicleSupplementDto, SessionDocumentVo sessionDocumentVo)
        {

            string userId = irpSessionContext.getUserId();
            DateTime currTs = DateTime.Now;
            int transId = irpSessionContext.getTransectionId();
            IrpTransLog _irpTransLog = this._irpTransLog;
            IVehicleQueryService _iVehicleQueryService = this._iVehicleQueryService;
            IVehicleCommandService _iVehicleCommandService = this._iVehicleCommandService;
            int oldRegId = vehicleSupplementDto.getRegId();
            int seqNo = vehicleSupplementDto.getSeqNo();
            int vehId = vehicleSupplementDto.getVehId();
            int transSeqNo = 0;
            // The vehicle row for the given id and sequence is copied under the next sequence
            // number, and the vehicle supplement is pointed at that new sequence.
            VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehId, seqNo);
            seqNo = _vehicleDao.getNextSeqNoInVehID(vehId);
            vehicleDto.setSeqNo(seqNo);
            _vehicleDao.insertVehicle(vehicleDto);
            _irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH
                            , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), "", vehicleDto.getString());
            vehicleSupplementDto.setSeqNo(seqNo);
            RegistrantDto registrantDto = null;
            // The registrant and both owner addresses are read by the supplement's current reg id
            // before a new id is issued.
            registrantDto = _registrantDao.fetchRegistrantDetails(oldRegId);//Fetch Registration Details
            McsIrRegOwnerAddrDto pDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(AddressTypeInd.P.ToString(), registrantDto.getRegId());
            McsIrRegOwnerAddrDto mDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(AddressTypeInd.M.ToString(), registrantDto.getRegId());

            // The new id is issued before the registrant fields are changed and ends up on both
            // the registrant and the vehicle supplement.
            transSeqNo = _registrantDao.getRegId();
            registrantDto.setCcPermnentF("N");
            registrantDto.setFltExpCcYy(irpSessionContext.getFleetExpCcYy());
            registrantDto.setFltExpMm(irpSessionContext.getFleetExpMm());
            registrantDto.setRegId(transSeqNo);
            registrantDto.setVehId(vehId);
            registrantDto.setLastUpdUserId(userId);
            registrantDto.setLastUpdTs(currTs);
            registrantDto.OfficeId = irpSessionContext.OfficeId;
            registrantDto.setTmpAuthEffDt(DateTime.MinValue);
            registrantDto.setTmpAuthExpDt(DateTime.MinValue);
            registrantDto.setTmpAuthIssDt(DateTime.MinValue);
            registrantDto.setTmpAuthNbr(string.Empty);
            registrantDto.SupNo = irpSessionContext.getSupplementNbr();
            registrantDto.GATitleInd = YorN.N.ToString();
            registrantDto.PortLocation = !string.IsNullOrWhiteSpace(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
            registrantDto.BadgeNumber = !string.IsNullOrWhiteSpace(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                       
            // The reset result replaces the argument, so every setter below works on the DTO the
            // query service returned.
            vehicleSupplementDto = _iSupplementQueryService.resetDocumentCollectionFlagForRenewal(vehicleSupplementDto);
            short newFltExpCcYy = irpSessionContext.getFleetExpCcYy();
            short newFltExpMm = irpSessionContext.getFleetExpMm();
            vehicleSupplementDto.setFltExpCcYy(newFltExpCcYy);
            vehicleSupplementDto.setFltExpMm(newFltExpMm);
            vehicleSupplementDto.setSupNo(irpSessionContext.getSupplementNbr());
            vehicleSupplementDto.setSrvcTransId(transId);
            // SrvcTypeInd is always RWC here, whatever the context's function.
            vehicleSupplementDto.setSrvcTypeInd(SupplementType.RWC.ToString());
            vehicleSupplementDto.setLastUpdUserId(irpSessionContext.getUserId());
            vehicleSupplementDto.setLastUpdTs(currTs);
            vehicleSupplementDto.OfficeId = irpSessionContext.OfficeId;
            _iSupplementQueryService.setPlateStickerFlagForRenewal(vehicleSupplementDto, registrantDto, irpSessionContext.IsTrailerFleet, irpSessionContext.IrpFunction);
            vehicleSupplementDto.setRegId(transSeqNo);
            vehicleSupplementDto.setTmpAuthF("N");
            vehicleSupplementDto.setTmpAuthDaysNbr(0);
            vehicleSupplementDto.setBackMonthQ(0);
            vehicleSupplementDto.setBackWgt(0);
            vehicleSupplementDto.setCntyWgt(0);
            vehicleSupplementDto.setCreditMm(0);
            vehicleSupplementDto.setCntyPlateNbr(string.Empty);
            vehicleSupplementDto.TaxAdjAmount = 0.0M;

            // This RWC test on the function is case-insensitive, unlike the fixed SrvcTypeInd
            // above.
            if (irpSessionContext.getIrpFunction().Equals(SupplementType.RWC.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                FedVehDocumentForRenewal(vehicleSupplementDto, registrantDto, irpSessionContext.IsIntrastateFleet);
            }
            // The registrant is inserted after the use tax flags are set on the vehicle
            // supplement, and the owner addresses follow under its new id.
            _registrantDao.insertRegistrant(registrantDto);
            _irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_REG
                    , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), "IVEH", registrantDto.getString());
            if (pDto != null)
            {
                pDto.RegId = registrantDto.RegID;
                pDto.LastUpdTs = DateTime.Now;
                pDto.LastUpdUserid = irpSessionContext.UserId;
                pDto.WorkStationId = irpSessionContext.WorkstationId;
                _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(pDto);
                _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR
                    , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), "IVEH", pDto.getString());
            }
            if (mDto != null)
            {
                mDto.RegId = registrantDto.RegID;
                mDto.LastUpdTs = DateTime.Now;
                mDto.LastUpdUserid = irpSessionContext.UserId;
                mDto.WorkStationId = irpSessionContext.WorkstationId;
                _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(mDto);
                _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR
                    , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), "IVEH", mDto.getString());
            }
            // The supplement is read by the vehicle supplement's retargeted keys, so it has to be
            // the context's new supplement; its FedVehUseTaxF becomes the HVUT status of the
            // checklist.
            SupplementDto supplementDto = _supplementDao.getSupplement(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
            string mcs150Form = supplementDto.getMcs150F();
            string newFedUseTaxInd = supplementDto.getFedVehUseTaxF();
            List<DocumentsVo> documentVos = getDocumentVos(irpSessionContext, sessionDocumentVo, newFedUseTaxInd);
            // Documents are stored before the vehicle supplement row is inserted, against the
            // vehicle id held on the registrant.
            _iVehicleCommandService.insertUpdateDocuments(documentVos, irpSessionContext, registrantDto.VehicleID, string.Empty);
            _vehicleSupplementDao.insertVehicleSupplement(vehicleSupplementDto);
            _irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH_SUPP
                , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), "", vehicleSupplementDto.getString());
        }

        /// <summary>
        /// Copies every active vehicle of the context's fleet year into the context's current
        /// supplement, typed CFF, CFN or SFN after the function and empty otherwise. Each vehicle
        /// gets a new registrant with its owner addresses and a vehicle supplement cloned from its
        /// row on that supplement, with plate, county, HST, temporary authority and override fields
        /// reset; its documents are then copied with HVUT status O turned to N. fleetHistDto holds
        /// the prior fleet values, and USDOT, TIN and insurance move to fleetDto's values only on
        /// vehicles that still match them. No scope is opened.
        /// </summary>
        public void transferAllVehicleToNewSupplement(SessionContext irpSessionContext, FleetDto fleetDto, FleetHistDto fleetHistDto, DateTime fltServiceTs)
        {

            logger.debug("Entering SupplementQueryService.transferAllVehicleToNewSupplement()");
            FleetVehicleDto[] fleetVehicleDtos = null;
            IrpTransLog _irpTransLog = this._irpTransLog;
            int transid = 0;
            DateTime sysTs = DateTime.Now;
            int accNo = irpSessionContext.getAccountNumber();
            short fltNo = irpSessionContext.getFleetNumber();
            short fltExpCcYy = irpSessionContext.getFleetExpCcYy();
            short fltExpMm = irpSessionContext.getFleetExpMm();
            short suppNo = irpSessionContext.getSupplementNbr();
            string userId = irpSessionContext.getUserId();

            try
            {

                fleetVehicleDtos = _fleetVehicleDao.fetchActiveVehicle(accNo, fltNo, fltExpCcYy, fltExpMm);
                string suppType = "";
                // Function comparisons in this method are exact and case-sensitive.
                if (irpSessionContext.getIrpFunction().Equals(SupplementType.CFF.ToString()))
                {
                    suppType = SupplementType.CFF.ToString();
                }
                else if (irpSessionContext.getIrpFunction().Equals(SupplementType.CFN.ToString()))
                {
                    suppType = SupplementType.CFN.ToString();
                }
                else if (irpSessionContext.getIrpFunction().Equals(SupplementType.SFN.ToString()))
                {
                    suppType = SupplementType.SFN.ToString();
                }
                // The supplement's effective date is read once and stamped on every cloned vehicle
                // supplement.
                DateTime newSupEffDate = _supplementDao.getSuppEffDate(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(),
                    irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                transid = irpSessionContext.getTransectionId();
                for (int i = 0; fleetVehicleDtos != null && i < fleetVehicleDtos.Length; i++)
                {

                    FleetVehicleDto fltVehicleDto = null;
                    fltVehicleDto = fleetVehicleDtos[i];
                    int seqNo = fltVehicleDto.getSeqNo();
                    int vehIdDB = fltVehicleDto.getVehId();
                    VehicleSupplementDto prevVehSuppDto = new VehicleSupplementDto();
                    // The clone source is the vehicle's row on the context's current supplement;
                    // its RegId names the registrant to copy.
                    prevVehSuppDto = _vehicleSupplementDao.prevVehSupDtoForWtGrpNo(accNo, fltNo, fltExpCcYy, fltExpMm, irpSessionContext.getSupplementNbr(), vehIdDB, seqNo);
                    int id = prevVehSuppDto.getRegId();
                    int transSeqno = 0;
                    // SFN keeps the registrant's cab card and registration issue data and clears
                    // only temporary authority; the other functions clear those too.
                    if (irpSessionContext.getIrpFunction().Equals(SupplementType.SFN.ToString()))
                    {
                        RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(id);

                        McsIrRegOwnerAddrDto pDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(AddressTypeInd.P.ToString(), registrantDto.getRegId());
                        McsIrRegOwnerAddrDto mDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(AddressTypeInd.M.ToString(), registrantDto.getRegId());

                        // Each branch issues a new registrant id before changing any field.
                        transSeqno = _registrantDao.getRegId();
                        registrantDto.setRegId(transSeqno);
                        registrantDto.setSupNo(irpSessionContext.getSupplementNbr());
                        registrantDto.setLastUpdTs(sysTs);
                        registrantDto.setLastUpdUserId(userId);
                        registrantDto.OfficeId = irpSessionContext.OfficeId;
                        registrantDto.PortLocation = !string.IsNullOrWhiteSpace(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                        registrantDto.BadgeNumber = !string.IsNullOrWhiteSpace(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;

                        //On changing Dot#/Tin#/InsComp/Policy#, update into new row of table ir_reg, change only for SFN
                        registrantDto.setTmpAuthNbr("");
                        registrantDto.setTmpAuthEffDt(DateTime.MinValue);
                        registrantDto.setTmpAuthExpDt(DateTime.MinValue);
                        registrantDto.setTmpAuthIssDt(DateTime.MinValue);
                        // With fleet history, SFN replaces TIN and USDOT where the registrant
                        // still matches the history values, and company and policy only where both
                        // match; values are compared as strings, case-insensitively.
                        if (fleetHistDto != null)
                        {
                            if (StringUtil.equalsIgnoreCase(fleetDto.getChangeVehUsdotTin(), Constants.YES))
                            {
                                if (StringUtil.equalsIgnoreCase(Convert.ToString(fleetHistDto.getTinNumber()), Convert.ToString(registrantDto.getTin())))
                                {
                                    registrantDto.setTin(fleetDto.getTinNbr());
                                }
                                if (StringUtil.equalsIgnoreCase(Convert.ToString(fleetHistDto.getUsdotNumber()), Convert.ToString(registrantDto.getUsdotNo())))
                                {
                                    registrantDto.setUsdotNo(fleetDto.getUsdotNbr());
                                }
                            }
                            if (StringUtil.equalsIgnoreCase(fleetDto.getChangeVehInsComp(), Constants.YES))
                            {
                                if (StringUtil.equalsIgnoreCase(Convert.ToString(fleetHistDto.getInsuranceComName()), Convert.ToString(registrantDto.getInsuranceComName()))
                                    && StringUtil.equalsIgnoreCase(Convert.ToString(fleetHistDto.getInsurancePolicyNo()), Convert.ToString(registrantDto.getInsurancePolicyNo())))
                                {
                                    registrantDto.setInsuranceComName(fleetDto.getInsuranceComName());
                                    registrantDto.setInsurancePolicyNo(fleetDto.getInsurancePolicyNo());
                                }
                            }
                        }
                        // The SFN registrant row is logged with the BLANK code and the transaction
                        // id read before the loop.
                        _registrantDao.insertRegistrant(registrantDto);
                        _irpTransLog.insertTransLog(irpSessionContext, transid, DBTablesNames.MCS_IR_REG
                                    , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), TransLog.BLANK, registrantDto.getString());
                        if (pDto != null)
                        {
                            pDto.RegId = registrantDto.RegID;
                            pDto.LastUpdTs = DateTime.Now;
                            pDto.LastUpdUserid = irpSessionContext.UserId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(pDto);
                            _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR
                                , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), "IVEH", pDto.getString());
                        }
                        if (mDto != null)
                        {
                            mDto.RegId = registrantDto.RegID;
                            mDto.LastUpdTs = DateTime.Now;
                            mDto.LastUpdUserid = irpSessionContext.UserId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(mDto);
                            _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR
                                , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), "IVEH", mDto.getString());
                        }

                    }
                    else
                    {
                        RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(id);

                        McsIrRegOwnerAddrDto pDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(AddressTypeInd.P.ToString(), registrantDto.getRegId());
                        McsIrRegOwnerAddrDto mDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(AddressTypeInd.M.ToString(), registrantDto.getRegId());

                        transSeqno = _registrantDao.getRegId();
                        registrantDto.setRegId(transSeqno);
                        // The other functions compare insurance trimmed and need both company and
                        // policy to match; USDOT and TIN move only for CFN.
                        if (fleetHistDto != null)
                        {
                            if (StringUtil.equalsIgnoreCase(fleetDto.getChangeVehInsComp(), Constants.YES))
                            {
                                if (StringUtil.equalsIgnoreCase(fleetHistDto.getInsuranceComName().Trim(), registrantDto.getInsuranceComName().Trim()) &&
                                    StringUtil.equalsIgnoreCase(fleetHistDto.getInsurancePolicyNo().Trim(), registrantDto.getInsurancePolicyNo().Trim()))
                                {
                                    registrantDto.setInsuranceComName(fleetDto.getInsuranceComName());
                                    registrantDto.setInsurancePolicyNo(fleetDto.getInsurancePolicyNo());
                                }
                            }
                            if (irpSessionContext.getIrpFunction() == SupplementType.CFN.ToString())
                            {
                                if (StringUtil.equalsIgnoreCase(fleetDto.getChangeVehUsdotTin(), Constants.YES))
                                {
                                    if (StringUtil.equalsIgnoreCase(fleetHistDto.getUsdotNumber().ToString(), registrantDto.getUsdotNo().ToString()))
                                    {
                                        registrantDto.setUsdotNo(fleetDto.getUsdotNbr());
                                    }
                                    if (StringUtil.equalsIgnoreCase(fleetHistDto.getTinNumber().ToString(), registrantDto.getTin().ToString()))
                                    {
                                        registrantDto.setTin(fleetDto.getTinNbr());
                                    }
                                }
                            }
                        }
                        // Supplement, stamps and issue data are reset after the history
                        // comparisons, so those comparisons see the registrant as it was read.
                        registrantDto.setSupNo(suppNo);
                        registrantDto.setLastUpdTs(sysTs);
                        registrantDto.setLastUpdUserId(userId);
                        registrantDto.OfficeId = irpSessionContext.OfficeId;
                        registrantDto.setCabCardIssDt(DateTime.MinValue);
                        registrantDto.RegIssueDate = DateTime.MinValue;
                        registrantDto.setTmpAuthNbr("");
                        registrantDto.setTmpAuthEffDt(DateTime.MinValue);
                        registrantDto.setTmpAuthExpDt(DateTime.MinValue);
                        registrantDto.setTmpAuthIssDt(DateTime.MinValue);
                        registrantDto.CabCardNbr = string.Empty;
                        registrantDto.CabCardIssueDate = DateTime.MinValue;
                        registrantDto.RegIssueDate = DateTime.MinValue;
                        registrantDto.OfficeId = irpSessionContext.OfficeId;
                        registrantDto.WorkstationId = irpSessionContext.WorkstationId;
                        registrantDto.PortLocation = !string.IsNullOrWhiteSpace(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                        registrantDto.BadgeNumber = !string.IsNullOrWhiteSpace(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;

                        _registrantDao.insertRegistrant(registrantDto);

                        // In this branch transid is read again from the context after the insert,
                        // and the vehicle supplement below is logged with it.
                        transid = irpSessionContext.getTransectionId();

                        _irpTransLog.insertTransLog(irpSessionContext, transid, DBTablesNames.MCS_IR_REG
                            , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), AppType.IVEH.ToString(), registrantDto.getString());
                        if (pDto != null)
                        {
                            pDto.RegId = registrantDto.RegID;
                            pDto.LastUpdTs = DateTime.Now;
                            pDto.LastUpdUserid = irpSessionContext.UserId;
                            pDto.WorkStationId = irpSessionContext.WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(pDto);
                            _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR
                                , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), AppType.IVEH.ToString(), pDto.getString());
                        }
                        if (mDto != null)
                        {
                            mDto.RegId = registrantDto.RegID;
                            mDto.LastUpdTs = DateTime.Now;
                            mDto.LastUpdUserid = irpSessionContext.UserId;
                            mDto.WorkStationId = irpSessionContext.WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(mDto);
                            _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR
                                , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), AppType.IVEH.ToString(), mDto.getString());
                        }
                    }

                    // Both branches issue a new registrant id, so the cloned row is pointed at the
                    // new registrant.
                    if (transSeqno != 0)
                    {
                        prevVehSuppDto.setRegId(transSeqno);
                    }
                    prevVehSuppDto.setVehicleSrvcTs(sysTs);
                    prevVehSuppDto.setSupNo(irpSessionContext.getSupplementNbr());
                    prevVehSuppDto.setSrvcTransId(transid);
                    prevVehSuppDto.setSrvcTypeInd(suppType);

                    prevVehSuppDto.setLastUpdTs(sysTs);
                    prevVehSuppDto.setLastUpdUserId(userId);
                    prevVehSuppDto.setVehSupEffDt(newSupEffDate);
                    prevVehSuppDto.OfficeId = irpSessionContext.OfficeId;
                    prevVehSuppDto.CreateUserId = userId;
                    prevVehSuppDto.CreateTs = sysTs;
                    // NewPlateF "A" becomes "N"; NewStkrF is then "Y" only for a plate flag "Y" on
                    // a fleet that is not a permanent trailer fleet.
                    prevVehSuppDto.NewPlateF = prevVehSuppDto.NewPlateF.Equals("A") ? "N" : prevVehSuppDto.NewPlateF;
                    prevVehSuppDto.NewStkrF = StringUtil.equalsIgnoreCase(prevVehSuppDto.NewPlateF, YorN.Y.ToString()) && !StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet) ? YorN.Y.ToString() : YorN.N.ToString();
                    prevVehSuppDto.InvAssignf = "N";
                    prevVehSuppDto.StkrAssignF = YorN.N.ToString();
                    prevVehSuppDto.ExistingPlateF = " ";
                    prevVehSuppDto.setBackWgt(0);
                    prevVehSuppDto.setBackMonthQ(0);
                    prevVehSuppDto.setBackRegExpCcYyMm(DateTime.MinValue);
                    prevVehSuppDto.setCntyPlateNbr("");
                    prevVehSuppDto.setCntyPlateType("");
                    prevVehSuppDto.CntyFee = 0.00M;
                    prevVehSuppDto.CNTYCreditAmt = 0.00M;
                    prevVehSuppDto.CountyCreditConsumedAmt = 0.00M;
                    prevVehSuppDto.CntyStateAmt = 0.00M;
                    prevVehSuppDto.CntyStateCreditAmt = 0.00M;
                    prevVehSuppDto.CntyStateCreditConAmt = 0.00M;
                    prevVehSuppDto.setCntyWgt(0);
                    prevVehSuppDto.setCreditMm(0);
                    prevVehSuppDto.setTmpAuthF("N");
                    prevVehSuppDto.setTmpAuthDaysNbr(0);
                    prevVehSuppDto.setTearFeeOvrrd("N");
                    prevVehSuppDto.CabCardFeeOvrrdF = "N";
                    prevVehSuppDto.PltFeeOvrrdF = "N";
                    prevVehSuppDto.ExistingPlateNbr = " ";
                    prevVehSuppDto.HstSalesTypeInd = " ";
                    prevVehSuppDto.Comments = " ";
                    prevVehSuppDto.ForReporting = " ";
                    prevVehSuppDto.PurchLoc = "";
                    prevVehSuppDto.TaxableM = 0.00M;
                    prevVehSuppDto.HstNbr = null;
                    prevVehSuppDto.HstSellDealerNbr = null;
                    prevVehSuppDto.HstSellDealerOvrNbr = null;
                    prevVehSuppDto.HstBuyerDealerNbr = null;
                    prevVehSuppDto.HstBuyerDealerOvrNbr = null;
                    prevVehSuppDto.WaiveF = " ";
                    // CFF and CFN zero the inspection, re-inspection, late and parking fees and
                    // their overrides; SFN carries them over.
                    if (irpSessionContext.getIrpFunction().Equals(SupplementType.CFF.ToString()) || irpSessionContext.getIrpFunction().Equals(SupplementType.CFN.ToString()))
                    {
                        prevVehSuppDto.InspectionFee = 0.00M;
                        prevVehSuppDto.ReInspectionFee = 0.00M;
                        prevVehSuppDto.LateInspectionFee = 0.00M;
                        prevVehSuppDto.OriginalInspectionFee = 0.00M;
                        prevVehSuppDto.OriginalReInspectionFee = 0.00M;
                        prevVehSuppDto.OriginalLateInspectionFee = 0.00M;
                        prevVehSuppDto.ParkingFee = 0.00M;
                        prevVehSuppDto.InspectionFeeOvrrd = "N";
                        prevVehSuppDto.ReInspectionFeeOvrrd = "N";
                        prevVehSuppDto.LateInspectionFeeOvrrd = "N";
                    }
                    prevVehSuppDto.OfficeId = irpSessionContext.OfficeId;
                    prevVehSuppDto.ChargeReplaceVehiclePermitF = "";
                    prevVehSuppDto.StickerFeeOverride = "";
                    prevVehSuppDto.WorkStationId = irpSessionContext.WorkstationId;

                    _vehicleSupplementDao.insertVehicleSupplement(prevVehSuppDto);
                    _irpTransLog.insertTransLog(irpSessionContext, transid, DBTablesNames.MCS_IR_VEH_SUPP, StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString()
                        , TransLog.BLANK, prevVehSuppDto.getString());
                    // Documents are always copied with flag false, which turns an HVUT status of O
                    // into N.
                    insertDocumentDetailsFromPrevSupplement(irpSessionContext, fleetVehicleDtos[i].VehId,false);

                    string ipAddress = irpSessionContext.IPAddress;
                    string activityType = string.Empty;

                    // SFN leaves the activity type empty; only CFF and CFN set one.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, SupplementType.CFF.ToString()))
                        activityType = "SRV_CFF";
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, SupplementType.CFN.ToString()))
                        activityType = "SRV_CFN";

                    // This activity row carries the supplement number and the vehicle id, one row
                    // per vehicle.
                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.getUserId(), irpSessionContext.getOfficeId(),
                        irpSessionContext.getWorkstationId(), ipAddress,
                        activityType, fleetDto.getAccountNbr(), (int)fleetDto.getFleetNbr(), (int)fleetDto.getFltExpYear(), (int)fleetDto.getFltExpMonth(), (int)suppNo, prevVehSuppDto.VehID, string.Empty, irpSessionContext);
                }
            }

            catch (Exception ex)
            {
                logger.fatal("Exception at SupplementQueryService.transferAllVehicleToNewSupplement() while transfering Supplement:" + ex.Message);
                throw new Exception("Exception at SupplementQueryService.transferAllVehicleToNewSupplement() while transfering Supplement:" + ex.Message, ex);
            }
            logger.debug("Exiting SupplementQueryService.transferAllVehicleToNewSupplement()");
        }

        /// <summary>
        /// Moves the context's current supplement and every vehicle supplement on it to the given
        /// effective date in one ReadCommitted scope; no trans log rows are written. A supplement
        /// that cannot be read makes setSuppEffDate throw, and the scope ends without Complete.
        /// </summary>
        public void updateForSuppDt(DateTime suppEffDt, SessionContext irpSessionContext)
        {
            logger.debug("entering SupplementQueryService.updateForSuppDt()");
            VehicleSupplementDto[] vehicleSupplementDtos = null;
            SupplementDto supplementDto = null;
            int accNo = Convert.ToInt32(irpSessionContext.getAccountNumber());
            short fltNo = irpSessionContext.getFleetNumber();
            short fltExpCcYy = irpSessionContext.getFleetExpCcYy();
            short fltExpMm = irpSessionContext.getFleetExpMm();
            short suppNo = irpSessionContext.getSupplementNbr();

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, options))
                {

                    supplementDto = _supplementDao.getSupplement(accNo, fltNo, fltExpCcYy, fltExpMm, suppNo);
                    supplementDto.setSuppEffDate(suppEffDt);
                    supplementDto.setLastUpdTs(DateTime.Now);
                    supplementDto.setLastUpdUserId(irpSessionContext.getUserId());
                    supplementDto.OfficeId = irpSessionContext.OfficeId;
                    _supplementDao.updateSupplementFor(supplementDto);
                    // Each vehicle row is updated by its own call; a null or empty array leaves
                    // only the supplement changed.
                    vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(accNo, fltNo, fltExpCcYy, fltExpMm, suppNo);
                    for (int i = 0; vehicleSupplementDtos != null && i < vehicleSupplementDtos.Length; i++)
                    {
                        vehicleSupplementDtos[i].setVehSupEffDt(suppEffDt);
                        vehicleSupplementDtos[i].setLastUpdTs(DateTime.Now);
                        vehicleSupplementDtos[i].setLastUpdUserId(irpSessionContext.getUserId());
                        vehicleSupplementDtos[i].OfficeId = irpSessionContext.OfficeId;
                        _vehicleSupplementDao.updateVehSupp(vehicleSupplementDtos[i]);
                    }

                    // Complete is reached only after the supplement and every vehicle row have
                    // been updated, so the date changes commit together.
                    trans.Complete();
                }//end using
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at SupplementQueryService.updateForSuppDt() while inserting Supplement : " + ex);
                throw new Exception("Exception at SupplementQueryService.updateForSuppDt() while inserting Supplement : " + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("exiting SupplementQueryService.updateForSuppDt()");
        }



        public int updateSupplementForSecondHalf(SessionContext irpSessionContext, decimal netDue)
        {
            logger.debug("Entering in  SupplementQueryService.updateSupplementForSecondHalf()");
            IrpTransLog _irpTransLog = this._irpTransLog;
            EntInvoiceDto entInvoiceDto = new EntInvoiceDto();
            DateTime currTs = DateTime.Now;
            int invoiceNum = 0;
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    // 1. Insert supplement table, same like create supplement
                    newSupplement(irpSessionContext, System.DateTime.Now.Date, "");

                    // Both the amount due and the starting invoice amount are netDue, and the
                    // invoice status is FormTypeIndicator I.
                    entInvoiceDto.setAccountNo(Convert.ToInt32(irpSessionContext.AccountNumber));
                    entInvoiceDto.setInvoiceStatus(FormTypeIndicator.I.ToString());
                    entInvoiceDto.InvoiceAmtDueCad = System.Convert.ToDecimal(netDue);
                    entInvoiceDto.OriginalInvoiceAmtCad = System.Convert.ToDecimal(netDue);
                    entInvoiceDto.setBatchFlg("");
                    entInvoiceDto.setInvoiceDt(currTs);
                    entInvoiceDto.setProgramArea(ModuleSecured.IRP.ToString());
                    string program = string.Empty;
                    // created programtxt
                    FleetDto fleetDto = _fleetDao.fetchFleet(irpSessionContext.AccountNumber, irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.FleetExpMm);
                    // An intrastate CMV fleet bills under the INTRASTATE program; any other fleet,
                    // or none found, bills under IRP.
                    if (fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        program = ModuleSecured.INTRASTATE.ToString();
                    }
                    else
                    {
                        program = ModuleSecured.IRP.ToString();
                    }
                    // The program text joins program and keys with semicolons: account 1234, fleet
                    // 7 and supplement 3 give "IRP;AC#:1234;FL#:007;FLYR:" plus the expiry year,
                    // then ";Supp#:3". The "000" format pads the fleet number to three digits.
                    entInvoiceDto.setProgramTxn(program + ";" + ServiceIndicator.AC.ToString() + "#:" + irpSessionContext.AccountNumber.ToString()
                         + ";" + ServiceIndicator.FL.ToString() + "#:" + irpSessionContext.getFleetNumber().ToString("000")
                         + ";" + ServiceIndicator.FLYR.ToString() + ":" + irpSessionContext.getFleetExpCcYy().ToString()
                         + ";" + ServiceIndicator.Supp.ToString() + "#:" + irpSessionContext.getSupplementNbr().ToString());

                    entInvoiceDto.setLastUpdTs(currTs);
                    entInvoiceDto.setLastUpdUserId(irpSessionContext.getUserId());
                    entInvoiceDto.OfficeId = irpSessionContext.OfficeId;
                    // The invoice number is drawn before the insert and reused on the supplement's
                    // PrevInvNo and InvoiceNbrInd.
                    invoiceNum = _entInvoiceDao.getInvNo();
                    entInvoiceDto.setInvoiceNo(invoiceNum);
                    _entInvoiceDao.insertInv(entInvoiceDto);
                    _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_INVOICE
                        , StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString(), TransLog.MICRO_PAYMENT_PROCESS, entInvoiceDto.getString());
                    //MCS_IR_SUP
                    SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.AccountNumber),
                            irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                    // The prior-invoice fields are set before the B image is logged, so the before
                    // image already shows the new invoice number.
                    supplementDto.setPrevInvNo(invoiceNum);
                    supplementDto.setPrevInvDate(currTs);
                    supplementDto.setBillReceiptD(currTs);
                    _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP
                            , StatusIndicatorType.U.ToString(), SectionTypeInd.B.ToString(), TransLog.MICRO_PAYMENT_PROCESS, supplementDto.getString());
                    supplementDto.setPaymentOption(PaymentOption.S.ToString());
                    // The new supplement cross-references the context's old supplement number, and
                    // its payment option becomes PaymentOption S.
                    supplementDto.setSuppNbrXref(irpSessionContext.getOldSupplementNbr());
                    supplementDto.setFinancialTrans(0);
                    supplementDto.setInvoiceNbrInd(invoiceNum);
                    supplementDto.setPrevInvNo(invoiceNum);
                    supplementDto.setPrevInvDate(currTs);
                    supplementDto.setSuppStateInd(FormTypeIndicator.I.ToString());
                    supplementDto.setSecondHaldYrM(netDue);
                    // The supplement was created with the context's function as its type and is
                    // retyped to SHP here.
                    supplementDto.setSuppTypeInd(SupplementType.SHP.ToString());
                    supplementDto.setInvoiceD(currTs);
                    supplementDto.setLastUpdUserId(irpSessionContext.getUserId());
                    supplementDto.setLastUpdTs(DateTime.Now);
                    supplementDto.OfficeId = irpSessionContext.OfficeId;
                    // The after image is logged before updateSupplementFor runs, so it records the
                    // values being written rather than a reread row.
                    _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP
                              , StatusIndicatorType.U.ToString(), SectionTypeInd.A.ToString(), TransLog.MICRO_PAYMENT_PROCESS, supplementDto.getString());
                    _supplementDao.updateSupplementFor(supplementDto); //MCS_IR_SUP
                    SecondHalfPaymentDto sHalfpayDto = new SecondHalfPaymentDto();
                    sHalfpayDto.setSuppNbr(irpSessionContext.getSupplementNbr());
                    sHalfpayDto.setSuppStateInd(FormTypeIndicator.I.ToString());
                    sHalfpayDto.setInvoiceNo(invoiceNum);
                    sHalfpayDto.setInvoiceDt(currTs);
                    sHalfpayDto.setBillDt(currTs);
                    sHalfpayDto.setReceiptDt(currTs);
                    sHalfpayDto.setLastUpdTs(currTs);
                    sHalfpayDto.setLastUpdUserId(irpSessionContext.getUserId());
                    sHalfpayDto.OfficeId = irpSessionContext.OfficeId;
                    // Complete commits the supplement, invoice and log rows together; an exception
                    // anywhere, including inside newSupplement, rolls all of them back.
                    trans.Complete();
                }//end using
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in fetching SupplementQueryService.updateSupplementForSecondHalf() from database." + ex.Message, ex);
                throw new Exception("Exception occured at SupplementQueryService.updateSupplementForSecondHalf() while updating Supplement : " + ex.Message, ex);
            }
            logger.debug("Ending SupplementQueryService.updateSupplementForSecondHalf()");
            return invoiceNum;
        }

        /// <summary>
        /// Creates an open supplement much as newSupplementForVinCorrection does, with two
        /// additions. NonUseF is set to Constants.Reinstatement for an AVE function whose Action is
        /// "VEHICLE REINSTATEMENT", and external users get a web process row in status "INP" with
        /// an activity row. It opens no scope; its one caller in this class,
        /// updateSupplementForSecondHalf, calls it inside its own.
        /// </summary>
        private void newSupplement(SessionContext irpSessionContext, DateTime suffEffDt, string remoteAddr)
        {
            logger.debug("entering SupplementQueryService.newSupplement()");
            IrpTransLog _irpTransLog = this._irpTransLog;
            try
            {
                string activityType = string.Empty;
                activityType = "SUP_" + irpSessionContext.IrpFunction;
                activityType = activityType.Substring(0, activityType.Length > 35 ? 35 : activityType.Length);

                string suppType = irpSessionContext.getIrpFunction();
                int accNbr = irpSessionContext.getAccountNumber();
                short fleetNbr = irpSessionContext.getFleetNumber();
                short oldCurExpMo = irpSessionContext.getFleetExpMm();
                short oldCurExpCcYy = irpSessionContext.getFleetExpCcYy();

                string transLog = " ";

                int sessionNbr = irpSessionContext.getSessionNbr();
                // AFF keeps the context's session and logs under "IVEH"; any other type gets a new
                // session and a zeroed transaction id, with SHP logging under
                // MICRO_PAYMENT_PROCESS and the rest under a single blank.
                if (!StringUtil.equalsIgnoreCase(suppType, "AFF"))
                {
                    sessionNbr = _sessionNbrDao.getNewSessionNbr();
                    irpSessionContext.setTransectionId(0);
                    if (StringUtil.equalsIgnoreCase(suppType, "SHP"))
                    {
                        transLog = TransLog.MICRO_PAYMENT_PROCESS;
                    }
                    else
                    {
                        transLog = " ";
                    }
                }
                else
                {
                    transLog = "IVEH";
                }
                irpSessionContext.setSessionNbr(sessionNbr);

                short nextSuppNbr = _supplementDao.getNewSupplementNbr(accNbr, fleetNbr, oldCurExpCcYy, oldCurExpMo);
                // Storing the number in the context is what lets updateSupplementForSecondHalf
                // address this supplement right after the call.
                irpSessionContext.setSupplementNbr(nextSuppNbr);

                //To insert SUPPLEMENT table
                SupplementDto newSupplementDto = new SupplementDto();
                newSupplementDto.setAccountNbr(accNbr);
                newSupplementDto.setFltNbr(fleetNbr);
                newSupplementDto.setFltExpCcYy(oldCurExpCcYy);
                newSupplementDto.setFltExpMm(oldCurExpMo);
                newSupplementDto.setSuppNbr(nextSuppNbr);
                // MailingMethodF moves onto the supplement and is cleared on the context, so a
                // later supplement from the same context starts without it.
                newSupplementDto.MailF = irpSessionContext.MailingMethodF;
                irpSessionContext.MailingMethodF = string.Empty;
                newSupplementDto.setSuppTypeInd(suppType);
                newSupplementDto.setSuppEffDate(suffEffDt);
                newSupplementDto.setSuppStateInd(FormTypeIndicator.O.ToString());
                newSupplementDto.setSessionNbr(sessionNbr);

                // Both comparisons are case-insensitive; any other function or action leaves
                // NonUseF empty.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, SupplementType.AVE.ToString()) &&
                    StringUtil.equalsIgnoreCase(irpSessionContext.Action, "VEHICLE REINSTATEMENT"))
                {
                    newSupplementDto.NonUseF = Constants.Reinstatement;
                }
                else
                {
                    newSupplementDto.NonUseF = string.Empty;
                }

                newSupplementDto.setCreateTS(DateTime.Now);
                string userId = irpSessionContext.getUserId();
                newSupplementDto.setCreateUserId(userId);
                newSupplementDto.setLastUpdUserId(userId);
                newSupplementDto.setLastUpdTs(DateTime.Now);
                newSupplementDto.OfficeId = irpSessionContext.OfficeId;
                newSupplementDto.setRadio(" ");
                newSupplementDto.setManualAdjAmt(0.00M);
                newSupplementDto.setManualAdjReason(" ");
                newSupplementDto.setFeesOverrideReason(" ");
                newSupplementDto.setShipChk(" ");
                newSupplementDto.setInvoiceNbrInd(0);
                newSupplementDto.setAPPEAL_F(" ");
                newSupplementDto.setRplFeeOverF(" "); 
                newSupplementDto.PenaltyOverF = " ";
                newSupplementDto.OfficeId = irpSessionContext.OfficeId;
                // The fleet supplies the carrier type and commodity snapshot and, for external
                // users, the service location outside "ID".
                FleetDto fleetDto = _fleetDao.fetchFleet(accNbr, fleetNbr, oldCurExpCcYy, oldCurExpMo);
                newSupplementDto.setOldCarrierTypeInd(fleetDto.getFltType());
                newSupplementDto.setOldCommdtClassInd(fleetDto.getCommodityClass());
                newSupplementDto.setPaymentOption(" ");
                newSupplementDto.PickupLocation = string.Empty;
                newSupplementDto.ElecDeliveryType = "";
                newSupplementDto.QuatPaymF = "N";
                newSupplementDto.PwrAttorneyF = "N";
                newSupplementDto.WorkStationId = irpSessionContext.WorkstationId;
                newSupplementDto.PortLocation = !string.IsNullOrWhiteSpace(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                newSupplementDto.BadgeNumber = !string.IsNullOrWhiteSpace(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                _supplementDao.insertSupplement(newSupplementDto);
                if (!StringUtil.equalsIgnoreCase(suppType, "AFF"))
                {
                    _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP, StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString()
                      , transLog, newSupplementDto.getString());
                }
                // Session locking is recorded only when Constants.isSupplementlockingAllowed is
                // set and the type is not AFF.
                if (Constants.isSupplementlockingAllowed && !StringUtil.equalsIgnoreCase(suppType, "AFF"))
                {
                    _iMcsSessionActivityCommandService.addSessionActivityForSupplement(newSupplementDto, irpSessionContext);
                }
                ActivityLog _activityLog = this._activityLog;
                if (!irpSessionContext.IsInternal)
                {
                    //webProcess table insert
                    McsIrWebProcessDto mcsIrWebProcessDto = new McsIrWebProcessDto();
                    DateTime currentDateTime = DateTime.Now;
                    if (!irpSessionContext.IsInternal)
                    {
                        mcsIrWebProcessDto.AccountNbr = newSupplementDto.getAccountNbr();
                        mcsIrWebProcessDto.FlNbr = newSupplementDto.getFltNbr();
                        mcsIrWebProcessDto.FlExpCcyy = newSupplementDto.getFltExpCcYy();
                        mcsIrWebProcessDto.FlExpMm = newSupplementDto.getFltExpMm();
                        mcsIrWebProcessDto.SupNbr = newSupplementDto.getSuppNbr();
                        mcsIrWebProcessDto.SubmittedDt = currentDateTime;
                        mcsIrWebProcessDto.WebUserid = irpSessionContext.getUserId();
                        mcsIrWebProcessDto.McsComment = " ";
                        mcsIrWebProcessDto.Imagefile = " ";
                        mcsIrWebProcessDto.LastUpdTs = currentDateTime;
                        mcsIrWebProcessDto.CreateTs = currentDateTime;
                        mcsIrWebProcessDto.StatusInd = "INP";
                        // The web process row is typed with the context's function, and AppTypeInd
                        // is the RESTRICTED fleet type for trailer fleets and IRP otherwise.
                        mcsIrWebProcessDto.SupTypeInd = irpSessionContext.getIrpFunction();
                        if (irpSessionContext.IsTrailerFleet)
                            mcsIrWebProcessDto.AppTypeInd = Constants.CMV_FLEET_TYPES.RESTRICTED;
                        else
                            mcsIrWebProcessDto.AppTypeInd = Constants.CMV_FLEET_TYPES.IRP;

                        // When BaseJuris is "ID" the service location is the user's office;
                        // elsewhere it comes from the fleet.
                        mcsIrWebProcessDto.SrvcLocation = StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") ? irpSessionContext.OfficeId : fleetDto.SrvcLocation;
                        mcsIrWebProcessDto.OfficeId = irpSessionContext.getOfficeId();
                        mcsIrWebProcessDto.LastUpdUserid = irpSessionContext.getUserId();
                        _mcsIrWebProcessDao.insertMcsIrWebProcessDto(mcsIrWebProcessDto);
                        _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_WEB_PROCESS, StatusIndicatorType.I.ToString(), SectionTypeInd.A.ToString()
                        , transLog, mcsIrWebProcessDto.getString());
                        // Inside this block IsInternal is false, so the activity type written is
                        // EXT_SUBMIT.
                        _activityLog.addActivityToLog(Utility.Standard.Util.Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), userId, irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), remoteAddr, irpSessionContext.IsInternal ? ActivityTypeInd.INT_SUBMIT.ToString() : ActivityTypeInd.EXT_SUBMIT.ToString(), mcsIrWebProcessDto.AccountNbr, (int)mcsIrWebProcessDto.FlNbr, (int)mcsIrWebProcessDto.FlExpCcyy, (int)mcsIrWebProcessDto.FlExpMm, (int)mcsIrWebProcessDto.SupNbr, mcsIrWebProcessDto.Uid1, mcsIrWebProcessDto.StatusInd, irpSessionContext);
                    }
                }
                // The SUP_ activity row is skipped for AFF here, whereas
                // newSupplementForVinCorrection writes it for every type.
                if (!StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AFF" ))_activityLog.addActivityToLog(Utility.Standard.Util.Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), userId, irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), remoteAddr, activityType, accNbr, (int)fleetNbr, (int)oldCurExpCcYy, (int)oldCurExpMo, (int)nextSuppNbr, 0, "", irpSessionContext);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at SupplementQueryService.newSupplement() while inserting Supplement : " + ex);
                throw new Exception("Exception at SupplementQueryService.newSupplement() while inserting Supplement : " + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("exiting SupplementQueryService.newSupplement()");
        }
        /// <summary>
        /// Copies a vehicle's VEH documents onto the context's current supplement. It takes the
        /// vehicle supplement that prevVehSupDtoForVehiTransInquiry returns for the context's keys,
        /// reads its document relations and their documents, and passes both lists, index for
        /// index, to insertUpdateDocuments. flag true turns an HVUT document in status N into O,
        /// false turns O into N, and other types and statuses are copied as read. There is no
        /// catch, so failures reach the caller unwrapped.
        /// </summary>
        public void insertDocumentDetailsFromPrevSupplement(SessionContext context, int vehId,bool flag)
        {

            List<McsDocumentRelIrpDto> mcsDocRelList = new List<McsDocumentRelIrpDto>();
            VehicleSupplementDto vehSupp = _vehicleSupplementDao.prevVehSupDtoForVehiTransInquiry(context.AccountNumber,
                context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), vehId,
                (int)context.getSupplementNbr());
            // Relations are read by the source row's own keys and vehicle id, restricted to the
            // VEH app type.
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(vehSupp.AccountNo,
                                                        (int)vehSupp.FleetNo, (int)vehSupp.FltExpYr, (int)vehSupp.FltExpM, (int)vehSupp.SuppNo, vehSupp.VehID, AppType.VEH.ToString());
            List<McsDocumentDto> mcsDocumentDtos = new List<McsDocumentDto>();
            for (int i = 0; i < mcsDocumentRelIrpDtoList.Count; i++)
            {
                // The query service is given the old relation and the context's keys; its result,
                // not the relation just read, is what gets stored.
                McsDocumentRelIrpDto mcsDocumentRelIrpDto = _iSupplementQueryService.getDocumentRelIrpDto(mcsDocumentRelIrpDtoList[i],
                     context.AccountNumber, context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr());
                McsDocumentDto mcsDocumentDto = _mcsDocumentDao.getMcsDocumentDto(mcsDocumentRelIrpDtoList[i].DocNbr);
                // DocNbr is zeroed on both the relation and the document before they go to
                // insertUpdateDocuments.
                mcsDocumentRelIrpDto.DocNbr = 0;
                mcsDocumentDto.DocNbr = 0;
                // The HVUT rules compare exact strings, so only the stored values "N" and "O" are
                // switched.
                if (flag && mcsDocumentRelIrpDtoList[i].DocType == DocumentLabel.HVUT.ToString() && mcsDocumentDto.DocStatInd == "N")
                {
                    mcsDocumentDto.DocStatInd = "O";
                }
                if (!flag && mcsDocumentRelIrpDtoList[i].DocType == DocumentLabel.HVUT.ToString() && mcsDocumentDto.DocStatInd == "O")
                {
                    mcsDocumentDto.DocStatInd = "N";
                }
                mcsDocumentDtos.Add(mcsDocumentDto);
                mcsDocRelList.Add(mcsDocumentRelIrpDto);
            }
            // The two lists are built in the same loop, so position i in each belongs to the same
            // document.
            _iVehicleCommandService.insertUpdateDocuments(mcsDocRelList, mcsDocumentDtos, context, vehId);
        }

        /// <summary>
        /// Passes the DTO straight to the DAO and returns its result; no log rows are written and
        /// no scope is opened.
        /// </summary>
        public int updateSupplementFor(SupplementDto supplementDto)
        {
            logger.debug("Entering SupplementQueryService.updateSupplementFor()");
            int retValue = 0;
            try
            {
                retValue = _supplementDao.updateSupplementFor(supplementDto);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SupplementQueryService.updateSupplementFor():" + ex.Message, ex);
                throw new Exception("Exception in SupplementQueryService.updateSupplementFor():" + ex.Message, ex);
            }
            logger.debug("Exiting SupplementQueryService.updateSupplementFor()");
            return retValue;
        }

        /// <summary>
        /// Backs out a kiosk supplement in up to three steps, each tried only while the collected
        /// AppErrors holds no error. First an invoiced supplement's invoice program; then, for RTG,
        /// RCC and RST, the vehicle work for the context's OldVehId; then, for a CANCEL step or a
        /// REMOVE_FRM_CART step under those three functions, the supplement's remaining transaction
        /// if it is still open. Errors are returned rather than thrown, while unexpected exceptions
        /// are logged with their stack trace and rethrown.
        /// </summary>
        public AppErrors CancelKIOSKSupplement(SessionContext context, MTranscationReqDto mTranscationReqDto, MTranscationRespDto mTranscationRespDto)
        {
            AppErrors appErrors = new AppErrors();

            logger.debug("Entering SupplementQueryService.CancelKIOSKSupplement()");

            try
            {
                // SUPP_NBR arrives as a string and is converted to short before it keys the
                // supplement lookup.
                context.setSupplementNbr(StringUtil.ConvertToShort(mTranscationReqDto.SUPP_NBR));

                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(context.AccountNumber,
                        context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr);
                // The transaction is found through the supplement's session, and both are written
                // into the context that every backOut call receives.
                ServiceTransDto serviceTransDto = _iWorkInProgressQueryService.getTransactionIdFor(supplementDto.getSessionNbr());

                context.setSessionNbr(supplementDto.getSessionNbr());
                context.setTransectionId(serviceTransDto.getServiceTransId());

                if (StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, FormTypeIndicator.I.ToString()))
                {
                    appErrors.addAppErrors(_iIrpTransLogCommandService.backOut(Convert.ToInt32(context.getTransectionId()),
                                                TransLog.INVOICE_PROGRAM_IND, context, string.Empty, Constants.UtilSettings.BaseJuris, null, true));
                }

                // A null from extractErrors means no error so far; each later step checks again,
                // so one failure stops the remaining steps.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { SupplementType.RTG.ToString(), SupplementType.RCC.ToString(), SupplementType.RST.ToString() }))
                    {
                        // idTable names the one vehicle to back out, keyed by the VEH type name,
                        // and the backOut runs only when that vehicle has a row on this
                        // supplement.
                        Hashtable idTable = new Hashtable();
                        idTable.Add(AppType.VEH.ToString(), StringUtil.ConvertToInt(context.OldVehId));

                        VehicleSupplementDto vehSuppDto = _vehicleSupplementDao.getVehicleSupplementDetails(Convert.ToInt32(context.getAccountNumber())
                         , context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr(), StringUtil.ConvertToInt(context.OldVehId));
                        if (vehSuppDto != null)
                        {
                            appErrors.addAppErrors(_iIrpTransLogCommandService.backOut(Convert.ToInt32(context.getTransectionId()),
                            AppType.IVEH.ToString(), context, string.Empty, Constants.UtilSettings.BaseJuris, idTable));
                        }
                    }

                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(mTranscationReqDto.TRANS_STEP, new string[] { TransactionStepType.CANCEL.ToString() }) ||
                            (StringUtil.equalsIgnoreCaseOr(mTranscationReqDto.TRANS_STEP, new string[] { TransactionStepType.REMOVE_FRM_CART.ToString() }) &&
                            StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { SupplementType.RTG.ToString(), SupplementType.RCC.ToString(), SupplementType.RST.ToString() })))
                        {
                            // The supplement is read again because the backouts above may have
                            // changed its state; only a supplement still in state O goes further.
                            supplementDto = _iSupplementQueryService.getSupplement(context.AccountNumber,
                                context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr);
                            if (StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, FormTypeIndicator.O.ToString()))
                            {
                                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { SupplementType.RTG.ToString(), SupplementType.RCC.ToString(), SupplementType.RST.ToString() }))
                                {
                                    VehicleSupplementDto[] vehSuppDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(Convert.ToInt32(context.getAccountNumber())
                                    , context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr());
                                    // For RTG, RCC and RST the session's earlier service
                                    // transaction is backed out only when no vehicle rows remain
                                    // on the supplement.
                                    if (vehSuppDtos.Length == 0)
                                    {
                                        long OldTransid = _serviceTransDao.getOldServiceTransId(context.getSessionNbr());
                                        appErrors.addAppErrors(_iIrpTransLogCommandService.backOut(Convert.ToInt32(OldTransid), "", context, string.Empty, Constants.UtilSettings.BaseJuris, null));
                                    }
                                }
                                else
                                {
                                    // For other functions the context's current transaction is
                                    // backed out with an empty program indicator.
                                    appErrors.addAppErrors(_iIrpTransLogCommandService.backOut(Convert.ToInt32(context.getTransectionId()), "", context, string.Empty, Constants.UtilSettings.BaseJuris, null));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occurred into SupplementQueryService.CancelKIOSKSupplement(): Message:" + ex.Message + ", StackTrace:" + ex.StackTrace);
                throw ex;
            }
            logger.debug("Exiting SupplementQueryService.CancelKIOSKSupplement()");
            // The returned AppErrors may hold errors from any step that ran; an empty result means
            // every attempted backout succeeded.
            return appErrors;
        }

    }
}
