/*
 * Declares the state a report-generator instance carries: dozens of data-access objects and query
 * or command services supplied through one constructor, plus mutable settings and working values.
 * The constructor only copies each argument into its field and checks nothing, so whoever builds
 * the object must supply every dependency. Callers then set output through the public properties:
 * output mode, print flag, fax recipient, electronic delivery and message. Cached DTOs, the report
 * counter, the file lists and the error collection live on the instance, so one instance carries
 * them from call to call and separate instances never share them.
 */
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Ionic.Zip;
using GenServiceLayer.Standard;
using System.ServiceModel;
using static System.Collections.Specialized.BitVector32;

using AuditSelectionCalcDtlsDao = EntDataLayer.Standard.Dao.AuditSelectionCalcDtlsDao;
using AuditSelectionIrpDtlsDao = EntDataLayer.Standard.Dao.AuditSelectionIrpDtlsDao;
using IAddressQueryService = IRPServiceLayer.Standard.Enterprise.Service.IQuery.IAddressQueryService;
namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// The field type is written unqualified, while the constructor parameter spells out the
        /// GenServiceLayer.Standard.Interface namespace; both must name the same interface for the
        /// assignment in the constructor to compile.
        /// </summary>
        private readonly IServiceUtil _serviceUtil;

        /// <summary>
        /// The name resolves through the alias at the top of the file to the EntDataLayer type. In
        /// C# a using-alias wins over a same-named type brought in by a namespace import, so
        /// changing the alias changes which DAO this field and its constructor parameter accept.
        /// </summary>
        private readonly AuditSelectionIrpDtlsDao _auditSelectionIrpDtlsDao;
        /// <summary>
        /// Data-access objects for the current (non-correction) records are grouped from here down;
        /// each is stored once by the constructor and never reassigned, because the fields are
        /// readonly.
        /// </summary>
        private readonly ClearFeeDao _clearFeeDao;
        private readonly FleetVehicleDao _fleetVehicleDao;
        private readonly MileageDao _mileageDao;
        private readonly RegistrantDao _registrantDao;
        private readonly SupplementDao _supplementDao;
        private readonly SuspensionLetterDao _suspensionLetterDao;
        private readonly VehicleDao _vehicleDao;
        private readonly VehicleFeeDao _vehicleFeeDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly VehSupFeeDao _vehSupFeeDao;
        private readonly WeightGroupDao _weightGroupDao;
        private readonly SuppFeeDao _suppFeeDao;
        private readonly CdDistFactorDao _cdDistFactorDao;
        private readonly InitMonthlyDistributionDao _initMonthlyDistributionDao;
        private readonly McsSmartCountyDao _mcsSmartCountyDao;
        private readonly McsIrClrCustDao _mcsIrClrCustDao;
        private readonly McsIrClrCustHistDao _mcsIrClrCustHistDao;
        private readonly McsIrClrErrorsDao _mcsIrClrErrorsDao;
        /// <summary>
        /// The Correction* DAOs from here on are the error-correction counterparts of the plain
        /// DAOs above. Both sets are injected side by side, so one instance can read original and
        /// corrected data without another dependency.
        /// </summary>
        private readonly CorrectionBaseVehFeesDao _correctionBaseVehFeesDao;
        private readonly CorrectionOriginalVehicleFeeDao _correctionOriginalVehicleFeeDao;
        private readonly CorrectionOriginalVehicleSupplementDao _correctionOriginalVehicleSupplementDao;
        private readonly CorrectionRegistrantDao _correctionRegistrantDao;
        private readonly CorrectionSupplementFeeDao _correctionSupplementFeeDao;
        private readonly CorrectionVehicleSupplementDao _correctionVehicleSupplementDao;

        /// <summary>
        /// Query and command services are grouped from here. They are interfaces, so the concrete
        /// implementation is whatever the caller passes to the constructor.
        /// </summary>
        private readonly IStagRateQueryService _iStagRateQueryService;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly IPaymentQueryService _iPaymentQueryService;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IVehiclePermitCreditQueryService _iVehiclePermitCreditQueryService;
        /// <summary>
        /// This is one of the few command (write-side) services held here; most other services in
        /// this block are query services.
        /// </summary>
        private readonly IBillingCommandService _iBillingCommandService;
        private readonly IBillingQueryService _iBillingQueryService;
        private readonly IMileageQueryService _iMileageQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IDocumentTrackingQueryService _iDocumentTrackingQueryService;
        private readonly IAuditBillingQueryService _iAuditBillingQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IVehicleErrorCorrectionQueryService _iVehicleErrorCorrectionQueryService;
        private readonly IErrorCorrectionQueryService _iErrorCorrectionQueryService;
        private readonly IErrorCorrectionPaymentQueryService _iErrorCorrectionPaymentQueryService;
        private readonly IErrorCorrectionVehiclePermitCreditQueryService _iErrorCorrectionVehiclePermitCreditQueryService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly IOnlineBatchProcessQueryService _iOnlineBatchProcessQueryService;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly IIRPUICPaymentQueryService _iIRPUICPaymentQueryService;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;

        /// <summary>
        /// A second group of DAOs and services, stored the same way as the first; the grouping has
        /// no effect on behavior.
        /// </summary>
        private readonly EntInvoiceDao _entInvoiceDao;
        private readonly McsDocumentDao _mcsDocumentDao;
        private readonly CodeTableDao _codeTableDao;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao;
        private readonly CdLocationDao _cdLocationDao;
        private readonly McsRefundTransDao _mcsRefundTransDao;
        private readonly CdSrvcFeeTypeDao _cdSrvcFeeTypeDao;
        private readonly MvCustCrEscrowDao _mvCustCrEscrowDao;
        private readonly CdCountyDao _cdCountyDao;
        private readonly McsPaymentPlanDao _mcsPaymentPlanDao;
        private readonly IPermitSupFeeQueryService _iPermitSupFeeQueryService;
        private readonly IPermitSuppQueryService _iPermitSuppQueryService;
        
        private readonly AddressDao _addressDao;
        private readonly IEntInvoiceQueryService _iEntInvoiceQueryService;
        private readonly IMiscellaneousFeeQueryService _iMiscellaneousFeeQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly ICdLocationQueryService _iCdLocationQueryService;
        private readonly IPermitQueryService _iPermitQueryService;
        private readonly ICommentQueryService _iCommentQueryService;
        /// <summary>
        /// The type resolves through the alias at the top of the file to the Enterprise IQuery
        /// interface. The alias takes precedence over any same-named interface from the other
        /// imported IQuery namespaces.
        /// </summary>
        private readonly IAddressQueryService _iAddressQueryService;
        private readonly IMcsIrVehCreditQueryService _iMcsIrVehCreditQueryService;
        private readonly IMcsPaymentPlanQueryService _iMcsPaymentPlanQueryService;
        private readonly ICdJurQueryService _iCdJurQueryService;
        private readonly ICdCountyQueryService _iCdCountyQueryService;
        private readonly ICviewInqQuerySevice _iCviewInqQuerySevice;
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;
        /// <summary>
        /// These settings and helper fields have no underscore prefix. The constructor therefore
        /// assigns them with an explicit this. qualifier, because the parameters share their exact
        /// names.
        /// </summary>
        private readonly IAppUtil appUtil;
        private readonly IIrpSettings irpSettings;
        private readonly IUtilSettings utilSettings;
        private readonly DocuTempDao _docuTempDao;
        private readonly PhxRegFailDao _phxRegFailDao;
        /// <summary>
        /// The field name and the type name are spelled differently (SuppFee versus SupFee); the
        /// constructor parameter uses the field's spelling.
        /// </summary>
        private readonly McsIrSupFeeUsdDao _iMcsIrSuppFeeUsdDao;
        private readonly IrpTransLog _irpTransLog;
        private readonly IMvUserQueryService _iMvUserQueryService;
        private readonly McsIrSalesTaxDao _mcsIrSalesTaxDao;

        /// <summary>
        /// Starts at 0 and changes only through the OutPutMode property; this class stores the
        /// number without interpreting it.
        /// </summary>
        private int outPutMode = 0;
        /// <summary>
        /// These four DTO fields start null and the constructor does not set them, so any code
        /// reading them must handle null until something assigns a value.
        /// </summary>
        private SupplementDto _supplementDto = null;
        private AccountDto _accountDto = null;
        private EntInvoiceDto _entInvoiceDto = null;
        private FleetDto _fleetDto = null;

        /// <summary>
        /// These readonly fields carry a null initializer, but C# runs field initializers before
        /// the constructor body. The constructor then overwrites each one with its argument, so
        /// after construction each holds whatever the caller passed, null only if null was passed.
        /// </summary>
        private readonly AccountDao _accountDao = null;
        private readonly FleetDao _fleetDao = null;
        private readonly AuditSelectionCalcDtlsDao _auditSelectionCalcDtlsDao = null;
        private readonly McsIrClientAuditPercentDao _mcsIrClientAuditPercentDao = null;

        private readonly CorrectionDao _correctionDao = null;
        private readonly CorrectionFleetDao _correctionFleetDao = null;
        private readonly CorrectionOriginalMileageDao _correctionOriginalMileageDao = null;
        private readonly CorrectionSupplementDao _correctionSupplementDao = null;
        private readonly CorrectionVehicleDao _correctionVehicleDao = null;
        private readonly CorrectionVehicleFeeDao _correctionVehicleFeeDao = null;
        private readonly CorrectionVehicleSuppFeeDao _correctionVehicleSuppFeeDao = null;
        private readonly McsIrAuditFeeAdjustmentDao _mcsIrAuditFeeAdjustmentDao = null;
        private readonly McsIrRegOwnerAddrDao _mcsIrRegOwnerAddrDao = null;
        /// <summary>
        /// The sales-batch header and trailer DAOs are filled from constructor parameters whose
        /// names end in 1; the field names drop that suffix.
        /// </summary>
        private readonly McsSalesBatchHeaderDefDao _mcsSalesBatchHeaderDefDao = null;
        private readonly McsSalesBatchTrailerDefDao _mcsSalesBatchTrailerDefDao = null;
        /// <summary>
        /// Fax details start null and are set only through the Fax* properties; nothing here
        /// validates their format.
        /// </summary>
        private string faxNo = null;
        private string faxSubject = null;
        private string faxToName = null;
        private string faxToCompany = null;
        /// <summary>
        /// Defaults to false until a caller sets Isprint.
        /// </summary>
        private bool isprint = false;
        /// <summary>
        /// Created empty with each instance, so code can add to it without a null check; entries
        /// stay for the life of the instance unless removed.
        /// </summary>
        private List<string> taCabCardFiles = new List<string>();
        /// <summary>
        /// Created empty per instance and handed out by reference through VouchersForNotice, so
        /// entries added here are visible to any caller holding that list.
        /// </summary>
        private List<string> VoucherReportsForInstallmentNotice = new List<string>();
        /// <summary>
        /// Counter starting at 0 for each new instance; Int32 is the same type as int.
        /// </summary>
        private Int32 totReportGenerated = 0;
        /// <summary>
        /// Electronic delivery settings start null and change only through the
        /// ElectronicDeliveryType and ElectronicDeliveryDetails properties.
        /// </summary>
        private string elecDelType = null;
        private string elecDelDetails = null;
        private string message = null;

        /// <summary>
        /// A fresh error collection is created per instance so it is non-null by default; the
        /// AppErrors_ setter can still replace it, with null included.
        /// </summary>
        private AppErrors appErrors_ = new AppErrors();

        /// <summary>
        /// The 26 uppercase letters A to Z in order, so a zero-based index maps straight to a
        /// letter: chars[0] is 'A', chars[2] is 'C', chars[25] is 'Z'. Index 26 or any negative
        /// index throws IndexOutOfRangeException.
        /// </summary>
        private char[] chars = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };

        /// <summary>
        /// Every dependency arrives through this single constructor, which only stores references.
        /// It does no null checks or other work, so a missing dependency shows up as a
        /// NullReferenceException only when the field is first used.
        /// </summary>
        public GenerateReport(
                              AccountDao accountDao,
                              FleetDao fleetDao,
                              AuditSelectionCalcDtlsDao auditSelectionCalcDtlsDao,
                              AuditSelectionIrpDtlsDao auditSelectionIrpDtlsDao,
                              ClearFeeDao clearFeeDao,
                              FleetVehicleDao fleetVehicleDao,
                              McsIrClientAuditPercentDao mcsIrClientAuditPercentDao,
                              MileageDao mileageDao,
                              RegistrantDao registrantDao,
                              SupplementDao supplementDao,
                              SuspensionLetterDao suspensionLetterDao,
                              VehicleFeeDao vehicleFeeDao,
                              VehicleSupplementDao vehicleSupplementDao,
                              VehSupFeeDao vehSupFeeDao,
                              WeightGroupDao weightGroupDao,
                              SuppFeeDao suppFeeDao,
                              CdDistFactorDao cdDistFactorDao,
                              InitMonthlyDistributionDao initMonthlyDistributionDao,
                              McsSmartCountyDao mcsSmartCountyDao,
                              McsIrClrCustDao mcsIrClrCustDao,
                              McsIrClrCustHistDao mcsIrClrCustHistDao,
                              McsIrClrErrorsDao mcsIrClrErrorsDao,
                              VehicleDao vehicleDao,
                              CorrectionBaseVehFeesDao correctionBaseVehFeesDao,
                              CorrectionDao correctionDao,
                              CorrectionFleetDao correctionFleetDao,
                              CorrectionOriginalMileageDao correctionOriginalMileageDao,
                              CorrectionOriginalVehicleFeeDao correctionOriginalVehicleFeeDao,
                              CorrectionOriginalVehicleSupplementDao correctionOriginalVehicleSupplementDao,
                              CorrectionRegistrantDao correctionRegistrantDao,
                              CorrectionSupplementDao correctionSupplementDao,
                              CorrectionSupplementFeeDao correctionSupplementFeeDao,
                              CorrectionVehicleDao correctionVehicleDao,
                              CorrectionVehicleFeeDao correctionVehicleFeeDao,
                              CorrectionVehicleSuppFeeDao correctionVehicleSuppFeeDao,
                              CorrectionVehicleSupplementDao correctionVehicleSupplementDao,
                              McsIrAuditFeeAdjustmentDao mcsIrAuditFeeAdjustmentDao,
                              IStagRateQueryService iStagRateQueryService,
                              IAccountQueryService iAccountQueryService,
                              IPaymentQueryService iPaymentQueryService,
                              IWeightGroupQueryService iWeightGroupQueryService,
                              IVehicleQueryService iVehicleQueryService,
                              IVehiclePermitCreditQueryService iVehiclePermitCreditQueryService,
                              IBillingCommandService iBillingCommandService,
                              IBillingQueryService iBillingQueryService,
                              IMileageQueryService iMileageQueryService,
                              ISupplementQueryService iSupplementQueryService,
                              IDocumentTrackingQueryService iDocumentTrackingQueryService,
                              IAuditBillingQueryService iAuditBillingQueryService,
                              IFleetQueryService iFleetQueryService,
                              IVehicleErrorCorrectionQueryService iVehicleErrorCorrectionQueryService,
                              IErrorCorrectionQueryService iErrorCorrectionQueryService,
                              IErrorCorrectionPaymentQueryService iErrorCorrectionPaymentQueryService,
                              IErrorCorrectionVehiclePermitCreditQueryService iErrorCorrectionVehiclePermitCreditQueryService,
                              ICustomerQueryService iCustomerQueryService,
                              IOnlineBatchProcessQueryService iOnlineBatchProcessQueryService,
                              IEntCustomerQueryService iEntCustomerQueryService,
                              IIRPUICPaymentQueryService iRPUICPaymentQueryService,
                              IUICConnectorQueryService iUICConnectorQueryService,
                              GenServiceLayer.Standard.Interface.IServiceUtil serviceUtil,
                              EntInvoiceDao entInvoiceDao,
                              McsDocumentDao mcsDocumentDao,
                              CodeTableDao codeTableDao,
                              McsDocumentRelIrpDao mcsDocumentRelIrpDao,
                              McsIrRegOwnerAddrDao mcsIrRegOwnerAddrDao,
                              CdLocationDao cdLocationDao,
                              McsRefundTransDao mcsRefundTransDao,
                              CdSrvcFeeTypeDao cdSrvcFeeTypeDao,
                              MvCustCrEscrowDao mvCustCrEscrowDao,
                              CdCountyDao cdCountyDao,
                              McsPaymentPlanDao mcsPaymentPlanDao,
                              IPermitSupFeeQueryService iPermitSupFeeQueryService,
                              AddressDao addressDao,
                              IPermitSuppQueryService iPermitSuppQueryService,
                              ICdLocationQueryService iCdLocationQueryService,
                              IMcsIrVehCreditQueryService iMcsIrVehCreditQueryService,
                              IPermitQueryService iPermitQueryService,
                              IMiscellaneousFeeQueryService iMiscellaneousFeeQueryService,
                              ICommentQueryService iCommentQueryService,
                              IEntInvoiceQueryService iEntInvoiceQueryService,
                              ICodeTableQueryService iCodeTableQueryService,
                              IAddressQueryService iAddressQueryService,
                              IMcsPaymentPlanQueryService iMcsPaymentPlanQueryService,
                              ICdJurQueryService iCdJurQueryService,
                              ICdCountyQueryService iCdCountyQueryService,
                              ICviewInqQuerySevice iCviewInqQuerySevice,
                              IFleetSupplementQueryService iFleetSupplementQueryService,
                              IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice,
                              IUtilSettings utilSettings,
                              IAppUtil appUtil,
                              IIrpSettings irpSettings,
                              DocuTempDao docuTempDao,
                              PhxRegFailDao phxRegFailDao,
                              McsIrSupFeeUsdDao iMcsIrSuppFeeUsdDao,
                              IrpTransLog irpTransLog,
                              IMvUserQueryService iMvUserQueryService,
                              McsIrSalesTaxDao mcsIrSalesTaxDao,
                              McsSalesBatchHeaderDefDao mcsSalesBatchHeaderDefDao1,
                              McsSalesBatchTrailerDefDao mcsSalesBatchTrailerDefDao1)
        {
            // Assignments follow no particular order relative to the parameter list. Each line
            // only stores a reference and none reads another field, so reordering them changes
            // nothing.
            _iMcsIrVehCreditQueryService = iMcsIrVehCreditQueryService;
            _iMiscellaneousFeeQueryService = iMiscellaneousFeeQueryService;
            _iPermitQueryService = iPermitQueryService;
            _iCdLocationQueryService = iCdLocationQueryService;
            _iPermitSuppQueryService = iPermitSuppQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iEntInvoiceQueryService = iEntInvoiceQueryService;
            _addressDao = addressDao;
            _mcsPaymentPlanDao = mcsPaymentPlanDao;
            _cdLocationDao = cdLocationDao;
            _mvCustCrEscrowDao = mvCustCrEscrowDao;
            _cdCountyDao = cdCountyDao;
            _cdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
            _mcsRefundTransDao = mcsRefundTransDao;
            _mcsIrRegOwnerAddrDao = mcsIrRegOwnerAddrDao;
            _codeTableDao = codeTableDao;
            _mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _mcsDocumentDao = mcsDocumentDao;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            // Takes the fully qualified IServiceUtil parameter declared in the signature.
            _serviceUtil = serviceUtil;
            _entInvoiceDao = entInvoiceDao;
            // The parameter is named iRPUICPaymentQueryService, not iIRPUICPaymentQueryService,
            // and it is copied into _iIRPUICPaymentQueryService.
            _iIRPUICPaymentQueryService = iRPUICPaymentQueryService;
            _iOnlineBatchProcessQueryService = iOnlineBatchProcessQueryService;
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iCustomerQueryService = iCustomerQueryService;
            _iErrorCorrectionQueryService = iErrorCorrectionQueryService;
            _iErrorCorrectionPaymentQueryService = iErrorCorrectionPaymentQueryService;
            _iVehicleErrorCorrectionQueryService = iVehicleErrorCorrectionQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iPaymentQueryService = iPaymentQueryService;
            _iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            _iWeightGroupQueryService = iWeightGroupQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iVehiclePermitCreditQueryService = iVehiclePermitCreditQueryService;
            _iBillingCommandService = iBillingCommandService;
            _iBillingQueryService = iBillingQueryService;
            _iMileageQueryService = iMileageQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iAuditBillingQueryService = iAuditBillingQueryService;
            _iErrorCorrectionVehiclePermitCreditQueryService = iErrorCorrectionVehiclePermitCreditQueryService;
            _iAddressQueryService = iAddressQueryService;
            _iMcsPaymentPlanQueryService = iMcsPaymentPlanQueryService;
            _iCdJurQueryService = iCdJurQueryService;
            _iCdCountyQueryService = iCdCountyQueryService;
            _iFleetSupplementQueryService = iFleetSupplementQueryService;
            _correctionBaseVehFeesDao = correctionBaseVehFeesDao;
            _correctionDao = correctionDao;
            _accountDao = accountDao;
            _fleetDao = fleetDao;
            _cdDistFactorDao = cdDistFactorDao;
            _mcsIrClrErrorsDao = mcsIrClrErrorsDao;
            _suppFeeDao = suppFeeDao;
            _mcsIrClrCustDao = mcsIrClrCustDao;
            _correctionOriginalVehicleFeeDao = correctionOriginalVehicleFeeDao;
            _correctionOriginalVehicleSupplementDao = correctionOriginalVehicleSupplementDao;
            _correctionSupplementDao = correctionSupplementDao;
            _correctionSupplementFeeDao = correctionSupplementFeeDao;
            _correctionVehicleDao = correctionVehicleDao;
            _registrantDao = registrantDao;
            _correctionFleetDao = correctionFleetDao;
            _correctionRegistrantDao = correctionRegistrantDao;
            _vehicleDao = vehicleDao;
            _initMonthlyDistributionDao = initMonthlyDistributionDao;
            _supplementDao = supplementDao;
            _vehSupFeeDao = vehSupFeeDao;
            _weightGroupDao = weightGroupDao;
            _auditSelectionCalcDtlsDao = auditSelectionCalcDtlsDao;
            _auditSelectionIrpDtlsDao = auditSelectionIrpDtlsDao;
            _clearFeeDao = clearFeeDao;
            _mcsIrClrCustHistDao = mcsIrClrCustHistDao;
            _fleetVehicleDao = fleetVehicleDao;
            _mcsIrClientAuditPercentDao = mcsIrClientAuditPercentDao;
            _mileageDao = mileageDao;
            _suspensionLetterDao = suspensionLetterDao;
            _vehicleFeeDao = vehicleFeeDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _mcsSmartCountyDao = mcsSmartCountyDao;
            _correctionOriginalMileageDao = correctionOriginalMileageDao;
            _correctionVehicleFeeDao = correctionVehicleFeeDao;
            _correctionVehicleSuppFeeDao = correctionVehicleSuppFeeDao;
            _correctionVehicleSupplementDao = correctionVehicleSupplementDao;
            _mcsIrAuditFeeAdjustmentDao = mcsIrAuditFeeAdjustmentDao;
            _iStagRateQueryService = iStagRateQueryService;
            _iAccountQueryService = iAccountQueryService;
            _iPermitSupFeeQueryService = iPermitSupFeeQueryService;
            _iCommentQueryService = iCommentQueryService;
            _iCviewInqQuerySevice = iCviewInqQuerySevice;
            _iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
            // The this. qualifier is required: parameter and field have the same name, so without
            // it the parameter would be assigned to itself and the field would stay null.
            this.appUtil = appUtil;
            this.irpSettings = irpSettings;
            this.utilSettings = utilSettings;
            _docuTempDao = docuTempDao;
            _phxRegFailDao = phxRegFailDao;
            // The parameter and the field share the iMcsIrSuppFeeUsdDao spelling; the declared
            // type is McsIrSupFeeUsdDao.
            _iMcsIrSuppFeeUsdDao = iMcsIrSuppFeeUsdDao;
            _irpTransLog = irpTransLog;
            _iMvUserQueryService = iMvUserQueryService;
            _mcsIrSalesTaxDao = mcsIrSalesTaxDao;
            // These two parameters carry a trailing 1 in their names and fill the un-suffixed
            // fields declared earlier with a null initializer.
            _mcsSalesBatchHeaderDefDao = mcsSalesBatchHeaderDefDao1;
            _mcsSalesBatchTrailerDefDao = mcsSalesBatchTrailerDefDao1;
        }

        /// <summary>
        /// Plain wrapper over isprint with no side effects; setting it only changes the stored
        /// flag.
        /// </summary>
        public bool Isprint
        {
            get { return isprint; }
            set { isprint = value; }
        }

        /// <summary>
        /// Plain get and set over outPutMode; any int is accepted, because no range check is made.
        /// </summary>
        public int OutPutMode
        {
            get { return outPutMode; }
            set { outPutMode = value; }
        }

        /// <summary>
        /// The four fax properties store and return their strings unchanged, null and empty
        /// included, with no validation.
        /// </summary>
        public string FaxNo
        {
            get
            {
                return faxNo;
            }
            set
            {
                faxNo = value;
            }
        }

        /// <summary>
        /// Stores the subject text as given.
        /// </summary>
        public string FaxSubject
        {
            get
            {
                return faxSubject;
            }
            set
            {
                faxSubject = value;
            }
        }

        /// <summary>
        /// Stores the recipient name as given.
        /// </summary>
        public string FaxToName
        {
            get
            {
                return faxToName;
            }
            set
            {
                faxToName = value;
            }
        }

        /// <summary>
        /// Stores the recipient company as given.
        /// </summary>
        public string FaxToCompany
        {
            get
            {
                return faxToCompany;
            }
            set
            {
                faxToCompany = value;
            }
        }

        /// <summary>
        /// Wrapper over elecDelType; the value starts null and any string, null included, is
        /// accepted.
        /// </summary>
        public string ElectronicDeliveryType
        {
            get { return elecDelType; }
            set { elecDelType = value; }
        }

        /// <summary>
        /// Wrapper over elecDelDetails; it is stored as given, with no check that it matches
        /// ElectronicDeliveryType.
        /// </summary>
        public string ElectronicDeliveryDetails
        {
            get { return elecDelDetails; }
            set { elecDelDetails = value; }
        }

        /// <summary>
        /// Free-text message stored and returned unchanged; it starts null.
        /// </summary>
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// Returns the same AppErrors object the instance holds, so errors callers add through it
        /// land in appErrors_. The setter replaces that object outright, with null included, and
        /// discards whatever the old one held.
        /// </summary>
        public AppErrors AppErrors_
        {
            get
            {
                return appErrors_;
            }
            set
            {
                appErrors_ = value;
            }
        }

        /// <summary>
        /// Get-only, so callers cannot swap the list reference, but the getter returns the live
        /// list rather than a copy. Adding, removing or clearing through it changes
        /// VoucherReportsForInstallmentNotice directly.
        /// </summary>
        public List<string> VouchersForNotice
        {
            get
            {
                // The same List instance is returned on every call for the life of the object.
                return VoucherReportsForInstallmentNotice;
            }
        }
    }
}
