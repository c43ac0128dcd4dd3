/*
 * Records billing for a supplement by writing an invoice and then updating the supplement. The
 * work is done by one method of a partial service class whose dependencies all arrive through its
 * constructor. The constructor copies each injected data-access object, query service and command
 * service into a readonly field, so the set of collaborators is fixed for the life of the
 * instance. The update method calls the invoice data-access object first and the supplement
 * data-access object second, and logs entry and exit. It turns any failure into a new exception
 * that keeps the original as its inner exception.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using System;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class BillingCommandService : IBillingCommandService
    {
        /// <summary>
        /// Collaborators are held in readonly fields, so each can be set only by a field
        /// initializer or the constructor and never swapped afterwards. The constructor performs no
        /// null checks, so a null argument surfaces only when a method dereferences the field.
        /// </summary>
        private readonly ServiceUtil _ServiceUtil;
        private readonly EntInvoiceDao _entInvoiceDao;
        private readonly SuppFeeDao _suppFeeDao;
        private readonly FleetDao _fleetDao;
        private readonly SupplementDao _supplementDao;
        private readonly AccountDao _accountDao;
        private readonly CodeTableDao _codeTableDao;
        private readonly VehicleFeeDao _vehicleFeeDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly FleetVehicleDao _fleetVehicleDao;
        private readonly ExchRateDao _exchRateDao;
        private readonly WebProcessingDao _webProcessingDao;
        private readonly VehicleDao _vehicleDao;
        private readonly RegistrantDao _registrantDao;
        private readonly MileageDao _mileageDao;
        private readonly VehSupFeeDao _vehSupFeeDao;
        private readonly CorrectionBaseVehFeesDao _correctionBaseVehFeesDao;
        /// <summary>
        /// The null initializer runs before the constructor body, which then assigns the injected
        /// value, so the field ends up holding whatever was passed in, null included.
        /// </summary>
        private readonly CorrectionFleetDao _correctionFleetDao = null;
        private readonly CorrectionMileageDao _correctionMileageDao;
        /// <summary>
        /// As with the correction fleet field, this null initializer and the one on the next line
        /// are replaced by the constructor argument.
        /// </summary>
        private readonly CorrectionVehicleDao _correctionVehicleDao = null;
        private readonly CorrectionVehicleFeeDao _correctionVehicleFeeDao = null;
        private readonly CorrectionVehicleSupplementDao _correctionVehicleSupplementDao;
        private readonly McsIrVehCreditDao _mcsIrVehCreditDao;
        private readonly McsPaymentPlanDao _mcsPaymentPlanDao;
        private readonly McsIrSupFeeUsdDao _mcsIrSupFeeUsdDao;
        private readonly McsRefundTransDao _mcsRefundTransDao;
        private readonly McsIrRegOwnerAddrDao _mcsIrRegOwnerAddrDao;
        private readonly IrpTransLog _irpTransLog;
        private readonly IPaymentCommandService _iPaymentCommandService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IVehicleCommandService _iVehicleCommandService;
        private readonly IVehiclePermitCreditQueryService _iVehiclePermitCreditQueryService;
        private readonly IBillingQueryService _iBillingQueryService;
        private readonly ISupplementCommandService _iSupplementCommandService;
        private readonly IIrpTransLogCommandService _iIrpTransLogCommandService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly ServiceTransDao _serviceTransDao;
        private readonly McsDocumentDao _mcsDocumentDao;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao;
        private readonly TransLog _transLog;
        private readonly ActivityLog _activityLog;
        private readonly CdSrvcFeeTypeDao _cdSrvcFeeTypeDao;
        private readonly McsIrWebProcessDao _mcsIrWebProcessDao;
        private readonly ICommentCommandService _iCommentCommandService;
        private readonly IMcsIrWebProcessingQueryService _iMcsIrWebProcessingQueryService;
        private readonly IMcsIrVehCreditQueryService _iMcsIrVehCreditQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IEntInvoiceQueryService _iEntInvoiceQueryService;
        private readonly IMvUserQueryService _iMvUserQueryService;
        /// <summary>
        /// This collaborator and the two Enterprise ones below are typed with namespace-qualified
        /// interface names because their namespaces are not imported by the using directives at the
        /// top.
        /// </summary>
        private readonly GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly Enterprise.Service.IQuery.IRefundTransQueryService _iRefundTransQueryService;
        private readonly IMcsIrRegOwnerAddrQueryService _iMcsIrRegOwnerAddrQueryService;
        private readonly Enterprise.Service.IQuery.IAddressQueryService _iAddressQueryService;

        /// <summary>
        /// Every dependency is a required parameter, and the body only assigns fields with no
        /// validation or other work, so nothing inside the constructor itself can fail.
        /// </summary>
        public BillingCommandService(AccountDao accountDao,
            CodeTableDao codeTableDao,
            FleetDao fleetDao,
            FleetVehicleDao fleetVehicleDao,
            ExchRateDao exchRateDao,
            IrpTransLog irpTransLog,
            MileageDao mileageDao,
            RegistrantDao registrantDao,
            SupplementDao supplementDao,
            VehicleDao vehicleDao,
            VehicleFeeDao vehicleFeeDao,
            VehicleSupplementDao vehicleSupplementDao,
            VehSupFeeDao vehSupFeeDao,
            SuppFeeDao suppFeeDao,
            WebProcessingDao webProcessingDao,
            CorrectionBaseVehFeesDao correctionBaseVehFeesDao,
            CorrectionFleetDao correctionFleetDao,
            CorrectionMileageDao correctionMileageDao,
            CorrectionVehicleDao correctionVehicleDao,
            CorrectionVehicleFeeDao correctionVehicleFeeDao,
            CorrectionVehicleSupplementDao correctionVehicleSupplementDao,
            IPaymentCommandService iPaymentCommandService,
            IVehicleQueryService iVehicleQueryService,
            IVehicleCommandService iVehicleCommandService,
            IVehiclePermitCreditQueryService iVehiclePermitCreditQueryService,
            IBillingQueryService iBillingQueryService,
            ISupplementCommandService iSupplementCommandService,
            IIrpTransLogCommandService iIrpTransLogCommandService,
            IFleetQueryService iFleetQueryService,
            TransLog transLog,
            ActivityLog activityLog,
             ServiceTransDao serviceTransDao,
            EntInvoiceDao entInvoiceDao,
            McsDocumentDao mcsDocumentDao,
            McsDocumentRelIrpDao mcsDocumentRelIrpDao,
            CdSrvcFeeTypeDao cdSrvcFeeTypeDao,
            McsIrWebProcessDao mcsIrWebProcessDao,
            McsIrVehCreditDao mcsIrVehCreditDao,
            McsPaymentPlanDao mcsPaymentPlanDao,
            McsIrSupFeeUsdDao mcsIrSupFeeUsdDao,
            McsRefundTransDao mcsRefundTransDao,
            McsIrRegOwnerAddrDao mcsIrRegOwnerAddrDao,
            IMcsIrVehCreditQueryService iMcsIrVehCreditQueryService,
            IMcsIrWebProcessingQueryService iMcsIrWebProcessingQueryService,
            ICommentCommandService iCommentCommandService,
            ICodeTableQueryService iCodeTableQueryService,
            IDocumentQueryService iDocumentQueryService,
            ISupplementQueryService iSupplementQueryService,
            IEntInvoiceQueryService iEntInvoiceQueryService,
            IMvUserQueryService iMvUserQueryService,
            GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService iUICConnectorQueryService,
            Enterprise.Service.IQuery.IRefundTransQueryService iRefundTransQueryService,
            IMcsIrRegOwnerAddrQueryService iMcsIrRegOwnerAddrQueryService,
            Enterprise.Service.IQuery.IAddressQueryService iAddressQueryService,
            ServiceUtil serviceUtil
            )
        {
            // Assignments do not follow declaration order, but each field of the class is assigned
            // exactly once here. A new field added above also needs a line in this list or it
            // keeps its default value.
            _iMcsIrWebProcessingQueryService = iMcsIrWebProcessingQueryService;
            _iMcsIrVehCreditQueryService = iMcsIrVehCreditQueryService;
            _iDocumentQueryService = iDocumentQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _mcsPaymentPlanDao = mcsPaymentPlanDao;
            _mcsIrVehCreditDao = mcsIrVehCreditDao;
            _mcsIrWebProcessDao = mcsIrWebProcessDao;
            _mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _mcsDocumentDao = mcsDocumentDao;
            _cdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
            _transLog = transLog;
            _serviceTransDao = serviceTransDao;
            _activityLog = activityLog;
            _iFleetQueryService = iFleetQueryService;

            _iPaymentCommandService = iPaymentCommandService;
            _iIrpTransLogCommandService = iIrpTransLogCommandService;
            _iVehicleQueryService = iVehicleQueryService;
            _iVehicleCommandService = iVehicleCommandService;
            _iVehiclePermitCreditQueryService = iVehiclePermitCreditQueryService;
            _iBillingQueryService = iBillingQueryService;
            _iSupplementCommandService = iSupplementCommandService;
            _iMcsIrRegOwnerAddrQueryService = iMcsIrRegOwnerAddrQueryService;


            _mcsIrSupFeeUsdDao = mcsIrSupFeeUsdDao;
            _suppFeeDao = suppFeeDao;
            _fleetDao = fleetDao;
            _vehSupFeeDao = vehSupFeeDao;
            _correctionMileageDao = correctionMileageDao;
            _supplementDao = supplementDao;
            _correctionFleetDao = correctionFleetDao;
            _entInvoiceDao = entInvoiceDao;
            _accountDao = accountDao;
            _codeTableDao = codeTableDao;
            _vehicleFeeDao = vehicleFeeDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _fleetVehicleDao = fleetVehicleDao;
            _exchRateDao = exchRateDao;
            _irpTransLog = irpTransLog;
            _correctionVehicleDao = correctionVehicleDao;
            _correctionVehicleFeeDao = correctionVehicleFeeDao;
            _webProcessingDao = webProcessingDao;
            _vehicleDao = vehicleDao;
            _registrantDao = registrantDao;
            _mileageDao = mileageDao;
            _correctionBaseVehFeesDao = correctionBaseVehFeesDao;
            _mcsRefundTransDao = mcsRefundTransDao;
            _mcsIrRegOwnerAddrDao = mcsIrRegOwnerAddrDao;
            _correctionVehicleSupplementDao = correctionVehicleSupplementDao;
            _iCommentCommandService = iCommentCommandService;
            _iSupplementQueryService = iSupplementQueryService;
            _iEntInvoiceQueryService = iEntInvoiceQueryService;
            _iMvUserQueryService = iMvUserQueryService;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _iRefundTransQueryService = iRefundTransQueryService;
            _ServiceUtil = serviceUtil;
            _iAddressQueryService = iAddressQueryService;
        }

        /// <summary>
        /// Writes the invoice row and then updates the supplement, passing each DTO straight to its
        /// data-access object without checking or transforming it. A null DTO is handed on as is,
        /// and the outcome then depends on the data-access object.
        /// </summary>
        public void updateSupplementsFor(SupplementDto supplementDto, EntInvoiceDto entInvoiceDto)
        {
            // Debug-level entry trace, paired with the exit trace at the end of the method, so an
            // entry line with no matching exit line in the log marks a failed call.
            logger.debug("Entering BillingCommandService.updateSupplementsFor()");
            try
            {
                // The invoice is inserted first; if this throws, control jumps to the catch block
                // and the supplement update below is never attempted.
                _entInvoiceDao.insertInv(entInvoiceDto);

                // Runs only after the invoice insert returned normally. If it throws, the invoice
                // insert has already been issued, and nothing in this method undoes it.
                _supplementDao.updateSupplementFor(supplementDto);

            }
            catch (Exception ex)
            {
                // Every exception type is caught and logged at fatal level together with the
                // original exception before being replaced.
                logger.fatal("Exception while updating BillingCommandService.updateSupplementsFor() from database.", ex);
                // The new message is the fixed text followed directly by the original message with
                // no separator. For example, an inner message "X" yields text ending in
                // "database.X". The original stays reachable as InnerException, but callers
                // catching a specific exception type will no longer see that type here.
                throw new Exception("Exception while updating BillingCommandService.updateSupplementsFor() from database." + ex.Message, ex);
            }
            // Reached only on success, because any exception leaves the method through the throw
            // in the catch block.
            logger.debug("Exiting BillingCommandService.updateSupplementsFor()");
        }
    }
}
