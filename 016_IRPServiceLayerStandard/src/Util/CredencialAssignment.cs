/*
 * Holds the working state for assigning credentials to one supplement and fills that state from a
 * session context. The constructor receives data-access objects and query and command services by
 * injection and keeps them in readonly fields. Init then copies the account, fleet, expiry,
 * supplement, user and office identifiers out of the given SessionContext. It then looks up the
 * matching supplement record to learn its type indicator. Collections and flags start empty or at
 * fixed defaults, and because the class is partial, every part of it shares these fields.
 */
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using System;
using System.Collections;
using System.Collections.Generic;
using Ionic.Zip;
using Unity;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Util;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using IRPUICOutbound.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenDataLayer.Standard;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Util {
    public partial class CredencialAssignment 
    {
        /// <summary>
        /// Set only by Init, from the session's AccountNumber; it is the first part of the
        /// five-part key Init uses for the supplement lookup.
        /// </summary>
        private int accountNo;

        private short fltNo;

        private short fltExpCcYy;

        private short fltExpMm;

        /// <summary>
        /// Initialized once, when the instance is constructed, from the local clock; Init does not
        /// reset it, so it can be earlier than timestamp by however long the instance waited before
        /// Init ran.
        /// </summary>
        private DateTime lastUpdTs = System.DateTime.Now;

        private short supNo;

        /// <summary>
        /// Starts null and is not assigned by the constructor or by Init.
        /// </summary>
        private string PaymentType = null;

        /// <summary>
        /// Starts true; nothing in the constructor or Init changes it.
        /// </summary>
        private bool success = true;

        /// <summary>
        /// Set to the local time at each Init call, unlike lastUpdTs, which keeps its construction
        /// time.
        /// </summary>
        private DateTime timestamp;

        private string userId;

        /// <summary>
        /// Holds the same SessionContext object passed to Init, not a copy, so later changes made
        /// to that object through other references are visible here.
        /// </summary>
        private SessionContext irpSessionContext = null;

        private string userOfficeLocation = "";

        private string message = "";

        /// <summary>
        /// Non-generic ArrayList, so entries are stored as object and must be cast when read back.
        /// </summary>
        private ArrayList errorList = new();

        /// <summary>
        /// Stays null until Init finds a supplement record; see the check after the lookup in Init.
        /// </summary>
        private string suppType = null;

        /// <summary>
        /// No access modifier, so it is private like the other fields; it starts as an empty
        /// dictionary keyed by string.
        /// </summary>
        Dictionary<string, int> assgnFailCount = new();

        private AppErrors errors = new AppErrors();

        private string officeId = "";

        /// <summary>
        /// Init gives it the same value as supNo, but it is a separate field, so any later change
        /// to supNo leaves this value as Init set it.
        /// </summary>
        private short supNotofetchvehiclesupp;

        /// <summary>
        /// Keyed by SupplementDto instances, so lookups use that type's Equals and GetHashCode,
        /// which compare by reference unless SupplementDto overrides them.
        /// </summary>
        private Dictionary<Utility.Standard.Dto.IRP.SupplementDto, List<string>> totalReport = new();

        /// <summary>
        /// Both vehicle-id lists start empty, so each instance begins with no vehicle ids queued.
        /// </summary>
        private List<int> vehicleIdsToGenerateCabcards = new();

        private List<int> vehicleIdsToGenerateTears = new();

        /// <summary>
        /// Starts true, like success.
        /// </summary>
        private bool itiPrintingSuccessful = true;
        /// <summary>
        /// The nullable annotations and null initializers have no runtime effect beyond a starting
        /// value; being readonly, these fields can only be given their real values in the
        /// constructor, which overwrites the null.
        /// </summary>
        private readonly VehicleSupplementDao? _vehicleSupplementDao = null;
        private readonly IRPDataLayer.Standard.Dao.SupplementDao? _supplementDao = null;
        private readonly RegistrantDao? _registrantDao = null;
        private readonly CorrectionDao? _correctionDao = null;
        private readonly IRPDataLayer.Standard.Dao.InventoryLockDao? _inventoryLockDao = null;
        private readonly McsInventoryDao? _mcsInventoryDao = null;
        private readonly McsDocumentDao? _mcsDocumentDao = null;
        private readonly IAccountQueryService? _iAccountQueryService = null;
        private readonly IPaymentCommandService? _iPaymentCommandService = null;
        private readonly IPaymentQueryService? _iPaymentQueryService = null;
        private readonly IWeightGroupQueryService? _iWeightGroupQueryService = null;
        private readonly IVehicleQueryService? _iVehicleQueryService = null;
        private readonly ISupplementCommandService? _iSupplementCommandService = null;
        private readonly ISupplementQueryService? _iSupplementQueryService = null;
        private readonly IDocumentTrackingQueryService? _iDocumentTrackingQueryService = null;
        private readonly IBatchQueryService? _iBatchQueryService = null;
        private readonly IBatchCommandService? _iBatchCommandService = null;
        private readonly IMcsIrCredAssignCommandService? _iMcsIrCredAssignCommandService = null;
        private readonly IMcsIrCredAssignQueryService? _iMcsIrCredAssignQueryService = null;
        private readonly IIRPCViewQueryService? _iIRPCViewQueryService = null;
        private readonly IFleetQueryService? _iFleetQueryService = null;
        private readonly ICustomerQueryService? _iCustomerQueryService = null;
        private readonly IEntCustomerQueryService? _iEntCustomerQueryService = null;
        private readonly IIRPUICPaymentQueryService? _iIRPUICPaymentQueryService = null;
        private readonly IUICConnectorQueryService? _iUICConnectorQueryService = null;
        private readonly TransLog? _transLog = null;
        private readonly ActivityLog? _activityLog = null;
        private readonly FleetDao? _fleetDao = null;
        private readonly FleetVehicleDao? _fleetVehicleDao = null;
        private readonly IrpTransLog? _irpTransLog = null;
        private readonly MileageDao? _mileageDao = null;
        private readonly PhxRegFailDao? _phxRegFailDao = null;
        private readonly VehicleDao? _vehicleDao = null;
        private readonly ServiceTransDao? _serviceTransDao = null;
        private readonly MT_Status_Check? _MT_Status_Check = null;
        private readonly CodeTableDao? _codeTableDao = null;
        private readonly McsIrRemanufacturedPlateDao? _mcsIrRemanufacturedPlateDao = null;
        /// <summary>
        /// No initializer, but as a reference-type field it still starts null until the constructor
        /// assigns it.
        /// </summary>
        private readonly MvInvPayDao? _mvInvPayDao;
        private readonly ITransLogQueryService? _iTransLogQueryService;
        private readonly ICdLocationQueryService? _iCdLocationQueryService;
        private readonly ICorrespondenceCommandService? _iCorrespondenceCommandService;
        private readonly IMvUserQueryService? _iMvUserQueryService;
        private readonly ICodeTableQueryService? _iCodeTableQueryService;
        private readonly IDocumentQueryService? _iDocumentQueryService;
        private readonly IMcsEventLogCommandService? _iMcsEventLogCommandService;
        private readonly IAlertCommandService? _iAlertCommandService;
        private readonly ICViewQueryService? _iCViewQueryService;
        private readonly ICdJurQueryService? _iCdJurQueryService;
        private readonly IFleetSupplementQueryService? _iFleetSupplementQueryService;
        private readonly IVehicleSupplementCommandSevice? _iVehicleSupplementCommandSevice;
        private readonly IVehicleCommandService? _IVehicleCommandService;
        /// <summary>
        /// Declared without the nullable marker, unlike most of the injected fields, but the
        /// constructor stores whatever it is given just the same.
        /// </summary>
        private readonly IAppUtil appUtil;
        private readonly IUnityContainer? _iUnityContainer;
        private readonly StatusCheck statusCheck;
        private readonly IMcsCommonPayQueryService? _IMcsCommonPayQueryService;
        private readonly IMcsCommonPayCommandService? _IMcsCommonPayCommandService;
        /// <summary>
        /// Arguments are stored exactly as given; a null argument is only noticed when a member
        /// first dereferences it, as Init does with _supplementDao.
        /// </summary>
        public CredencialAssignment(
            FleetDao fleetDao,
            FleetVehicleDao fleetVehicleDao,
            MileageDao mileageDao,
            PhxRegFailDao phxRegFailDao,
            RegistrantDao registrantDao,
            IRPDataLayer.Standard.Dao.SupplementDao supplementDao,
            IrpTransLog irpTransLog,
            VehicleDao vehicleDao,
            VehicleSupplementDao vehicleSupplementDao,
            IRPDataLayer.Standard.Dao.WeightGroupDao weightGroupDao,
            IRPDataLayer.Standard.Dao.InventoryLockDao inventoryLockDao,
            CorrectionDao correctionDao,
            IAccountQueryService iAccountQueryService,
           IPaymentCommandService iPaymentCommandService,
           IPaymentQueryService iPaymentQueryService,
           IWeightGroupQueryService iWeightGroupQueryService,
           IVehicleQueryService iVehicleQueryService,
           ISupplementCommandService iSupplementCommandService,
           ISupplementQueryService iSupplementQueryService,
           IDocumentTrackingQueryService iDocumentTrackingQueryService,
           IBatchQueryService iBatchQueryService,
           IBatchCommandService iBatchCommandService,
           IMcsIrCredAssignCommandService iMcsIrCredAssignCommandService,
           IMcsIrCredAssignQueryService iMcsIrCredAssignQueryService,
           IIRPCViewQueryService iIRPCViewQueryService,
           IFleetQueryService iFleetQueryService,
           MT_Status_Check MT_Status_Check,
           IUnityContainer iUnityContainer,
           ICustomerQueryService iCustomerQueryService,
           IEntCustomerQueryService iEntCustomerQueryService,
           IIRPUICPaymentQueryService iRPUICPaymentQueryService,
           TransLog transLog,
           ActivityLog activityLog,
           ServiceTransDao serviceTransDao,
           McsDocumentDao mcsDocumentDao,
           CodeTableDao codeTableDao,
           McsIrRemanufacturedPlateDao mcsIrRemanufacturedPlateDao,
           MvInvPayDao mvInvPayDao,
           McsInventoryDao mcsInventoryDao,
           IUICConnectorQueryService iUICConnectorQueryService,
           ICdLocationQueryService iCdLocationQueryService,
           ICorrespondenceCommandService iCorrespondenceCommandService,
           IMcsEventLogCommandService iMcsEventLogCommandService,
           IMvUserQueryService iMvUserQueryService,
           ITransLogQueryService iTransLogQueryService,
           ICodeTableQueryService iCodeTableQueryService,
           IDocumentQueryService iDocumentQueryService,
           IAlertCommandService iAlertCommandService,
           ICViewQueryService iCViewQueryService,
           ICdJurQueryService iCdJurQueryService,
           IFleetSupplementQueryService iFleetSupplementQueryService,
           IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice,
           IVehicleCommandService iVehicleCommandService,
           IAppUtil appUtil,
           StatusCheck statusCheck,
           IMcsCommonPayQueryService mcsCommonPayQueryService,
           IMcsCommonPayCommandService mcsCommonPayCommandService)
        {
            // Each assignment is independent of the others, so their order has no effect.
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _iCdLocationQueryService = iCdLocationQueryService;
            _iMcsEventLogCommandService = iMcsEventLogCommandService;
            _iCorrespondenceCommandService = iCorrespondenceCommandService;
            _iMvUserQueryService = iMvUserQueryService;
            _iDocumentQueryService = iDocumentQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iTransLogQueryService = iTransLogQueryService;
            _mcsInventoryDao = mcsInventoryDao;
            _mvInvPayDao = mvInvPayDao;
            _codeTableDao = codeTableDao;
            _mcsIrRemanufacturedPlateDao = mcsIrRemanufacturedPlateDao;
            _mcsDocumentDao = mcsDocumentDao;
            _iUnityContainer = iUnityContainer;
            _serviceTransDao = serviceTransDao;
            _iIRPUICPaymentQueryService = iRPUICPaymentQueryService;
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iCustomerQueryService = iCustomerQueryService;
            _MT_Status_Check = MT_Status_Check;
            _iFleetQueryService = iFleetQueryService;
            _iMcsIrCredAssignCommandService = iMcsIrCredAssignCommandService;
            _iMcsIrCredAssignQueryService = iMcsIrCredAssignQueryService;
            _iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            _iWeightGroupQueryService = iWeightGroupQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iBatchCommandService = iBatchCommandService;
            _iSupplementCommandService = iSupplementCommandService;
            _iSupplementQueryService = iSupplementQueryService;
            _iBatchQueryService = iBatchQueryService;
            _iIRPCViewQueryService = iIRPCViewQueryService;
            _transLog = transLog;
            _activityLog = activityLog;
            _fleetDao = fleetDao;
            _fleetVehicleDao = fleetVehicleDao;
            _irpTransLog = irpTransLog;
            _inventoryLockDao = inventoryLockDao;
            _mileageDao = mileageDao;
            _phxRegFailDao = phxRegFailDao;
            _registrantDao = registrantDao;
            _supplementDao = supplementDao;
            _vehicleDao = vehicleDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _correctionDao = correctionDao;
            _iAccountQueryService = iAccountQueryService;
            _iPaymentCommandService = iPaymentCommandService;
            _iPaymentQueryService = iPaymentQueryService;
            _iAlertCommandService = iAlertCommandService;
            _iCViewQueryService = iCViewQueryService;
            _iCdJurQueryService = iCdJurQueryService;
            _iFleetSupplementQueryService = iFleetSupplementQueryService;
            _iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
            _IVehicleCommandService = iVehicleCommandService;
            this.appUtil = appUtil;
            this.statusCheck = statusCheck;
            _IMcsCommonPayQueryService = mcsCommonPayQueryService;
            _IMcsCommonPayCommandService = mcsCommonPayCommandService;
        }
        /// <summary>
        /// Requires a non-null session context: the first statement reads a property from it, so a
        /// null argument throws before any field changes.
        /// </summary>
        public void Init(SessionContext irpSessionContext)
        {
            try
            {
                // The account number comes from a property, while the remaining values come from
                // getter methods on the same context.
                accountNo = irpSessionContext.AccountNumber;
                // Fleet number, expiry year and expiry month together name the fleet; they are the
                // middle three parts of the lookup key below.
                fltNo = irpSessionContext.getFleetNumber();
                fltExpCcYy = irpSessionContext.getFleetExpCcYy();
                fltExpMm = irpSessionContext.getFleetExpMm();
                // Both supplement-number fields get the same getter result here.
                supNo = irpSessionContext.getSupplementNbr();
                supNotofetchvehiclesupp = irpSessionContext.getSupplementNbr();
                userId = irpSessionContext.getUserId();
                // The context is kept only after all the identifiers above have been read from it.
                this.irpSessionContext = irpSessionContext;
                // Captured at Init time, so calling Init again on the same instance moves this
                // value forward.
                timestamp = DateTime.Now;
                officeId = irpSessionContext.getOfficeId();

                // This lookup must come after the assignments above because it reads the fields
                // they set. The key is account, fleet number, expiry year, expiry month and
                // supplement number; for example, account 1001 and fleet 2 with expiry 2024 and 12
                // and supplement 3 fetch exactly that supplement.
                Utility.Standard.Dto.IRP.SupplementDto supDto = _supplementDao.getSupplement(accountNo, fltNo, fltExpCcYy,
                        fltExpMm, supNo);
                // When no record matches, suppType is left as it was: null after construction, or
                // the value from an earlier Init call on the same instance.
                if (supDto != null) this.suppType = supDto.getSuppTypeInd();
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its stack trace, and nothing is
                // undone. If the lookup fails, the identifier fields are already updated, but
                // suppType keeps its earlier value.
                throw;
            }
        }
    }
}
