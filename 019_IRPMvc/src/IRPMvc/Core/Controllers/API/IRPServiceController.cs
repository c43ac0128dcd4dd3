/*
 * Serves IRP fleet, account, vehicle, supplement, registrant and audit lookups as HTTP endpoints
 * under api/IRPService. Each endpoint passes its parameters to an injected query service or DAO
 * and returns the result unchanged. The constructor stores every dependency and captures the
 * current HTTP session and the session context built from it. Most endpoints call the dependency
 * inside try, rethrow any failure as a new Exception that names the operation and keeps the
 * original as InnerException, and call sessionAbandon in finally. The pre-payment endpoint also
 * swaps the user id and language preference on the shared session context for the length of the
 * call, then restores them.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Web;
using Microsoft.AspNetCore.Http;
using Utility.Core.Util;
using Utility.Core.Vo;
using Utility.Core;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo;
using System.Dynamic;
using System.Security.Cryptography;
using Serilog;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPDataLayer.ErrorCorrection.Dao;
using Newtonsoft.Json;
using GenOutbound.Standard;
using Newtonsoft.Json.Linq;
using IRPServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using IRPDataLayer.Standard.Dao;

namespace IRPMvc.Core.Controllers.API;

/// <summary>
/// A Controller for IRPService
/// </summary>
[Route("api/IRPService")]
[Controller]
public partial class IRPServiceController : ControllerBase
{
    #region Private Instance Fields
    /// <summary>
    /// Every field in this region is assigned in the constructor. Fields declared with a "=
    /// default" initializer have that value replaced there, which readonly fields allow inside a
    /// constructor.
    /// </summary>
    private readonly IRPDataLayer.Standard.Dao.AccountDao _accountDao;
    private readonly IRPDataLayer.Standard.Dao.FleetVehicleDao _fleetVehicleDao;
    private readonly IRPDataLayer.Standard.Dao.MileageDao _mileageDao;
    private readonly IRPDataLayer.Standard.Dao.RegistrantDao _registrantDao;
    private readonly IRPDataLayer.Standard.Dao.SupplementDao _supplementDao;
    private readonly IRPDataLayer.Standard.Dao.VehicleDao _vehicleDao;
    private readonly IRPDataLayer.Standard.Dao.VehicleFeeDao _vehicleFeeDao;
    private readonly IRPDataLayer.Standard.Dao.VehicleSupplementDao _vehicleSupplementDao;
    private readonly IRPDataLayer.Standard.Dao.WeightGroupDao _weightGroupDao;
    private readonly IRPDataLayer.Standard.Dao.VehSupFeeDao _vehSupFeeDao = default;
    private readonly IRPDataLayer.Standard.Dao.SuppFeeDao _suppFeeDao;
    private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionBaseVehFeesDao _correctionBaseVehFeesDao;
    private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionDao _correctionDao = default;
    private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionSupplementFeeDao _correctionSupplementFeeDao;
    private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionVehicleFeeDao _correctionVehicleFeeDao = default;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IAccountQueryService _iAccountQueryService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IPaymentQueryService _iPaymentQueryService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IVehicleQueryService _iVehicleQueryService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IVehiclePermitCreditQueryService _iVehiclePermitCreditQueryService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IBillingQueryService _iBillingQueryService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService _iSupplementQueryService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IWorkInProgressQueryService _iWorkInProgressQueryService;
    private readonly IRPServiceLayer.Standard.Enterprise.Service.IQuery.ITransactionQueryService _iTransactionQueryService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService _iFleetQueryService;
    private readonly IRPDataLayer.Standard.Dao.FleetHistDao _fleetHistDao = default;
    private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionQueryService _iErrorCorrectionQueryService;
    private readonly GenServiceLayer.Standard.Service.IQuery.ISessionQueryService _iSessionQueryService;
    private readonly GenServiceLayer.Standard.Service.IQuery.IAddressQueryService _iAddressQueryService;
    /// <summary>
    /// This field has the same type as _supplementDao but is filled from its own constructor
    /// parameter. Whether the two hold the same instance depends on how the type is registered with
    /// the container, so code should not assume either way.
    /// </summary>
    private readonly IRPDataLayer.Standard.Dao.SupplementDao _iSupplementDao;
    private readonly IRPServiceLayer.Standard.Util.IrpTransLog _irpTransLog;
    private readonly GenDataLayer.Standard.Dao.SessionNbrDao _sessionNbrDao = default;
    private readonly IRPDataLayer.Standard.Dao.FleetDao _fleetDao;
    private readonly GenServiceLayer.Standard.Service.IQuery.ICorrespondenceQueryService _iCorrespondenceQueryService;
    private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _iCodeTableQueryService;
    private readonly GenServiceLayer.Standard.Util.ActivityLog _activityLog;
    private readonly IRPServiceLayer.Standard.Service.ICommand.IFleetCommandService _iFleetCommandService;
    private readonly GenDataLayer.Standard.Dao.McsIrWebProcessDao _mcsIrWebProcessDao;
    private readonly GenDataLayer.Standard.Dao.EntInvoiceDao _entInvoiceDao;
    private readonly GenDataLayer.Standard.Dao.MvSrvcTransFeeDao _mvSrvcTransFeeDao;
    private readonly GenDataLayer.Standard.Dao.McsPaymentPlanDao _mcsPaymentPlanDao;
    private readonly IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService _iCustomerQueryService;
    private readonly GenServiceLayer.Standard.Service.ICommand.ICommentCommandService _iCommentCommandService;
    private readonly GenServiceLayer.Standard.Util.TransLog _transLog;
    private readonly GenDataLayer.Standard.Dao.ServiceTransDao _serviceTransDao;
    private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionMileageDao _correctionMileageDao;
    private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionVehicleSupplementDao _correctionVehicleSupplementDao;
    private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionFleetDao _correctionFleetDao;
    private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionWeightGroupDao _correctionWeightGroupDao;
    private readonly IRPDataLayer.ErrorCorrection.Dao.McsIrAuditFeeAdjustmentDao _mcsIrAuditFeeAdjustmentDao;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IFleetSupplementQueryService _iFleetSupplementQueryService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IMileageQueryService _iMileageQueryService;
    private readonly IRPServiceLayer.Standard.Service.IQuery.IAuditSchedulingProcessQueryService _auditSchedulingProcessQueryService;
    private readonly IRPServiceLayer.Standard.Service.ICommand.IVehicleCommandService _iVehicleCommandService;
    /// <summary>
    /// Captured once per controller instance from the HttpContext of the request that caused the
    /// instance to be built. It is protected, so derived members can reach it as well.
    /// </summary>
    protected readonly ISession session;
    /// <summary>
    /// Session context read from session in the constructor. mainframeInquiriesForPrePayment
    /// overwrites its UserId and UserLanguagePref for the length of that call, so any code that
    /// reads them during the call sees the substituted values.
    /// </summary>
    protected readonly WebSessionContext webContext;
    private readonly IRPDataLayer.Standard.dao.McsIrAuditsDao _mcsIrAuditsDao;
    #endregion

    #region Constructor
    /// <summary>
    /// Creates an instance of IRPServiceController with the specified services.
    /// </summary>
    public IRPServiceController(
        IRPDataLayer.Standard.Dao.AccountDao accountDao,
        IRPDataLayer.Standard.Dao.FleetVehicleDao fleetVehicleDao,
        IRPDataLayer.Standard.Dao.MileageDao mileageDao,
        IRPDataLayer.Standard.Dao.RegistrantDao registrantDao,
        IRPDataLayer.Standard.Dao.SupplementDao supplementDao,
        IRPDataLayer.Standard.Dao.VehicleDao vehicleDao,
        IRPDataLayer.Standard.Dao.VehicleFeeDao vehicleFeeDao,
        IRPDataLayer.Standard.Dao.VehicleSupplementDao vehicleSupplementDao,
        IRPDataLayer.Standard.Dao.VehSupFeeDao vehSupFeeDao,
        IRPDataLayer.Standard.Dao.WeightGroupDao weightGroupDao,
        IRPDataLayer.Standard.Dao.SuppFeeDao suppFeeDao,
        IRPDataLayer.ErrorCorrection.Dao.CorrectionBaseVehFeesDao correctionBaseVehFeesDao,
        IRPDataLayer.ErrorCorrection.Dao.CorrectionDao correctionDao,
        IRPDataLayer.ErrorCorrection.Dao.CorrectionSupplementFeeDao correctionSupplementFeeDao,
        IRPDataLayer.ErrorCorrection.Dao.CorrectionVehicleFeeDao correctionVehicleFeeDao,
        IRPServiceLayer.Standard.Service.IQuery.IAccountQueryService iAccountQueryService,
        IRPServiceLayer.Standard.Service.IQuery.IPaymentQueryService iPaymentQueryService,
        IRPServiceLayer.Standard.Service.IQuery.IVehicleQueryService iVehicleQueryService,
        IRPServiceLayer.Standard.Service.IQuery.IVehiclePermitCreditQueryService iVehiclePermitCreditQueryService,
        IRPServiceLayer.Standard.Service.IQuery.IBillingQueryService iBillingQueryService,
        IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService iSupplementQueryService,
        IRPServiceLayer.Standard.Service.IQuery.IWorkInProgressQueryService iWorkInProgressQueryService,
        IRPServiceLayer.Standard.Enterprise.Service.IQuery.ITransactionQueryService iTransactionQueryService,
        IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService iFleetQueryService,
        IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionQueryService iErrorCorrectionQueryService,
        GenServiceLayer.Standard.Service.IQuery.ISessionQueryService iSessionQueryService,
        GenServiceLayer.Standard.Service.IQuery.IAddressQueryService iAddressQueryService,
        IRPDataLayer.Standard.Dao.SupplementDao iSupplementDao,
        IRPServiceLayer.Standard.Util.IrpTransLog irpTransLog,
        IRPDataLayer.Standard.Dao.FleetDao fleetDao,
        GenServiceLayer.Standard.Service.IQuery.ICorrespondenceQueryService iCorrespondenceQueryService,
        IRPDataLayer.Standard.Dao.FleetHistDao fleetHistDao,
        GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService iCodeTableQueryService,
        GenServiceLayer.Standard.Util.ActivityLog activityLog,
        IRPServiceLayer.Standard.Service.ICommand.IFleetCommandService iFleetCommandService,
        IRPServiceLayer.Standard.Service.ICommand.IVehicleCommandService iVehicleCommandService,
        GenDataLayer.Standard.Dao.SessionNbrDao sessionNbrDao,
        GenDataLayer.Standard.Dao.McsIrWebProcessDao mcsIrWebProcessDao,
        GenDataLayer.Standard.Dao.EntInvoiceDao entInvoiceDao,
        GenDataLayer.Standard.Dao.MvSrvcTransFeeDao mvSrvcTransFeeDao,
        GenDataLayer.Standard.Dao.McsPaymentPlanDao mcsPaymentPlanDao,
        IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService iCustomerQueryService,
        GenServiceLayer.Standard.Service.ICommand.ICommentCommandService iCommentCommandService,
        GenServiceLayer.Standard.Util.TransLog transLog,
        GenDataLayer.Standard.Dao.ServiceTransDao serviceTransDao,
        IRPDataLayer.ErrorCorrection.Dao.CorrectionFleetDao correctionFleetDao,
        IRPDataLayer.ErrorCorrection.Dao.CorrectionMileageDao correctionMileageDao,
        IRPDataLayer.ErrorCorrection.Dao.CorrectionVehicleSupplementDao correctionVehicleSupplementDao,
        IRPDataLayer.ErrorCorrection.Dao.CorrectionWeightGroupDao correctionWeightGroupDao,
        IRPDataLayer.ErrorCorrection.Dao.McsIrAuditFeeAdjustmentDao mcsIrAuditFeeAdjustmentDao,
        IRPServiceLayer.Standard.Service.IQuery.IFleetSupplementQueryService iFleetSupplementQueryService,
        IHttpContextAccessor httpContextAccessor,
        IRPServiceLayer.Standard.Service.IQuery.IMileageQueryService iMileageQueryService,
        IRPServiceLayer.Standard.Service.IQuery.IAuditSchedulingProcessQueryService auditSchedulingProcessQueryService,
        IRPDataLayer.Standard.dao.McsIrAuditsDao mcsIrAuditsDao)
    {
        // These assignments do not depend on each other, except the two session lines further
        // down, which must stay in their current order.
        _iVehicleCommandService = iVehicleCommandService;
        _serviceTransDao = serviceTransDao;
        _transLog = transLog;
        _iCommentCommandService = iCommentCommandService;
        _iCustomerQueryService = iCustomerQueryService;
        _mcsPaymentPlanDao = mcsPaymentPlanDao;
        _mvSrvcTransFeeDao = mvSrvcTransFeeDao;
        _entInvoiceDao = entInvoiceDao;
        _mcsIrWebProcessDao = mcsIrWebProcessDao;
        _sessionNbrDao = sessionNbrDao;
        _iFleetCommandService = iFleetCommandService;
        _activityLog = activityLog;
        _iCodeTableQueryService = iCodeTableQueryService;
        _fleetHistDao = fleetHistDao;
        _iCorrespondenceQueryService = iCorrespondenceQueryService;
        _fleetDao = fleetDao;
        _irpTransLog = irpTransLog;
        _iSessionQueryService = iSessionQueryService;
        _iErrorCorrectionQueryService = iErrorCorrectionQueryService;
        _iFleetQueryService = iFleetQueryService;
        _iTransactionQueryService = iTransactionQueryService;
        _iWorkInProgressQueryService = iWorkInProgressQueryService;
        _iAccountQueryService = iAccountQueryService;
        _iPaymentQueryService = iPaymentQueryService;
        _iVehicleQueryService = iVehicleQueryService;
        _iVehiclePermitCreditQueryService = iVehiclePermitCreditQueryService;
        _iBillingQueryService = iBillingQueryService;
        _iSupplementQueryService = iSupplementQueryService;
        _iAddressQueryService = iAddressQueryService;
        _vehicleDao = vehicleDao;
        _accountDao = accountDao;
        _correctionDao = correctionDao;
        _fleetVehicleDao = fleetVehicleDao;
        _mileageDao = mileageDao;
        _registrantDao = registrantDao;
        _weightGroupDao = weightGroupDao;
        _suppFeeDao = suppFeeDao;
        _supplementDao = supplementDao;
        _vehicleFeeDao = vehicleFeeDao;
        _vehicleSupplementDao = vehicleSupplementDao;
        _vehSupFeeDao = vehSupFeeDao;
        _correctionBaseVehFeesDao = correctionBaseVehFeesDao;
        _correctionSupplementFeeDao = correctionSupplementFeeDao;
        _correctionVehicleFeeDao = correctionVehicleFeeDao;
        _iSupplementDao = iSupplementDao;
        _correctionMileageDao = correctionMileageDao;
        _correctionVehicleSupplementDao = correctionVehicleSupplementDao;
        _correctionFleetDao = correctionFleetDao;
        _correctionWeightGroupDao = correctionWeightGroupDao;
        _mcsIrAuditFeeAdjustmentDao = mcsIrAuditFeeAdjustmentDao;
        _iFleetSupplementQueryService = iFleetSupplementQueryService;
        // Needs a live HttpContext with session support configured. Outside a request, or without
        // session middleware, this line throws while the controller is being constructed, so no
        // endpoint runs.
        session = httpContextAccessor.HttpContext.Session;
        // Reads from the session assigned on the previous line, so it must stay after it.
        webContext = session.GetSessionContext();
        _iMileageQueryService = iMileageQueryService;
        _auditSchedulingProcessQueryService = auditSchedulingProcessQueryService;
        _mcsIrAuditsDao = mcsIrAuditsDao;
    }
    #endregion

    #region Public Methods
    #region FleetQuery
    /// <summary>
    /// To get FleetDto list for given account number
    /// </summary>
    /// <param name="accountNbr"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("getFleetDtosByAccount")]
    public Utility.Standard.Dto.IRP.FleetDto[] getFleetDtosByAccount(int accountNbr)
    {
        // Starts as null and is replaced by whatever searchFleetAcc returns, with no filtering.
        // For example, GET api/IRPService/getFleetDtosByAccount?accountNbr=1234 binds 1234 to
        // accountNbr by combining the class route with this method route.
        Utility.Standard.Dto.IRP.FleetDto[] fleetDtos = null;
        try
        {
            fleetDtos = _iFleetQueryService.searchFleetAcc(accountNbr);
        }
        catch (Exception e)
        {
            // Any failure is rethrown as a plain Exception whose message puts the operation name
            // in front of the original message. The original exception stays available as
            // InnerException with its stack trace, but callers can no longer catch it by its
            // specific type.
            throw new Exception("Exception in IRPQueryService.getFleetDtosByAccount():" + e.Message, e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return fleetDtos;
    }

    /// <summary>
    /// To get Max Fleet Nbr
    /// </summary>
    /// <param name="accountNbr">int</param>
    /// <returns>int</returns>
    [HttpGet]
    [Route("getMaxFleetNbrByAccount")]
    public int getMaxFleetNbrByAccount(int accountNbr)
    {
        // 0 is only a starting value. On success it is overwritten by maxFleetNo, and on failure
        // the method throws instead of returning 0, so a returned 0 always comes from the service.
        int maxFleetNbr = 0;
        try
        {
            maxFleetNbr = _iFleetQueryService.maxFleetNo(accountNbr);
        }
        catch (Exception e)
        {
            throw new Exception("Exception in IRPQueryService.getMaxFleetNbrByAccount():" + e.Message, e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return maxFleetNbr;
    }

    /// <summary>
    /// To check whether account can be created for the given account number
    /// </summary>
    /// <param name="accountNbr"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("isCanExist")]
    public bool isCanExist(int accountNbr)
    {
        // Because exceptions propagate in wrapped form rather than falling through, a false result
        // means the account service itself returned false, not that the lookup failed.
        bool isValid = false;
        try
        {
            isValid = _iAccountQueryService.isCanExist(accountNbr);
        }
        catch (Exception e)
        {
            throw new Exception("Exception in IRPQueryService.isCanExist():" + e.Message, e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return isValid;
    }

    /// <summary>
    /// TO check whether fleet exists by account and fleet number
    /// </summary>
    /// <param name="accountNbr"></param>
    /// <param name="flNbr"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("isFleetExist")]
    public bool isFleetExist(int accountNbr, short flNbr)
    {
        // flNbr is a short. This controller lacks the ApiController attribute, so a query value
        // that does not bind, such as flNbr=40000 or flNbr=abc, leaves the parameter at 0 and the
        // action still runs with fleet 0. The same applies to every short parameter in this class.
        bool isValid = false;
        try
        {
            isValid = _iFleetQueryService.isFleetExist(accountNbr, flNbr);
        }
        catch (Exception e)
        {
            throw new Exception("Exception in IRPQueryService.isFleetExist():" + e.Message, e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return isValid;
    }

    /// <summary>
    /// To get Fleet List with Max Year
    /// </summary>
    /// <param name="accountNbr"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("getFleetWithMaxYear")]
    public List<Utility.Standard.Dto.IRP.FleetDto> getFleetWithMaxYear(int accountNbr)
    {
        // The service list is returned as is. If the service returns null, the caller receives
        // null.
        List<Utility.Standard.Dto.IRP.FleetDto> list = null;
        try
        {
            list = _iFleetQueryService.getFleetWithMaxYear(accountNbr);
        }
        catch (Exception e)
        {
            throw new Exception("Exception in IRPQueryService.getFleetWithMaxYear():" + e.Message, e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return list;
    }

    /// <summary>
    /// To get Fleet list by Year
    /// </summary>
    /// <param name="accountNbr"></param>
    /// <param name="fleetNbr"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("getFleetByYear")]
    public List<Utility.Standard.Dto.IRP.FleetDto> getFleetByYear(int accountNbr, short fleetNbr)
    {
        // Unlike getFleetWithMaxYear, this method returns a new list owned by this call and copies
        // the service results into it. Success therefore never yields null. If the service
        // returned null, AddRange would throw ArgumentNullException, which is wrapped like any
        // other failure.
        List<Utility.Standard.Dto.IRP.FleetDto> list = new List<Utility.Standard.Dto.IRP.FleetDto>();
        try
        {
            list.AddRange(_iFleetQueryService.SearchFleetForAccFleetByYear(accountNbr, fleetNbr));
        }
        catch (Exception e)
        {
            throw new Exception("Exception in IRPQueryService.getFleetByYear():" + e.Message, e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return list;
    }
    /// <summary>
    /// Fetch Fleet
    /// </summary>
    /// <param name="accountNumber"></param>
    /// <param name="fleetNumber"></param>
    /// <param name="fleetExpYear"></param>
    /// <param name="fleetExpMM"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("getFleet")]
    public Utility.Standard.Dto.IRP.FleetDto getFleet(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMM)
    {
        Utility.Standard.Dto.IRP.FleetDto fleetDto = null;
        try
        {
            // A fleet is identified here by four values: account, fleet number, expiration year
            // and expiration month. For example, account 1234, fleet 1, year 2024, month 6 selects
            // one fleet period.
            fleetDto = _iFleetQueryService.getFleet(accountNumber, fleetNumber, fleetExpYear, fleetExpMM);
        }
        catch (Exception e)
        {
            throw new Exception("Exception while fetching FleetServiceImpl.getFleet() from database." + e.Message, e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return fleetDto;

    }
    #endregion
    #region AuditResult
    /// <summary>
    /// To get McsIrAuditsDto
    /// </summary>
    /// <param name="auditId">int</param>
    /// <returns>McsIrAuditsDto</returns>
    [HttpGet]
    [Route("getMcsIrAuditsDto")]
    public Utility.Standard.Dto.IRP.McsIrAuditsDto getMcsIrAuditsDto(int auditId)
    {
        // Reads straight from the audits DAO. This method has no finally block, so sessionAbandon
        // is not called on this path.
        Utility.Standard.Dto.IRP.McsIrAuditsDto mcsIrAuditsDto = null;
        try
        {
            mcsIrAuditsDto = _mcsIrAuditsDao.getMcsIrAuditsDto(auditId);
        }
        catch (Exception e)
        {
            // Only this method's catch block references an IRPRMSActivityServiceImpl name; the
            // other messages name IRPQueryService or other service types.
            throw new Exception("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditsDto():" + e.Message, e);
        }
        return mcsIrAuditsDto;
    }
    #endregion
    #region Vehicle
    /// <summary>
    /// Get Vehicle Selection Dtos
    /// </summary>
    /// <param name="SortExpression"></param>
    /// <param name="SortDirection"></param>
    /// <param name="accountNbr"></param>
    /// <param name="fleetNo"></param>
    /// <param name="fleetExpYear"></param>
    /// <param name="fleetExpMonth"></param>
    /// <param name="suppNo"></param>
    /// <param name="pageNbr"></param>
    /// <param name="pageSize"></param>
    /// <returns></returns>
    [HttpPost]
    [Route("fetchVehicleSelectionDtos")]
    public List<Utility.Standard.Dto.IRP.VehicleSelectionDto> fetchVehicleSelectionDtos(string SortExpression, [FromBody] Utility.Standard.Vo.Enterprise.SortDirection SortDirection,
        int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize)
    {
        // Only SortDirection comes from the JSON body. The sort expression, the fleet and
        // supplement key, pageNbr and pageSize come from other request sources. Paging values are
        // passed to the service without range checks, so the service decides what page numbers
        // mean.
        List<Utility.Standard.Dto.IRP.VehicleSelectionDto> vehicles = null;
        try
        {
            vehicles = _iVehicleQueryService.fetchVehicleSelectionDtos(SortExpression, SortDirection, accountNbr,
                fleetNo, fleetExpYear, fleetExpMonth, suppNo, pageNbr, pageSize);
        }
        catch (Exception e)
        {
            // GetBaseException().ToString() puts the innermost exception's type, message and stack
            // trace into the new message. This gives far more text than the e.Message form used by
            // the fleet endpoints.
            throw new Exception("Exception at IRPQueryService.fetchVehicleSelectionDtos() while fetching Vehicle details : " + e.GetBaseException()?.ToString(), e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return vehicles;

    }

    /// <summary>
    /// To Fetch Vehicle Supplement details
    /// </summary>
    /// <param name="accountNbr"></param>
    /// <param name="fleetNumber"></param>
    /// <param name="fleetExpYear"></param>
    /// <param name="fleetExpMonth"></param>
    /// <param name="suppNo"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("fetchVehicleSuppDetails")]
    public List<Utility.Standard.Dto.IRP.VehicleSupplementDto> fetchVehicleSuppDetails(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
    {
        List<Utility.Standard.Dto.IRP.VehicleSupplementDto> VehiclSupplementDtos = null;
        try
        {
            // ToList copies the service's sequence into a new List. A null sequence makes ToList
            // throw ArgumentNullException, which is then wrapped.
            VehiclSupplementDtos = _iVehicleQueryService.fetchVehicleSuppDetails(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNo).ToList();
        }
        catch (Exception e)
        {
            throw new Exception("Exception at IRPQueryService.fetchVehicleSuppDetails() while fetching VehicleSupplement : " + e.GetBaseException()?.ToString(), e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return VehiclSupplementDtos;
    }

    /// <summary>
    /// To Fetch Vehicle Permit Credit List
    /// </summary>
    /// <param name="accountNbr"></param>
    /// <param name="fleetNo"></param>
    /// <param name="fleetExpYear"></param>
    /// <param name="fleetExpMonth"></param>
    /// <param name="suppNo"></param>
    /// <param name="vehicleId"></param>
    /// <returns></returns>
    [Route("fetchVehiclePermitCreditDtoList")]
    [HttpGet]
    public List<Utility.Standard.Dto.IRP.VehiclePermitCreditDto> fetchVehiclePermitCreditDtoList(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo,
        int vehicleId)
    {
        // The empty list is replaced by the service result, so it is not what the caller receives
        // when the service returns null. There is no finally block, so sessionAbandon is not
        // called here.
        List<Utility.Standard.Dto.IRP.VehiclePermitCreditDto> vehiclePermitCreditDtoList = new List<Utility.Standard.Dto.IRP.VehiclePermitCreditDto>();
        try
        {
            vehiclePermitCreditDtoList = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(accountNbr, fleetNo, fleetExpYear,
                fleetExpMonth, suppNo, vehicleId);
        }
        catch (Exception e)
        {
            throw new Exception("Exception while deleting IRPQueryService.fetchVehiclePermitCreditDtoList() to database." + e.GetBaseException()?.ToString(), e);
        }
        return vehiclePermitCreditDtoList;
    }

    /// <summary>
    /// To Fetch Account dto
    /// </summary>
    /// <param name="accountNbr"></param>
    /// <returns></returns>
    [Route("getAccountDto")]
    [HttpGet]
    public Utility.Standard.Dto.IRP.AccountDto getAccountDto(int accountNbr)
    {
        Utility.Standard.Dto.IRP.AccountDto accountDto = null;
        try
        {
            // Goes to the account DAO directly instead of through _iAccountQueryService, using
            // getCANAccount.
            accountDto = _accountDao.getCANAccount(accountNbr);
        }
        catch (Exception e)
        {
            throw new Exception("Exception in IRPQueryService.getAccountDto():" + e.Message, e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return accountDto;
    }

    /// <summary>
    /// To fetch Supplement details
    /// </summary>
    /// <param name="account_nbr"></param>
    /// <param name="fleet_no"></param>
    /// <param name="fleet_exp_ccyy"></param>
    /// <param name="fleet_exp_month"></param>
    /// <param name="supp_no"></param>
    /// <returns></returns>
    [Route("getSupplement")]
    [HttpGet]
    public Utility.Standard.Dto.IRP.SupplementDto getSupplement(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_month, short supp_no)
    {
        Utility.Standard.Dto.IRP.SupplementDto supplement = null;
        try
        {
            // The query string keys must match these snake_case parameter names, for example
            // account_nbr=1234&fleet_no=1&fleet_exp_ccyy=2024&fleet_exp_month=6&supp_no=0.
            supplement = _iSupplementQueryService.getSupplement(account_nbr, fleet_no, fleet_exp_ccyy, fleet_exp_month, supp_no);
        }
        catch (Exception e)
        {
            throw new Exception("Exception at SupplementServiceImpl.getSupplement() while fetching Supplement : " + e.Message, e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return supplement;
    }

    /// <summary>
    /// To Fetch vehicle details
    /// </summary>
    /// <param name="accountNbr"></param>
    /// <param name="fltNbr"></param>
    /// <param name="fltExpYear"></param>
    /// <param name="fltExpMonth"></param>
    /// <param name="supNbr"></param>
    /// <param name="vehId"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("fetchVehicleDetails")]
    public Utility.Standard.Dto.IRP.VehicleDto fetchVehicleDetails(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, int vehId)
    {
        Utility.Standard.Dto.IRP.VehicleDto vehicleDeatils = null;
        try
        {
            // This is the six-part-key overload: fleet key plus supplement number and vehicle id.
            // getAllVehicleDetails uses the single-id overload. This method has no finally block,
            // so sessionAbandon is skipped.
            vehicleDeatils = _iVehicleQueryService.fetchVehicleDetails(accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr, vehId);
        }
        catch (Exception e)
        {
            throw new Exception("Exception in IRPQueryService.fetchVehicleDetails():" + e.Message, e);
        }
        return vehicleDeatils;
    }

    /// <summary>
    /// To fetchFleetVehicle details
    /// </summary>
    /// <param name="accountNbr"></param>
    /// <param name="fleetNbr"></param>
    /// <param name="fleetYear"></param>
    /// <param name="fleetExpMm"></param>
    /// <param name="vehId"></param>
    /// <returns></returns>
    [Route("getFleetVehicleDto")]
    [HttpGet]
    public Utility.Standard.Dto.IRP.FleetVehicleDto getFleetVehicleDto(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, int vehId)
    {
        Utility.Standard.Dto.IRP.FleetVehicleDto vehicleDetails = null;
        try
        {
            // The fleet vehicle row is keyed by fleet period and vehicle id only, with no
            // supplement number, unlike fetchVehicleDetails.
            vehicleDetails = _fleetVehicleDao.get(accountNbr, fleetNbr, fleetYear, fleetExpMm, vehId);
        }
        catch (Exception e)
        {
            throw new Exception("Exception in IRPQueryService.getFleetVehicleDto():" + e.Message, e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return vehicleDetails;
    }

    /// <summary>
    /// To Get Vehicle Details
    /// </summary>
    /// <param name="vehicleId"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("getAllVehicleDetails")]
    public Utility.Standard.Dto.IRP.VehicleDto getAllVehicleDetails(int vehicleId)
    {
        Utility.Standard.Dto.IRP.VehicleDto vehicleDetails = null;
        try
        {
            // Single-argument overload of fetchVehicleDetails, looked up by vehicle id alone.
            vehicleDetails = _iVehicleQueryService.fetchVehicleDetails(vehicleId);
        }
        catch (Exception e)
        {
            throw new Exception("Exception at VehicleServiceImpl.getAllVehicleDetails() while fetching vehicleDetails : " + e.Message, e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return vehicleDetails;
    }

    /// <summary>
    /// To Get Delete Date For Installment
    /// </summary>
    /// <param name="accountNo"></param>
    /// <param name="fleetNo"></param>
    /// <param name="fleetExpYear"></param>
    /// <param name="fleetExpMonth"></param>
    /// <param name="vehId"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("getDeleteDateForInstallment")]
    public DateTime getDeleteDateForInstallment(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehId)
    {
        // DateTime.MinValue is overwritten on every successful call. If MinValue ever reaches the
        // caller, it came from the DAO itself.
        DateTime vehicleDetails = DateTime.MinValue;
        try
        {
            vehicleDetails = _vehicleSupplementDao.getDeleteDateForInstallment(accountNo, fleetNo, fleetExpYear, fleetExpMonth, vehId);
        }
        catch (Exception e)
        {
            throw new Exception("Exception at IRPQueryService.getDeleteDateForInstallment() while fetching vehicleDetails : " + e.Message, e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return vehicleDetails;
    }

    /// <summary>
    /// To Fetch registrant details
    /// </summary>
    /// <param name="regId"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("fetchRegistrantDetails")]
    public Utility.Standard.Dto.IRP.RegistrantDto fetchRegistrantDetails(int regId)
    {
        Utility.Standard.Dto.IRP.RegistrantDto registrant = null;

        try
        {
            // Registrant lookup goes through the DAO directly, keyed only by regId.
            registrant = _registrantDao.fetchRegistrantDetails(regId);
        }
        catch (Exception e)
        {
            throw new Exception("Exception at registrantDao.fetchRegistrantDetails() while registrant details : " + e.Message, e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return registrant;
    }

    /// <summary>
    /// To get Supplement list byInvoice Number list
    /// </summary>
    /// <param name="invoiceNbr"></param>
    /// <returns></returns>
    [Route("getSupplementByInvoiceNbrs")]
    [HttpPost]
    public List<Utility.Standard.Dto.IRP.SupplementDto> getSupplementByInvoiceNbrs([FromBody] List<int> invoiceNbr)
    {
        // Results are gathered into a fresh list, so an empty or all-unmatched input yields an
        // empty list rather than null.
        List<Utility.Standard.Dto.IRP.SupplementDto> supplement = new List<Utility.Standard.Dto.IRP.SupplementDto>();
        try
        {
            // A null body would throw here inside try and be wrapped. Each invoice number triggers
            // its own service call, so a duplicated number is fetched and added twice.
            foreach (int element in invoiceNbr)
            {
                Utility.Standard.Dto.IRP.SupplementDto resultSupp =
                    _iSupplementQueryService.getSupplement(element);
                // Invoice numbers with no supplement are dropped silently, so the result can be
                // shorter than the input and positions do not line up. For example, [101, 102,
                // 103] where 102 finds nothing returns two entries, for 101 and 103.
                if (resultSupp != null)
                {
                    supplement.Add(resultSupp);
                }
            }
        }
        catch (Exception e)
        {
            throw new Exception("Exception at SupplementServiceImpl.getSupplementByInvoiceNbrs() while fetching Supplement : " + e.Message, e);
        }
        finally
        {
            //release the session
            _iSessionQueryService.sessionAbandon();
        }
        return supplement;
    }
    #endregion

    /// <summary>
    /// To Perform Mainframe Inquiries For Pre Payment
    /// </summary>
    /// <param name="tuple"></param>
    /// <returns></returns>
    [HttpPost]
    [Route("mainframeInquiriesForPrePayment")]
    public AppErrors mainframeInquiriesForPrePayment([FromBody] Tuple<List<EntInvoiceDto>, List<Object>> tuple)
    {
        // Item2 must hold at least two values: the user id at index 0 and the language preference
        // at index 1, both castable to string.
        var objs = tuple.Item2;
        var appErrors = new AppErrors();
        // The caller's current values are saved before being overwritten, so the finally block can
        // restore them after the inquiry.
        var tempUserId = webContext.UserId;
        var tempLanguagePref = webContext.UserLanguagePref;
        // The substitution happens before try. If a cast or index here throws, the finally block
        // that restores the saved values does not run.
        webContext.UserId = (string)objs[0];
        webContext.UserLanguagePref = (string)objs[1];
        try
        {
            // addAppErrors merges the errors returned by the vehicle service into this fresh
            // AppErrors. The response therefore holds only errors from this inquiry, and a clean
            // run returns an AppErrors with none added.
            appErrors.addAppErrors(_iVehicleQueryService.mainframeInquiriesForPrePayment(tuple.Item1));
        }
        catch (Exception e)
        {
            throw new Exception("Exception at IRPUICInbound.Service.Impl.IRPQueryService.mainframeInquiriesForPrePayment() : " + e.GetBaseException()?.ToString(), e);
        }
        finally
        {
            // The saved user id and language preference are restored on both success and failure,
            // so the substitution lasts only for the inquiry call.
            webContext.UserId = tempUserId;
            webContext.UserLanguagePref = tempLanguagePref;
            _iSessionQueryService.sessionAbandon();
        }
        // Returned errors describe inquiry results. Unexpected failures leave the method as
        // wrapped exceptions instead of being added to this object.
        return appErrors;
    }
    #endregion
}
