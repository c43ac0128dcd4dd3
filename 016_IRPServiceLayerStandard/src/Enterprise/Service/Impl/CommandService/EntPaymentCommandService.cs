/*
 * Stores the data-access objects, query and command services, transaction log and utility object
 * this payment command service receives, each in a readonly field, so every instance method can
 * reach them for the lifetime of the object. The constructor is the only place the fields get
 * their values: it copies each parameter into its matching field and does nothing else. Because
 * the fields are readonly, none of them can be reassigned after construction, so every reference
 * the constructor stores stays the same for the life of the instance.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService;

public partial class EntPaymentCommandService : IEntPaymentCommandService
{
    /// <summary>
    /// The data-access fields are typed as concrete DAO classes rather than interfaces, so whoever
    /// builds this service must supply instances of exactly these classes or of classes derived
    /// from them.
    /// </summary>
    private readonly IRPDataLayer.Standard.Dao.VehicleDao _vehicleDao;
    private readonly IRPServiceLayer.Standard.Util.IrpTransLog _irpTransLog;
    private readonly IRPDataLayer.Standard.Dao.SuppFeeDao _suppFeeDao;
    private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionBaseVehFeesDao _correctionBaseVehFeesDao;
    private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionSupplementFeeDao _correctionSupplementFeeDao;
    /// <summary>
    /// This field, _mcsIrAuditFeeAdjustmentDao and _correctionVehiclePermitCreditDao carry a null
    /// initializer, but field initializers run before the constructor body, which then overwrites
    /// all three with the injected arguments; after construction they are null only if null was
    /// passed in.
    /// </summary>
    private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionVehicleFeeDao _correctionVehicleFeeDao = null;
    private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionVehicleSupplementDao _correctionVehicleSupplementDao;
    private readonly IRPDataLayer.ErrorCorrection.Dao.McsIrAuditFeeAdjustmentDao _mcsIrAuditFeeAdjustmentDao = null;
    private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionVehiclePermitCreditDao _correctionVehiclePermitCreditDao = null;
    /// <summary>
    /// The service fields from here on are typed by interface, so any implementation of each
    /// interface can be handed to the constructor without changing this class.
    /// </summary>
    private readonly IRPServiceLayer.Standard.Service.ICommand.IPaymentCommandService _iPaymentCommandService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IPaymentQueryService _iPaymentQueryService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IVehicleQueryService _iVehicleQueryService;
    private readonly IRPServiceLayer.Standard.Service.ICommand.IVehicleCommandService _iVehicleCommandService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IVehiclePermitCreditQueryService _iVehiclePermitCreditQueryService;
    private readonly IRPServiceLayer.Standard.Service.ICommand.IBillingCommandService _iBillingCommandService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IBillingQueryService _iBillingQueryService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService _iSupplementQueryService;
    /// <summary>
    /// These error-correction services share the class with the standard ones, so one instance can
    /// reach both the regular services and the error-correction services.
    /// </summary>
    private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IAuditBillingQueryService _iAuditBillingQueryService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService _iFleetQueryService;
    private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IVehicleErrorCorrectionQueryService _iVehicleErrorCorrectionQueryService;
    private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditBillingCommandService _iAuditBillingCommandService;
    private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionPaymentQueryService
        _iErrorCorrectionPaymentQueryService;
    private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IErrorCorrectionPaymentCommandService
        _iErrorCorrectionPaymentCommandService;
    private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery
        .IErrorCorrectionVehiclePermitCreditQueryService _iErrorCorrectionVehiclePermitCreditQueryService;
    /// <summary>
    /// This field, the code table service and the connector service are the only fields whose types
    /// come from outside the IRPServiceLayer and IRPDataLayer namespaces.
    /// </summary>
    private readonly GenServiceLayer.Standard.Service.IQuery.IMcsIrVehCreditQueryService _iMcsIrVehCreditQueryService;
    private readonly IRPServiceLayer.Standard.Enterprise.Service.IQuery.IEntPaymentQueryService _iEntPaymentQueryService;
    private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _iCodeTableQueryService;
    private readonly GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService _iUICConnectorQueryService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IIRPCViewQueryService _iIRPCViewQueryService;
    private readonly IRPServiceLayer.Standard.Service.ICommand.IIRPCViewCommandService _iIRPCViewCommandService;
    private readonly IRPDataLayer.Standard.Dao.VehicleFeeDao _vehicleFeeDao;
    /// <summary>
    /// Unlike every other field this one has no leading underscore, which is why the constructor
    /// must qualify it with this when assigning it.
    /// </summary>
    private readonly Utility.Standard.Interface.IAppUtil appUtil;

    /// <summary>
    /// Takes 32 parameters, one per field, and every parameter has a distinct type, so a resolver
    /// that matches arguments by type cannot confuse two of them. No argument is checked for null;
    /// a null is stored as given and throws a NullReferenceException only when code later
    /// dereferences that field.
    /// </summary>
    public EntPaymentCommandService(
        IRPDataLayer.Standard.Dao.VehicleDao vehicleDao,
        IRPServiceLayer.Standard.Util.IrpTransLog irpTransLog,
        IRPDataLayer.Standard.Dao.SuppFeeDao suppFeeDao,
        IRPDataLayer.ErrorCorrection.Dao.CorrectionBaseVehFeesDao correctionBaseVehFeesDao,
        IRPDataLayer.ErrorCorrection.Dao.CorrectionSupplementFeeDao correctionSupplementFeeDao,
        IRPDataLayer.ErrorCorrection.Dao.CorrectionVehicleFeeDao correctionVehicleFeeDao,
        IRPDataLayer.ErrorCorrection.Dao.CorrectionVehicleSupplementDao correctionVehicleSupplementDao,
        IRPDataLayer.ErrorCorrection.Dao.McsIrAuditFeeAdjustmentDao mcsIrAuditFeeAdjustmentDao,
        IRPDataLayer.ErrorCorrection.Dao.CorrectionVehiclePermitCreditDao correctionVehiclePermitCreditDao,
        IRPServiceLayer.Standard.Service.ICommand.IPaymentCommandService iPaymentCommandService,
        IRPServiceLayer.Standard.Service.IQuery.IPaymentQueryService iPaymentQueryService,
        IRPServiceLayer.Standard.Service.IQuery.IVehicleQueryService iVehicleQueryService,
        IRPServiceLayer.Standard.Service.ICommand.IVehicleCommandService iVehicleCommandService,
        IRPServiceLayer.Standard.Service.IQuery.IVehiclePermitCreditQueryService iVehiclePermitCreditQueryService,
        IRPServiceLayer.Standard.Service.ICommand.IBillingCommandService iBillingCommandService,
        IRPServiceLayer.Standard.Service.IQuery.IBillingQueryService iBillingQueryService,
        IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService iSupplementQueryService,
        IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IAuditBillingQueryService iAuditBillingQueryService,
        IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService iFleetQueryService,
        IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IVehicleErrorCorrectionQueryService iVehicleErrorCorrectionQueryService,
        IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditBillingCommandService iAuditBillingCommandService,
        IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionPaymentQueryService iErrorCorrectionPaymentQueryService,
        IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IErrorCorrectionPaymentCommandService iErrorCorrectionPaymentCommandService,
        IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionVehiclePermitCreditQueryService
            iErrorCorrectionVehiclePermitCreditQueryService, GenServiceLayer.Standard.Service.IQuery.IMcsIrVehCreditQueryService iMcsIrVehCreditQueryService,
        GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService iUICConnectorQueryService,
        IRPServiceLayer.Standard.Enterprise.Service.IQuery.IEntPaymentQueryService iEntPaymentQueryService,
        GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService iCodeTableQueryService,
        IRPServiceLayer.Standard.Service.IQuery.IIRPCViewQueryService iIRPCViewQueryService,
        IRPServiceLayer.Standard.Service.ICommand.IIRPCViewCommandService iIRPCViewCommandService,
        IRPDataLayer.Standard.Dao.VehicleFeeDao vehicleFeeDao,
        Utility.Standard.Interface.IAppUtil appUtil)
    {
        // The assignments follow a different order from the parameter list, but each statement
        // writes a different field from its own parameter, so reordering them changes nothing.
        _iMcsIrVehCreditQueryService = iMcsIrVehCreditQueryService;
        _iCodeTableQueryService = iCodeTableQueryService;
        _iIRPCViewQueryService = iIRPCViewQueryService;
        _iIRPCViewCommandService = iIRPCViewCommandService;
        // The parameter appUtil hides the field of the same name; without the this qualifier the
        // statement would assign the parameter to itself and leave the field at its default of
        // null.
        this.appUtil = appUtil;
        _iUICConnectorQueryService = iUICConnectorQueryService;
        _iEntPaymentQueryService = iEntPaymentQueryService;
        _iErrorCorrectionVehiclePermitCreditQueryService = iErrorCorrectionVehiclePermitCreditQueryService;
        _iErrorCorrectionPaymentCommandService = iErrorCorrectionPaymentCommandService;
        _iErrorCorrectionPaymentQueryService = iErrorCorrectionPaymentQueryService;
        _iAuditBillingCommandService = iAuditBillingCommandService;
        _iVehicleErrorCorrectionQueryService = iVehicleErrorCorrectionQueryService;
        _iFleetQueryService = iFleetQueryService;
        _iAuditBillingQueryService = iAuditBillingQueryService;
        _iVehicleQueryService = iVehicleQueryService;
        _iVehicleCommandService = iVehicleCommandService;
        _iVehiclePermitCreditQueryService = iVehiclePermitCreditQueryService;
        _iBillingCommandService = iBillingCommandService;
        _iBillingQueryService = iBillingQueryService;
        _iSupplementQueryService = iSupplementQueryService;
        // The transaction log is a concrete class from the Util namespace rather than an
        // interface, so, like the DAO fields, it must be supplied as that exact type or a
        // subclass.
        _irpTransLog = irpTransLog;
        _vehicleDao = vehicleDao;
        _suppFeeDao = suppFeeDao;
        // This assignment and those after it set the remaining data-access fields, including the
        // three that had null initializers, so their injected values replace those initial nulls.
        _correctionBaseVehFeesDao = correctionBaseVehFeesDao;

        _correctionSupplementFeeDao = correctionSupplementFeeDao;
        _correctionVehicleFeeDao = correctionVehicleFeeDao;
        _correctionVehicleSupplementDao = correctionVehicleSupplementDao;
        _mcsIrAuditFeeAdjustmentDao = mcsIrAuditFeeAdjustmentDao;
        _correctionVehiclePermitCreditDao = correctionVehiclePermitCreditDao;
        _iPaymentCommandService = iPaymentCommandService;
        _iPaymentQueryService = iPaymentQueryService;
        // After this last assignment all 32 fields hold their injected values; a field left out of
        // the constructor body would be neither compile error nor warning-free, it would simply
        // stay null for the instance's whole life, since readonly fields cannot be set later.
        _vehicleFeeDao = vehicleFeeDao;
    }
}
