/*
 * Holds a fleet command service that receives its data access objects and collaborating services
 * through constructor injection and keeps each one in a field for the life of the instance. The
 * only operation here is fetchTempData, which reads a saved temporary form record for an account,
 * fleet, expiry period, supplement, form name and user through the temp form DAO. When a record is
 * found it is deleted straight away, so a saved form can be read back once only. Any failure in
 * the read or the delete is logged as fatal and rethrown wrapped in a new exception, and nothing
 * is returned.
 */
using IRPDataLayer.Standard.Dao;
using System;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Util;
using Unity;
using GenServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Interface;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class FleetCommandService : IFleetCommandService
    {
        /// <summary>
        /// Each service instance creates its own logger tagged with this class's type; its entry
        /// and exit messages name FleetServiceImpl rather than this class, so searches of the logs
        /// must use that text.
        /// </summary>
        AppLogger Applogger = new AppLogger(typeof(FleetCommandService));
        /// <summary>
        /// Unlike the other dependencies this field is not readonly, so code inside the class could
        /// replace the container after construction.
        /// </summary>
        private IUnityContainer _iUnityContainer;

        private readonly FleetDao _fleetDao;
        private readonly IrpTransLog _irpTransLog;
        private readonly AccountDao _accountDao;
        private readonly SupplementDao _supplementDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly VehicleDao _vehicleDao;
        private readonly TempFormDataDao _tempFormDataDao;
        private readonly MileageDao _mileageDao;
        private readonly RegistrantDao _registrantDao;
        private readonly UsdotAddrChangeDao _usdotAddrChangeDao;

        private readonly IVehicleCommandService _iVehicleCommandService;
        /// <summary>
        /// The full name pins the type to the IRPServiceLayer namespace, so a same-named interface
        /// in another imported namespace cannot be chosen instead; the same applies to the customer
        /// and supplement query fields below.
        /// </summary>
        private readonly IRPServiceLayer.Standard.Service.ICommand.ISupplementCommandService _iSupplementCommandService;
        private readonly IWebProcessingCommandService _iWebProcessingCommandService;
        private readonly IIrpTransLogCommandService _iIrpTransLogCommandService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService _iCustomerQueryService;
        private readonly TransLog _transLog;
        private readonly ActivityLog _activityLog;
        private readonly McsDocumentDao _mcsDocumentDao;
        private readonly McsPaymentPlanDao _mcsPaymentPlanDao;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao;
        private readonly AddressDao _addressDao;
        private readonly PwrOfAttorneyDao _pwrOfAttorneyDao;
        private readonly IMcsSessionActivityCommandService _iMcsSessionActivityCommandService;
        private readonly ICommentCommandService _iCommentCommandService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly ICorrespondenceCommandService _iCorrespondenceCommandService;
        private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        private readonly IAlertCommandService _iAlertCommandService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService _iSupplementQueryService;
        private readonly IWorkInProgressQueryService _iWorkInProgressQueryService;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IMileageCommandService _iMileageCommandService;
        private readonly IBillingQueryService _iBillingQueryService;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly IAddressQueryService _iAddressQueryService;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
        private readonly IBillingCommandService _iBillingCommandService;
        private readonly ICorrespondenceQueryService _iCorrespondenceQueryService;
        private readonly IConfigManager _ConfigManager;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly McsIrEmmisionTestDao _mcsIrEmmisionTestDao;
        private readonly McsIrRwcNotificationDao _mcsIrRwcNotificationDao;
        private readonly McsIrRwcNotificationChildDao _mcsIrRwcNotificationChildDao;

        private const int E_MAX = 18;
        private const int E_MIN = 2;

        /// <summary>
        /// These null initializers run first and are then overwritten by the constructor, which a
        /// readonly field allows; none of these three fields stays null unless a null argument is
        /// passed.
        /// </summary>
        private readonly GenDataLayer.Standard.Dao.TransLogDao _transLogDao = null;
        private readonly FleetHistDao _fleetHistDao = null;
        private readonly FleetVehicleDao _fleetVehicleDao = null;

        #region Constructor

        /// <summary>
        /// Receives every dependency by injection, typically from the Unity container that is also
        /// passed in, and copies each argument into its field without checking for null. A null
        /// argument therefore fails only later, when a method first uses that field. The assignment
        /// order has no effect because no assignment reads another field.
        /// </summary>
        public FleetCommandService(
            AccountDao accountDao,
            FleetDao fleetDao,
            FleetHistDao fleetHistDao,
            FleetVehicleDao fleetVehicleDao,
            IrpTransLog irpTransLog,
            MileageDao mileageDao,
            RegistrantDao registrantDao,
            McsPaymentPlanDao mcsPaymentPlanDao,
            SupplementDao supplementDao,
            TempFormDataDao tempFormDataDao,
            UsdotAddrChangeDao usdotAddrChangeDa,
            VehicleDao vehicleDao,
            VehicleSupplementDao vehicleSupplementDao,
            IVehicleCommandService iVehicleCommandService,
            IRPServiceLayer.Standard.Service.ICommand.ISupplementCommandService iSupplementCommandService,
            IWebProcessingCommandService iWebProcessingCommandService,
            IIrpTransLogCommandService iIrpTransLogCommandService,
            IFleetQueryService iFleetQueryService,
            IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService iCustomerQueryService,
            TransLog transLog,
            ActivityLog activityLog,
            McsDocumentDao mcsDocumentDao,
            McsDocumentRelIrpDao mcsDocumentRelIrpDao,
            AddressDao addressDao,
            IUnityContainer iUnityContainer,
            IBillingQueryService iBillingQueryService,
            IWeightGroupQueryService iWeightGroupQueryService,
            PwrOfAttorneyDao pwrOfAttorneyDao,
            IWorkInProgressQueryService iWorkInProgressQueryService,
            ICommentCommandService iCommentCommandService,
            IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService iSupplementQueryService,
            IMcsEventLogCommandService iMcsEventLogCommandService,
            IMileageCommandService iMileageCommandService,
            ICorrespondenceCommandService iCorrespondenceCommandService,
            IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            IEntCustomerQueryService iEntCustomerQueryService,
            IDocumentQueryService iDocumentQueryService,
            IAlertCommandService iAlertCommandService,
            IAddressQueryService iAddressQueryService,
            ICodeTableQueryService iCodeTableQueryService,
            IAccountQueryService iAccountQueryService,
            IFleetSupplementQueryService iFleetSupplementQueryService,
            IBillingCommandService iBillingCommandService,
            ICorrespondenceQueryService iCorrespondenceQueryService,
            IUICConnectorQueryService iUICConnectorQueryService,
            GenDataLayer.Standard.Dao.TransLogDao transLogDao,
            IConfigManager configManager,
            McsIrEmmisionTestDao mcsIrEmmisionTestDao,
            McsIrRwcNotificationDao mcsIrRwcNotificationDao,
            McsIrRwcNotificationChildDao mcsIrRwcNotificationChildDao
        )
        {
            // The container itself is kept, so the class holds on to it as well as to the resolved
            // dependencies.
            this._iUnityContainer = iUnityContainer;
            this._iCorrespondenceQueryService = iCorrespondenceQueryService;
            this._ConfigManager = configManager;
            this._iCodeTableQueryService = iCodeTableQueryService;
            this._iMcsEventLogCommandService = iMcsEventLogCommandService;
            this._iCorrespondenceCommandService = iCorrespondenceCommandService;
            this._iDocumentQueryService = iDocumentQueryService;
            this._iAccountQueryService = iAccountQueryService;
            this._iBillingQueryService = iBillingQueryService;
            this._iAddressQueryService = iAddressQueryService;
            this._iEntCustomerQueryService = iEntCustomerQueryService;
            this._iSupplementQueryService = iSupplementQueryService;
            this._pwrOfAttorneyDao = pwrOfAttorneyDao;
            this._addressDao = addressDao;
            this._mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            this._mcsDocumentDao = mcsDocumentDao;
            this._transLog = transLog;
            this._activityLog = activityLog;
            this._iCustomerQueryService = iCustomerQueryService;
            this._iVehicleCommandService = iVehicleCommandService;
            this._iSupplementCommandService = iSupplementCommandService;
            this._iWebProcessingCommandService = iWebProcessingCommandService;
            this._iIrpTransLogCommandService = iIrpTransLogCommandService;
            this._iFleetQueryService = iFleetQueryService;
            this._iWeightGroupQueryService = iWeightGroupQueryService;
            this._iWorkInProgressQueryService = iWorkInProgressQueryService;
            this._iMileageCommandService = iMileageCommandService;
            this._transLogDao = transLogDao;
            this._accountDao = accountDao;
            this._fleetDao = fleetDao;
            this._mcsPaymentPlanDao = mcsPaymentPlanDao;
            this._fleetHistDao = fleetHistDao;
            this._irpTransLog = irpTransLog;
            this._registrantDao = registrantDao;
            this._tempFormDataDao = tempFormDataDao;
            this._supplementDao = supplementDao;
            this._fleetVehicleDao = fleetVehicleDao;
            this._vehicleDao = vehicleDao;
            this._vehicleSupplementDao = vehicleSupplementDao;
            this._mileageDao = mileageDao;
            // The parameter usdotAddrChangeDa feeds _usdotAddrChangeDao; its shorter name matters
            // only to callers that pass it as a named argument.
            this._usdotAddrChangeDao = usdotAddrChangeDa;
            this._iMcsSessionActivityCommandService = iMcsSessionActivityCommandService;
            this._iCommentCommandService = iCommentCommandService;
            this._iAlertCommandService = iAlertCommandService;
            this._iFleetSupplementQueryService = iFleetSupplementQueryService;
            this._iBillingCommandService = iBillingCommandService;
            this._iUICConnectorQueryService = iUICConnectorQueryService;
            this._mcsIrEmmisionTestDao = mcsIrEmmisionTestDao;
            this._mcsIrRwcNotificationDao = mcsIrRwcNotificationDao;
            this._mcsIrRwcNotificationChildDao = mcsIrRwcNotificationChildDao;
        }
        #endregion Constructor


        #region 'Temp Form'

        /// <summary>
        /// Looks up a temporary form record by seven key values and consumes it: if one is found it
        /// is deleted by its id before being returned, so a second call with the same key finds
        /// nothing until the form is saved again. Returns null when no record matches. Because the
        /// key includes userId, one user cannot read another user's saved form through this method.
        /// Example: two calls in a row with the same key return the stored form and then null.
        /// </summary>
        public TempFormDataDto fetchTempData(int accountNo, Int16 fleetNo, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo, string formName, string userId)
        {
            Applogger.debug("Entering FleetServiceImpl.fetchTempData()");
            // Starts as null so that a lookup that finds nothing passes null back to the caller
            // unchanged.
            TempFormDataDto dto = null;
            try
            {
                dto = _tempFormDataDao.fetchTempData(accountNo, fleetNo, fleetExpYear, fleetExpMonth, suppNo, formName, userId);
                // The delete runs only for a found record; a null result skips it and simply
                // returns null.
                if (dto != null) {
                    // The record is removed by the id of the row just read, not by the seven-value
                    // key, so only that one row is deleted even if other rows match the key. If
                    // this delete throws, the catch below discards the fetched dto, and the caller
                    // gets an exception instead of the data.
                    _tempFormDataDao.deleteTempData(dto.getId());
                }
            }
            catch (System.Exception exp)
            {
                // Both lookup and delete failures land here, and the log entry does not say which
                // of the two steps failed.
                Applogger.fatal("Exception while fetching FleetServiceImpl.fetchTempData() from database.", exp);
                // The original exception is kept as the inner exception, so its stack trace
                // survives, and its message is appended to the new message text.
                throw new System.Exception("Exception while fetching FleetServiceImpl.fetchTempData() from database." + exp.Message, exp);
            }
            // Logged only on the success path, because the catch block always throws before
            // reaching this line.
            Applogger.debug("Exiting FleetServiceImpl.fetchTempData()");
            return dto;
        }
        #endregion
    }
}
