/*
 * Collects everything the vehicle controller's actions depend on. The container passes in a large
 * set of query and command services, utility objects, typed HTML helpers and data-access objects,
 * and the constructor stores most of them in readonly fields. Eleven arguments are forwarded to
 * BaseController, and two of those (serviceUtil and utilSettings) are also kept here. Data moves
 * in one direction only, from constructor arguments into fields; nothing here calls a service,
 * reads a setting through a service or renders a view. Each new instance also gets its own empty
 * highlightedProperties list, a new AppErrors, the "btn" prefix, and a HighlightChanges flag set
 * by comparing Constants.UtilSettings.BaseJuris with "MO", ignoring case. The Constants and
 * IAddressQueryService using-aliases decide which of those same-named types the fields and
 * parameters refer to.
 */
using Unity;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using Serilog;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.Options;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.MVC;
using IRPDataLayer.Standard.Dao;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Hosting;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Mvc.Rendering;
using Constants = Utility.Standard.Util.Constants;
using Utility.Core.Models.Vehicle;
using System.Web;
using System.Collections.Generic;
using IAddressQueryService = IRPServiceLayer.Standard.Enterprise.Service.IQuery.IAddressQueryService;
namespace IRPMvc.Core.Controllers
{
    [SecurityURlCopyValidate("EntMenuItem,VehicleInquiry,VehicleTransactionInquiry,USDOTVehicleInquiry,VehicleCabCardFailInquiry,TAInquiry,ErrorCorrVehicleInquiry,ErrorCorrVehicleInquiryView,VehicleMaintenance,DeleteVehicleGVWInquiry")]
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Unity container
        /// </summary>
        private IUnityContainer _iUnityContainer;

        /// <summary>
        /// web user utility
        /// </summary>
        private readonly WebUserUtilityIRP _webUserUtilityIRP;
        /// <summary>
        /// Status Check Utility
        /// </summary>
        private readonly MT_Status_Check _MT_Status_Check;
        /// <summary>
        /// irp trans log
        /// </summary>
        private readonly IrpTransLog _irpTransLog;
        /// <summary>
        /// Tab action
        /// </summary>
        private readonly TabAction _tabAction;
        /// <summary>
        /// IUtilSettings 
        /// </summary>
        private readonly IUtilSettings _utilSettings;
        /// <summary>
        /// Program predictor
        /// </summary>
        private readonly ProgramPredictor _programPredictor;
        /// <summary>
        /// Core util
        /// </summary>
        private readonly Utility.Core.Interface.ICoreUtil _CoreUtil;
        /// <summary>
        /// Vehicle Details VM Helper
        /// </summary>
        private readonly IHtmlHelper<VehicleDetailsVM> _VehicleDetailsVMHelper;
        /// <summary>
        /// Vehicle Selection VM Helper
        /// </summary>
        private readonly IHtmlHelper<VehicleSelectionVM> _VehicleSelectionVMHelper;

        /// <summary>
        /// FleetToFleet Vehicle Selection VM Helper
        /// </summary>
        private readonly IHtmlHelper<FleetToFleetVehicleSelectionVM> _FleetToFleetVehicleSelectionVMHelper;

        /// <summary>
        /// Vehicle Renewal Entry VM Helper
        /// </summary>
        private readonly IHtmlHelper<VehicleRenewalEntryVM> _VehicleRenewalEntryVMHelper;

        /// <summary>
        /// Replace Tag VM Helper
        /// </summary>
        private readonly IHtmlHelper<ReplaceTagVM> _ReplaceTagVMHelper;

        /// <summary>
        /// Error Program predictor
        /// </summary>
        private readonly ErrorProgramPredictor _errorProgramPredictor;
        /// <summary>
        /// Account Query Service
        /// </summary>
        private readonly IAccountQueryService _iAccountQueryService;
        /// <summary>
        /// Account Command Service
        /// </summary>
        private readonly IAccountCommandService _iAccountCommandService;
        /// <summary>
        /// weight group query service
        /// </summary>
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        /// <summary>
        /// vehicle query service
        /// </summary>
        private readonly IVehicleQueryService _iVehicleQueryService;
        /// <summary>
        /// vehicle command service
        /// </summary>
        private readonly IVehicleCommandService _iVehicleCommandService;
        /// <summary>
        /// vehicle permit credit query service
        /// </summary>
        private readonly IVehiclePermitCreditQueryService _iVehiclePermitCreditQueryService;
        /// <summary>
        /// billing query service
        /// </summary>
        private readonly IBillingQueryService _iBillingQueryService;
        /// <summary>
        /// mileage query service
        /// </summary>
        private readonly IMileageQueryService _iMileageQueryService;
        /// <summary>
        /// supplement command service
        /// </summary>
        private readonly ISupplementCommandService _iSupplementCommandService;
        /// <summary>
        /// supplement query service
        /// </summary>
        private readonly ISupplementQueryService _iSupplementQueryService;
        /// <summary>
        /// webprocessing query service
        /// </summary>
        private readonly IWebProcessingQueryService _iWebProcessingQueryService;
        /// <summary>
        /// irp trans log command service
        /// </summary>
        private readonly IIrpTransLogCommandService _iIrpTransLogCommandService;
        /// <summary>
        /// irp trans log query service
        /// </summary>
        private readonly IIrpTransLogQueryService _iIrpTransLogQueryService;
        /// <summary>
        /// IRP CView query service
        /// </summary>
        private readonly IIRPCViewQueryService _iIRPCViewQueryService;
        /// <summary>
        /// Township query service
        /// </summary>
        private readonly ITownshipQueryService _iTownshipQueryService;
        /// <summary>
        /// Fleet command service
        /// </summary>
        private readonly IFleetCommandService _iFleetCommandService;
        /// <summary>
        /// Fleet query service
        /// </summary>
        private readonly IFleetQueryService _iFleetQueryService;
        /// <summary>
        /// Audit fee adjustment query service
        /// </summary>
        private readonly IAuditFeeAdjustmentQueryService _iAuditFeeAdjustmentQueryService;
        /// <summary>
        /// Vehicle error corrction query service
        /// </summary>
        private readonly IVehicleErrorCorrectionQueryService _iVehicleErrorCorrectionQueryService;
        /// <summary>
        /// Vehicle error correction command service
        /// </summary>
        private readonly IVehicleErrorCorrectionCommandService _iVehicleErrorCorrectionCommandService;
        /// <summary>
        /// Error correction query service
        /// </summary>
        private readonly IErrorCorrectionQueryService _iErrorCorrectionQueryService;
        /// <summary>
        /// Audit billing query service
        /// </summary>
        private readonly IAuditBillingQueryService _iAuditBillingQueryService;
        /// <summary>
        ///Error correction payment query service
        /// </summary>
        private readonly IErrorCorrectionPaymentQueryService _iErrorCorrectionPaymentQueryService;
        /// <summary>
        /// Error correction vehicle permit credit query service
        /// </summary>
        private readonly IErrorCorrectionVehiclePermitCreditQueryService _iErrorCorrectionVehiclePermitCreditQueryService;
        /// <summary>
        /// Customer query service
        /// </summary>
        private readonly ICustomerQueryService _iCustomerQueryService;
        /// <summary>
        /// Refund trans query service
        /// </summary>
        private readonly IRefundTransQueryService _iRefundTransQueryService;
        /// <summary>
        /// Ent customer query service
        /// </summary>
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        /// <summary>
        /// IRP UIC Payment query service
        /// </summary>
        private readonly IIRPUICPaymentQueryService _iIRPUICPaymentQueryService;
        /// <summary>
        /// UIC Connector Query Service
        /// </summary>
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        /// <summary>
        /// Mcs event log command service
        /// </summary>
        private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        /// <summary>
        /// Mcs event log query service
        /// </summary>
        private readonly IMcsEventLogQueryService _iMcsEventLogQueryService;
        /// <summary>
        /// Mcs IrPrism Susp Veh query service
        /// </summary>
        private readonly IMcsIrPrismSuspVehQueryService _iMcsIrPrismSuspVehQueryService;
        /// <summary>
        /// Mcs IrPrism Susp Veh command service
        /// </summary>
        private readonly IMcsIrPrismSuspVehCommandService _iMcsIrPrismSuspVehCommandService;
        /// <summary>
        /// IRPCView Command Service
        /// </summary>
        private readonly IIRPCViewCommandService _iIRPCViewCommandService;
        /// <summary>
        /// VehicleSupplementService Query Service
        /// </summary>
        private readonly IVehicleSupplementQueryService _iVehicleSupplementQueryService;
        /// <summary>
        /// VehicleSupplementService Command Service
        /// </summary>
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;
        /// <summary>
        /// Service util
        /// </summary>
        private readonly ServiceUtil _serviceUtil;

        /// <summary>
        /// transaction log
        /// </summary>
        private readonly TransLog _transLog;

        /// <summary>
        /// acitivity log
        /// </summary>
        private readonly ActivityLog _activityLog;
        /// <summary>
        ///  permit sup fee query service
        /// </summary>
        private readonly IPermitSupFeeQueryService _iPermitSupFeeQueryService;

        /// <summary>
        /// Comment Query Service
        /// </summary>
        private readonly ICommentQueryService _iCommentQueryService;
        /// <summary>
        /// Cart Query Service
        /// </summary>
        private readonly ICartQueryService _iCartQueryService;
        /// <summary>
        /// TransLogService Query Service
        /// </summary>
        private readonly ITransLogQueryService _iTransLogQueryService;
        /// <summary>
        /// TransLogService Command Service
        /// </summary>
        private readonly ITransLogCommandService _iTransLogCommandService;

        /// <summary>
        /// Ent Invoice Query Service
        /// </summary>
        private readonly IEntInvoiceQueryService _iEntInvoiceQueryService;
        /// <summary>
        /// Mv User Query Service
        /// </summary>
        private readonly IMvUserQueryService _iMvUserQueryService;
        /// <summary>
        /// Permit Supplement Query Service
        /// </summary>
        private readonly IPermitSuppQueryService _iPermitSuppQueryService;

        /// <summary>
        /// Mcs Ir Reg Owner Addr Query Service
        /// </summary>
        private readonly IMcsIrRegOwnerAddrQueryService _iMcsIrRegOwnerAddrQueryService;
        /// <summary>
        /// CdLocationService Query Service
        /// </summary>
        private readonly ICdLocationQueryService _iCdLocationQueryService;

        /// <summary>
        /// Permit Query Service
        /// </summary>
        private readonly IPermitQueryService _iPermitQueryService;
        /// <summary>
        /// CodeTableService Query Service
        /// </summary>
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        /// <summary>
        /// PermitVehSup Query Service
        /// </summary>
        private readonly IPermitVehSupQueryService _iPermitVehSupQueryService;
        /// <summary>
        /// Document Query Service
        /// </summary>
        private readonly IDocumentQueryService _iDocumentQueryService;

        /// <summary>
        /// Mcs Ir Remanufactured Plate Query Service
        /// </summary>
        private readonly IMcsIrRemanufacturedPlateQueryService _iMcsIrRemanufacturedPlateQueryService;
        /// <summary>
        /// Mcs Ir Veh Credit  Query Service
        /// </summary>
        private readonly IMcsIrVehCreditQueryService _iMcsIrVehCreditQueryService;
        /// <summary>
        /// Mcs Ir Address Change  Query Service
        /// </summary>
        private readonly IMcsIrCorRegOwnerAddrQueryService _iMcsIrCorRegOwnerAddrQueryService;
        /// <summary>
        /// Cd Highway Dist Query Service
        /// </summary>
        private readonly ICdHighwayDistQueryService _iCdHighwayDistQueryService;
        /// <summary>
        /// Alert Command Service
        /// </summary>
        private readonly IAlertCommandService _iAlertCommandService;
        /// <summary>
        /// Address Service Query Service
        /// </summary>
        private readonly IAddressQueryService _iAddressQueryService;
        /// <summary>
        /// Mcs Payment Plan Query Service
        /// </summary>
        private readonly IMcsPaymentPlanQueryService _iMcsPaymentPlanQueryService;
        /// <summary>
        /// CView Query Service
        /// </summary>
        private readonly ICViewQueryService _iCViewQueryService;
        /// <summary>
        /// Cd Jur Query Service
        /// </summary>
        private readonly ICdJurQueryService _iCdJurQueryService;
        /// <summary>
        /// Cd County Query Service
        /// </summary>
        private readonly ICdCountyQueryService _iCdCountyQueryService;
        /// <summary>
        /// Cview inq Command Sevice
        /// </summary>
        private readonly ICviewInqCommandSevice _iCviewInqCommandSevice;
        /// <summary>
        /// Cview inq Query Service
        /// </summary>
        private readonly ICviewInqQuerySevice _iCviewInqQuerySevice;

        /// <summary>
        /// HighlightedProperties
        /// </summary>
        private List<string> highlightedProperties = new List<string>();

        /// <summary>
        /// HighlightChanges
        /// </summary>
        private bool HighlightChanges = StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO");

        /// <summary>
        /// vehicle supplement dao
        /// </summary>
        private readonly IRPDataLayer.Standard.Dao.VehicleSupplementDao _vehicleSupplementDao;

        /// <summary>
        /// Mcs Ir Rwc Notification Dao
        /// </summary>
        private readonly IRPDataLayer.Standard.Dao.McsIrRwcNotificationDao _mcsIrRwcNotificationDao;

        /// <summary>
        /// Registrant dao
        /// </summary>
        private readonly RegistrantDao _registrantDao;

        /// <summary>
        /// buttonPrefix
        /// </summary>
        private string buttonPrefix = "btn";

        /// <summary>
        /// errors
        /// </summary>
        AppErrors errors = new AppErrors();

        /// <summary>
        /// query seperator
        /// </summary>
        private readonly string[] querySeperator = { "&", ""};

        /// <summary>
        /// Construction runs in a fixed order. The field initializers run first, including the
        /// HighlightChanges comparison. Next comes the BaseController constructor with the eleven
        /// arguments listed after base, and only then the assignments in the body. While the base
        /// constructor runs, every field assigned below is therefore still null. No argument is
        /// checked, so a null supplied for any parameter is stored as is and fails only when an
        /// action dereferences that field. Readonly fields can be set only in an initializer or a
        /// constructor, so a new dependency needs both a parameter and an assignment in this body.
        /// </summary>
        public VehicleController(WebUserUtilityIRP webUserUtilityIRP
            , IRPServiceLayer.Standard.Util.MT_Status_Check MT_Status_Check
            , IRPServiceLayer.Standard.Util.IrpTransLog irpTransLog
            , TabAction tabAction
            , ErrorProgramPredictor errorProgramPredictor
            , IAccountQueryService iAccountQueryService
            , IAccountCommandService iAccountCommandService
            , IWeightGroupQueryService iWeightGroupQueryService
            , IVehicleQueryService iVehicleQueryService
            , IVehicleCommandService iVehicleCommandService
            , IVehiclePermitCreditQueryService iVehiclePermitCreditQueryService
            , IBillingQueryService iBillingQueryService
            , IMileageQueryService iMileageQueryService
            , ISupplementCommandService iSupplementCommandService
            , ISupplementQueryService iSupplementQueryService
            , IWebProcessingQueryService iWebProcessingQueryService
            , IIrpTransLogCommandService iIrpTransLogCommandService
            , IIrpTransLogQueryService iIrpTransLogQueryService
            , IIRPCViewQueryService iIRPCViewQueryService
            ,ITownshipQueryService iTownshipQueryService
            ,IFleetCommandService iFleetCommandService
            ,IFleetQueryService iFleetQueryService
            ,IAuditFeeAdjustmentQueryService iAuditFeeAdjustmentQueryService
            ,IVehicleErrorCorrectionQueryService iVehicleErrorCorrectionQueryService
            ,IVehicleErrorCorrectionCommandService iVehicleErrorCorrectionCommandService
            ,IErrorCorrectionQueryService iErrorCorrectionQueryService
            ,IAuditBillingQueryService iAuditBillingQueryService
            ,IErrorCorrectionPaymentQueryService iErrorCorrectionPaymentQueryService
            ,IErrorCorrectionVehiclePermitCreditQueryService iErrorCorrectionVehiclePermitCreditQueryService
            ,ICustomerQueryService iCustomerQueryService
            ,IRefundTransQueryService iRefundTransQueryService
            ,IEntCustomerQueryService iEntCustomerQueryService
            , IUnityContainer iUnityContainer
            ,IIRPUICPaymentQueryService iRPUICPaymentQueryService
            ,IUICConnectorQueryService iUICConnectorQueryService
            ,TransLog transLog
            ,ActivityLog activityLog
            ,ServiceUtil serviceUtil
            ,IPermitSupFeeQueryService iPermitSupFeeQueryService
            ,ICommentQueryService iCommentQueryService
            ,IIRPCViewCommandService iIRPCViewCommandService
            ,ICartQueryService iCartQueryService
            ,ITransLogQueryService iTransLogQueryService
            ,ITransLogCommandService iTransLogCommandService
            ,IMvUserQueryService iMvUserQueryService
            ,IPermitSuppQueryService iPermitSuppQueryService
            ,IMcsIrRegOwnerAddrQueryService iMcsIrRegOwnerAddrQueryService
            ,IMcsIrCredAssignQueryService iMcsIrCredAssignQueryService
            ,IEntInvoiceQueryService iEntInvoiceQueryService
            ,ICodeTableQueryService iCodeTableQueryService
            ,IMcsEventLogCommandService iMcsEventLogCommandService
            ,IMcsEventLogQueryService iMcsEventLogQueryService
            ,ICdLocationQueryService iCdLocationQueryService
            ,IPermitQueryService iPermitQueryService
            ,IMcsIrCorRegOwnerAddrQueryService iMcsIrCorRegOwnerAddrQueryService
            ,IMcsSessionActivityCommandService iMcsSessionActivityCommandService
            ,IPermitVehSupQueryService iPermitVehSupQueryService
            ,IMcsIrVehCreditQueryService iMcsIrVehCreditQueryService
            ,IDocumentQueryService iDocumentQueryService
            ,IMcsIrRemanufacturedPlateQueryService iMcsIrRemanufacturedPlateQueryService
            ,ICdHighwayDistQueryService iCdHighwayDistQueryService
            ,IAlertCommandService iAlertCommandService
            ,IAddressQueryService iAddressQueryService
            , IMcsIrPrismSuspVehQueryService iMcsIrPrismSuspVehQueryService
            , IMcsIrPrismSuspVehCommandService iMcsIrPrismSuspVehCommandService
            ,IMcsPaymentPlanQueryService iMcsPaymentPlanQueryService
            ,ICViewQueryService iCViewQueryService
            ,ICdJurQueryService iCdJurQueryService
            ,ICdCountyQueryService iCdCountyQueryService
            ,ICviewInqCommandSevice iCviewInqCommandSevice
            ,ICviewInqQuerySevice iCviewInqQuerySevice
            ,IVehicleSupplementQueryService iVehicleSupplementQueryService
            ,IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice
            ,ProgramPredictor programPredictor
            ,IUtilSettings utilSettings
            ,IHttpContextAccessor httpContextAccessor
            ,IHtmlGenerator htmlGenerator
            ,ICompositeViewEngine compositeViewEngine
            ,IModelMetadataProvider modelMetadataProvider
            ,IViewBufferScope viewBufferScope
            ,IActionContextAccessor actionContextAccessor
            ,IOptions<MvcViewOptions> options
            ,Utility.Standard.Interface.IAppUtil appUtil
            ,Utility.Core.Interface.ICoreUtil coreUtil
            ,IHtmlHelper<VehicleDetailsVM> vehicleDetailsVMHelper
            ,IHtmlHelper<VehicleSelectionVM> vehicleSelectionVMHelper
            ,IHtmlHelper<FleetToFleetVehicleSelectionVM> fleetToFleetVehicleSelectionVMHelper
            ,IHtmlHelper<ErrorCorrectionVehicleSearchVM> errorCorrectionVehicleSearchVMHelper
            ,IHtmlHelper<VehicleRenewalEntryVM> vehicleRenewalEntryVMHelper
            ,IHtmlHelper<ReplaceTagVM> replaceTagVMHelper
            ,IHtmlHelper<FleetToFleetVehicleSelectionVM> FleetToFleetVehicleSelectionVMHelper
            ,IHtmlHelper<VehicleRenewalEntryVM> VehicleRenewalEntryVMHelper
            ,IHtmlHelper<ReplaceTagVM> ReplaceTagVMHelper
            ,Microsoft.AspNetCore.Hosting.IWebHostEnvironment webHostEnvironment
            ,IRPDataLayer.Standard.Dao.VehicleSupplementDao vehicleSupplementDao
            ,IRPDataLayer.Standard.Dao.McsIrRwcNotificationDao mcsIrRwcNotificationDao
            ,IRPDataLayer.Standard.Dao.RegistrantDao registrantDao
            ) : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            // None of these assignments reads another field or calls a method, so their order has
            // no effect. Lines can be reordered or grouped without changing the resulting object.
            this._webUserUtilityIRP = webUserUtilityIRP;
            // This field takes the PascalCase parameter FleetToFleetVehicleSelectionVMHelper, even
            // though fleetToFleetVehicleSelectionVMHelper has the same type,
            // IHtmlHelper<FleetToFleetVehicleSelectionVM>. Changing which argument feeds the field
            // means changing the name on the right-hand side.
            this._FleetToFleetVehicleSelectionVMHelper = FleetToFleetVehicleSelectionVMHelper;
            // The parameter list declares IHtmlHelper<VehicleRenewalEntryVM> twice, once camelCase
            // and once PascalCase. The PascalCase one is the one stored here.
            this._VehicleRenewalEntryVMHelper = VehicleRenewalEntryVMHelper;
            // The same pattern applies to IHtmlHelper<ReplaceTagVM>: the PascalCase replica of the
            // parameter is assigned, not replaceTagVMHelper.
            this._ReplaceTagVMHelper = ReplaceTagVMHelper;
            // ProgramPredictor is held separately from the ErrorProgramPredictor assigned further
            // down. They are two distinct constructor arguments of different types, so one cannot
            // stand in for the other.
            this._programPredictor = programPredictor;
            // Both the field and the parameter use the full name Utility.Core.Interface.ICoreUtil.
            // That keeps the type unambiguous regardless of which Utility namespaces are imported
            // at the top of the file.
            this._CoreUtil = coreUtil;
            // Unlike the three helpers above, this helper and the next come from camelCase
            // parameters. Each is the only parameter of its helper type, so there is no choice
            // between duplicates.
            this._VehicleDetailsVMHelper = vehicleDetailsVMHelper;
            this._VehicleSelectionVMHelper = vehicleSelectionVMHelper;
            // Vehicle credit lookups are kept in their own service field, apart from the vehicle
            // permit credit and error-correction permit credit services assigned below. Each is a
            // separate argument with its own interface.
            this._iMcsIrVehCreditQueryService = iMcsIrVehCreditQueryService;
            // This is a different interface from IMcsIrRegOwnerAddrQueryService assigned a few
            // lines below. The two names differ only by "Cor", so an edit must be checked against
            // the intended one.
            this._iMcsIrCorRegOwnerAddrQueryService = iMcsIrCorRegOwnerAddrQueryService;
            // The event log has a command side and a query side, injected as separate arguments.
            // This line stores the command side; the query side is stored three lines down.
            this._iMcsEventLogCommandService = iMcsEventLogCommandService;
            this._iPermitQueryService = iPermitQueryService;
            this._iCdLocationQueryService = iCdLocationQueryService;
            this._iMcsEventLogQueryService = iMcsEventLogQueryService;
            // IPermitSuppQueryService, IPermitSupFeeQueryService and IPermitVehSupQueryService are
            // three distinct interfaces, each stored in its own field. Their similar names make it
            // easy to assign one to the wrong field.
            this._iPermitSuppQueryService = iPermitSuppQueryService;
            this._iMcsIrRegOwnerAddrQueryService = iMcsIrRegOwnerAddrQueryService;
            this._iMvUserQueryService = iMvUserQueryService;
            this._iDocumentQueryService = iDocumentQueryService;
            this._iCodeTableQueryService = iCodeTableQueryService;
            this._iEntInvoiceQueryService = iEntInvoiceQueryService;
            // Transaction logging reaches the controller in three forms: these two TransLogService
            // interfaces, the TransLog object, and the IrpTransLog utility with its separate
            // command and query services. Each is a different type, assigned independently.
            this._iTransLogQueryService = iTransLogQueryService;
            this._iTransLogCommandService = iTransLogCommandService;
            this._iCartQueryService = iCartQueryService;
            this._iUICConnectorQueryService = iUICConnectorQueryService;
            this._transLog = transLog;
            // serviceUtil is also one of the arguments passed to the base constructor. This class
            // and BaseController are handed the same argument, and this class keeps its own
            // reference in _serviceUtil.
            this._serviceUtil = serviceUtil;
            this._activityLog = activityLog;
            // This is the only injected field not marked readonly. It alone can be replaced after
            // construction, so code reading it cannot assume it still holds the constructor's
            // argument.
            this._iUnityContainer = iUnityContainer;
            // The parameter is spelled iRPUICPaymentQueryService, without the leading "I" of the
            // interface name that the field keeps. A text search for the field's spelling will not
            // find the parameter.
            this._iIRPUICPaymentQueryService = iRPUICPaymentQueryService;
            this._iEntCustomerQueryService = iEntCustomerQueryService;
            // ICustomerQueryService and IEntCustomerQueryService, assigned just above, are
            // separate interfaces held in separate fields. Customer lookups can go through either,
            // depending on which field an action uses.
            this._iCustomerQueryService = iCustomerQueryService;
            this._iRefundTransQueryService = iRefundTransQueryService;
            // The error-correction services start here and run through
            // IVehicleErrorCorrectionQueryService. Each has its own interface and field, apart
            // from the regular vehicle, billing and payment services.
            this._iErrorCorrectionVehiclePermitCreditQueryService = iErrorCorrectionVehiclePermitCreditQueryService;
            this._iErrorCorrectionPaymentQueryService = iErrorCorrectionPaymentQueryService;
            this._iAuditBillingQueryService = iAuditBillingQueryService;
            this._iErrorCorrectionQueryService = iErrorCorrectionQueryService;
            // The vehicle error-correction command and query services are stored side by side, as
            // separate arguments. Neither field is derived from the other.
            this._iVehicleErrorCorrectionCommandService = iVehicleErrorCorrectionCommandService;
            this._iVehicleErrorCorrectionQueryService = iVehicleErrorCorrectionQueryService;
            this._iAuditFeeAdjustmentQueryService = iAuditFeeAdjustmentQueryService;
            // Fleet command and query services come in as a pair, like the account, vehicle,
            // supplement and trans-log pairs elsewhere in this constructor.
            this._iFleetQueryService = iFleetQueryService;
            this._iFleetCommandService = iFleetCommandService;
            this._iTownshipQueryService = iTownshipQueryService;
            this._iWeightGroupQueryService = iWeightGroupQueryService;
            // The IRP CView query service here and the IRP CView command service on the next lines
            // are a different pair from ICViewQueryService and the Cview-inq services assigned
            // near the end.
            this._iIrpTransLogQueryService = iIrpTransLogQueryService;
            this._iIRPCViewQueryService = iIRPCViewQueryService;
            this._iIRPCViewCommandService = iIRPCViewCommandService;
            this._iWebProcessingQueryService = iWebProcessingQueryService;
            // The vehicle command service is assigned before its query counterpart. Because no
            // assignment depends on another, that order carries no meaning.
            this._iVehicleCommandService = iVehicleCommandService;
            this._iIrpTransLogCommandService = iIrpTransLogCommandService;
            this._iVehicleQueryService = iVehicleQueryService;
            this._iVehiclePermitCreditQueryService = iVehiclePermitCreditQueryService;
            this._iBillingQueryService = iBillingQueryService;
            // The mileage and billing query services are independent arguments; nothing in this
            // constructor links them or passes one to the other.
            this._iMileageQueryService = iMileageQueryService;
            this._iSupplementQueryService = iSupplementQueryService;
            this._iSupplementCommandService = iSupplementCommandService;
            // The Prism suspended-vehicle query and command services are another separate pair,
            // each from its own argument.
            this._iMcsIrPrismSuspVehQueryService = iMcsIrPrismSuspVehQueryService;
            this._iMcsIrPrismSuspVehCommandService = iMcsIrPrismSuspVehCommandService;
            // The payment plan query service is separate from the UIC payment and error-correction
            // payment query services assigned earlier.
            this._iMcsPaymentPlanQueryService = iMcsPaymentPlanQueryService;
            // utilSettings is also passed to the base constructor. This field and BaseController
            // are given the same argument.
            this._utilSettings = utilSettings;
            // The parameter has the same name as its type, MT_Status_Check. Inside the constructor
            // the simple name finds the parameter before the type during name lookup, so this line
            // stores the injected instance rather than referring to the type.
            this._MT_Status_Check = MT_Status_Check;
            // IrpTransLog is declared with its full namespace in the parameter list and through
            // the using directive in the field. Both spellings name the same type.
            this._irpTransLog = irpTransLog;
            this._tabAction = tabAction;
            // ErrorProgramPredictor is a separate argument and type from ProgramPredictor,
            // assigned earlier in this body.
            this._errorProgramPredictor = errorProgramPredictor;
            // Account query and command services arrive as a pair, matching the pattern of the
            // fleet, vehicle and supplement pairs.
            this._iAccountQueryService = iAccountQueryService;
            this._iAccountCommandService = iAccountCommandService;
            this._iPermitSupFeeQueryService = iPermitSupFeeQueryService;
            this._iCommentQueryService = iCommentQueryService;
            // The permit vehicle supplement query service is kept apart from the vehicle
            // supplement services assigned at the end of this body. The two have different
            // interfaces and cannot stand in for one another.
            this._iPermitVehSupQueryService = iPermitVehSupQueryService;
            this._iMcsIrRemanufacturedPlateQueryService = iMcsIrRemanufacturedPlateQueryService;
            this._iCdHighwayDistQueryService = iCdHighwayDistQueryService;
            this._iAlertCommandService = iAlertCommandService;
            // IAddressQueryService is the using-alias for the interface in
            // IRPServiceLayer.Standard.Enterprise.Service.IQuery. Both the parameter and the field
            // have that type, so the container must supply an implementation of that specific
            // interface.
            this._iAddressQueryService = iAddressQueryService;
            // ICViewQueryService is a different interface from IIRPCViewQueryService stored
            // earlier, though the names are close. Each field holds its own argument.
            this._iCViewQueryService = iCViewQueryService;
            this._iCdJurQueryService = iCdJurQueryService;
            this._iCdCountyQueryService = iCdCountyQueryService;
            // The interface names are spelled ICviewInqCommandSevice and ICviewInqQuerySevice, and
            // the fields keep that spelling. Searches and new references must use it exactly.
            this._iCviewInqCommandSevice = iCviewInqCommandSevice;
            this._iCviewInqQuerySevice = iCviewInqQuerySevice;
            this._iVehicleSupplementQueryService = iVehicleSupplementQueryService;
            // The vehicle supplement command interface is spelled IVehicleSupplementCommandSevice,
            // matching its field name. It is separate from ISupplementCommandService assigned
            // earlier.
            this._iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
            // Three objects from IRPDataLayer.Standard.Dao are taken here alongside the service
            // interfaces. These two are written with the full namespace in both the field and the
            // parameter.
            this._vehicleSupplementDao = vehicleSupplementDao;
            this._mcsIrRwcNotificationDao = mcsIrRwcNotificationDao;
            // The field type is written as RegistrantDao through the IRPDataLayer.Standard.Dao
            // import, while the parameter spells out the namespace. Both name the same type, so
            // the assignment needs no conversion.
            this._registrantDao = registrantDao;
        }
    }
}
