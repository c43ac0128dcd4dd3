/*
 * Exposes read-only HTTP GET endpoints under API/IRPRMSActivity that pass supplement, fleet,
 * vehicle-fee, billing and audit lookups straight to injected DAOs and query services. Every
 * action follows the same pattern: a debug entry log, one delegated call inside try, and on
 * failure a fatal log plus a rethrown Exception that keeps the original as InnerException, then a
 * debug exit log and the result. The actions share no state beyond the injected dependencies and
 * the logger, so they can be called in any order. Query-string values bind to parameters by name,
 * so the parameter order in a signature does not change what callers send.
 */
using IRPDataLayer.Standard.Dao;
using IRPDataLayer.Standard.dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers.API
{
    /// <summary>
    /// Combined with each action's HttpGet template this yields paths such as
    /// API/IRPRMSActivity/getFleet; with [Controller] and no [ApiController], a value that fails to
    /// bind (accNo=abc) leaves the parameter at its default (0) and the action still runs.
    /// </summary>
    [Route("API/IRPRMSActivity")]
    [Controller]
    public class IRPRMSActivityController : ControllerBase
    {
        private readonly SupplementDao _supplementDao;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly SuppFeeDao _suppFeeDao;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IBillingQueryService _iBillingQueryService;
        private readonly McsIrAuditsDao _mcsIrAuditsDao;
        /// <summary>
        /// Both this field and _mcsIrAuditfeesDao are McsIrAuditfeesDao; getMcsIrAuditFeeDtoList
        /// reads through this one and getMcsIrAuditFessDtosByDate through the other.
        /// </summary>
        private readonly McsIrAuditfeesDao _imcsIrAuditfeesDao;
        private readonly McsIrAuditjurisdictionsDao _mcsIrAuditjurisdictionsDao;
        private readonly McsIrAuditfeesDao _mcsIrAuditfeesDao;
        private readonly VehSupFeeDao _vehSupFeeDao;

        /// <summary>
        /// An instance field, so with ASP.NET Core's default of one controller per request a new
        /// AppLogger is built for each request.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(IRPRMSActivityController));

        /// <summary>
        /// All dependencies come from dependency injection and are stored without null checks;
        /// McsIrAuditfeesDao is requested twice, once for each of its two fields.
        /// </summary>
        public IRPRMSActivityController(SupplementDao supplementDao, IVehicleQueryService iVehicleQueryService, SuppFeeDao suppFeeDao, ISupplementQueryService iSupplementQueryService, IFleetQueryService iFleetQueryService,
               IBillingQueryService iBillingQueryService, McsIrAuditsDao mcsIrAuditsDao, McsIrAuditfeesDao imcsIrAuditfeesDao,
               McsIrAuditjurisdictionsDao mcsIrAuditjurisdictionsDao, McsIrAuditfeesDao mcsIrAuditfeesDao, VehSupFeeDao vehSupFeeDao)
        {
            _supplementDao = supplementDao;
            _iVehicleQueryService = iVehicleQueryService;
            _suppFeeDao = suppFeeDao;
            _iSupplementQueryService = iSupplementQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iBillingQueryService = iBillingQueryService;
            _mcsIrAuditsDao = mcsIrAuditsDao;
            _imcsIrAuditfeesDao = imcsIrAuditfeesDao;
            _mcsIrAuditjurisdictionsDao = mcsIrAuditjurisdictionsDao;
            _mcsIrAuditfeesDao = mcsIrAuditfeesDao;
            _vehSupFeeDao = vehSupFeeDao;
        }

        /// <summary>
        /// Gets Supplement from invoice Id
        /// </summary>
        /// <param name="invoiceNbr"></param>
        /// <returns>SupplementDto</returns>
        [HttpGet("getSupplementFromInvoiceNbr")]
        public SupplementDto getSupplementFromInvoiceNbr(int invoiceNbr)
        {
            logger.debug("Entering IRPRMSActivityController.getSupplementFromInvoiceNbr()");
            // Starts as null, but because the catch always rethrows, the value returned is
            // whatever the DAO produced.
            SupplementDto supplementDto = null;
            try
            {
                // A null from the DAO goes back as is; ASP.NET Core answers a null object result
                // with 204 No Content by default.
                supplementDto = _supplementDao.getSupplement(invoiceNbr);
            }
            catch (Exception e)
            {
                // Logs the full exception text, then the rethrow adds the method name in front of
                // e.Message and keeps e as InnerException so the original stack trace survives;
                // the other actions repeat this.
                logger.fatal("Exception in IRPRMSActivityController.getSupplementFromInvoiceNbr():" + e);
                throw new Exception("Exception in IRPRMSActivityController.getSupplementFromInvoiceNbr():" + e.Message, e);
            }
            logger.debug("Exiting IRPRMSActivityController.getSupplementFromInvoiceNbr()");
            return supplementDto;

        }


        /// <summary>
        /// Gets jurisdiction fees
        /// </summary>
        /// <param name="accNo"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYr"></param>
        /// <param name="fltExpMn"></param>
        /// <param name="suppNbr"></param>
        /// <param name="baseJuris"></param>
        /// <returns>List<KeyValuePair<string, decimal[]>></returns>
        [HttpGet("getJurisFees")]
        public List<KeyValuePair<string, decimal[]>> getJurisFees(int accNo, short fltNbr, short fltExpYr, short fltExpMn, short suppNbr, string baseJuris)
        {
            logger.debug("Entering IRPRMSActivityController.getJurisFees()");
            var jurisFees = new List<KeyValuePair<string, decimal[]>>();
            try
            {
                // The service receives UtilSettings.BaseJuris, not the baseJuris query value, with
                // 0 and true as fixed trailing arguments; fltExpMn is passed before fltExpYr here,
                // unlike the action's own parameter order.
                jurisFees = _iVehicleQueryService.getJurisFees(accNo, fltNbr, fltExpMn, fltExpYr, suppNbr, UtilSettings.BaseJuris, 0, true);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in IRPRMSActivityController.getJurisFees():" + e);
                throw new Exception("Exception in IRPRMSActivityController.getJurisFees():" + e.Message, e);
            }
            logger.debug("Exiting IRPRMSActivityController.getJurisFees()");
            return jurisFees;
        }
        /// <summary>
        /// Gets supplement fees
        /// </summary>
        /// <param name="accNo"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYr"></param>
        /// <param name="fltExpMn"></param>
        /// <param name="suppNbr"></param>
        /// <returns>SuppFeeDto[]</returns>
        [HttpGet("getSuppFeeFor")]
        public SuppFeeDto[] getSuppFeeFor(int accNo, short fltNbr, short fltExpYr, short fltExpMn, short suppNbr)
        {
            logger.debug("Entering IRPRMSActivityController.getSuppFeeFor()");
            SuppFeeDto[] suppFeeFor = null;
            try
            {
                // ToArray runs inside the try, so any failure while the DAO result is being
                // enumerated is also logged and wrapped.
                suppFeeFor = _suppFeeDao.getSuppFeeFor(accNo, fltNbr, fltExpYr, fltExpMn, suppNbr).ToArray();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in IRPRMSActivityController.getSuppFeeFor():" + e);
                throw new Exception("Exception in IRPRMSActivityController.getSuppFeeFor():" + e.Message, e);
            }
            logger.debug("Exiting IRPRMSActivityController.getSuppFeeFor()");
            return suppFeeFor;
        }
        /// <summary>
        /// Gets Vehicle Fee
        /// </summary>
        /// <param name="accNo"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpMn"></param>
        /// <param name="fltExpYr"></param>
        /// <param name="suppNbr"></param>
        /// <returns>BaseVehFeesDto</returns>
        [HttpGet("getBaseVehiclesFees")]
        public BaseVehFeesDto getBaseVehiclesFees(int accNo, short fltNbr, short fltExpMn, short fltExpYr, short suppNbr)
        {
            logger.debug("Entering IRPRMSActivityController.getBaseVehiclesFees()");
            BaseVehFeesDto baseVehFeesDto = null;
            try
            {
                // The service gets fltExpYr before fltExpMn, the reverse of this action's
                // parameter list; binding by name means a request with fltExpMn=6&fltExpYr=2024
                // still fills each parameter correctly.
                baseVehFeesDto = _iVehicleQueryService.getBaseVehiclesFees(accNo, fltNbr, fltExpYr, fltExpMn, suppNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in IRPRMSActivityController.getBaseVehiclesFees():" + e);
                throw new Exception("Exception in IRPRMSActivityController.getBaseVehiclesFees():" + e.Message, e);
            }
            logger.debug("Exiting IRPRMSActivityController.getBaseVehiclesFees()");
            return baseVehFeesDto;
        }
        /// <summary>
        /// Gets sum of Vehicle Fees
        /// </summary>
        /// <param name="accNo"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYr"></param>
        /// <param name="fltExpMn"></param>
        /// <param name="suppNbr"></param>
        /// <param name="basejuris"></param>
        /// <param name="axvInConvertedData"></param>
        /// <returns>decimal[]</returns>
        [HttpGet("getVehiclesFees")]
        public decimal[] getVehiclesFees(int accNo, short fltNbr, short fltExpYr, short fltExpMn, short suppNbr, string basejuris, bool axvInConvertedData)
        {
            logger.debug("Entering IRPRMSActivityController.getVehiclesFees()");
            // Six fixed slots, one for each ref amount the service fills in, so callers can rely
            // on a length of 6.
            decimal[] totalFees = new decimal[6];
            try
            {
                // The amounts must be definitely assigned before being passed by ref; any the
                // service leaves untouched are returned as 0.0.
                decimal amount1 = 0.0M, amount2 = 0.0M, amount3 = 0.0M, amount4 = 0.0M, amount5 = 0.0M, amount6 = 0.0M;
                // As in getJurisFees, UtilSettings.BaseJuris is what the service receives, so the
                // basejuris query value has no effect; axvInConvertedData is passed through
                // unchanged.
                _iVehicleQueryService.getVehiclesFees(accNo, fltNbr, fltExpYr, fltExpMn, suppNbr, UtilSettings.BaseJuris, ref amount1, ref amount2, ref amount3, ref amount4, ref amount5, ref amount6, axvInConvertedData);
                // Slot order follows the ref arguments: amount1 goes to index 0 and amount6 to
                // index 5, so a caller reading totalFees[2] gets the third amount.
                totalFees[0] = amount1;
                totalFees[1] = amount2;
                totalFees[2] = amount3;
                totalFees[3] = amount4;
                totalFees[4] = amount5;
                totalFees[5] = amount6;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in IRPRMSActivityController.getVehiclesFees():" + e);
                throw new Exception("Exception in IRPRMSActivityController.getVehiclesFees():" + e.Message, e);
            }
            logger.debug("Exiting IRPRMSActivityController.getVehiclesFees()");
            return totalFees;
        }
        /// <summary>
        /// Get fleet axv in convert data
        /// </summary>
        /// <param name="accNo" value="accNo"></param>
        /// <param name="fltNbr" value="fltNbr"></param>
        /// <param name="fltExpYr" value="fltExpYr"></param>
        /// <param name="fltExpMn" value="fltExpMn"></param>
        /// <param name="suppNbr" value="suppNbr"></param>
        /// <returns>axvInConvertedData</returns>
        [HttpGet("isAXVinConvertedData")]
        public bool isAXVinConvertedData(int accNo, short fltNbr, short fltExpYr, short fltExpMn, short suppNbr)
        {
            // Log entries from this action and the ones after it carry the name
            // IRPRMSActivityServiceImpl, so search the logs for that name, not the controller's.
            logger.debug("Entering IRPRMSActivityServiceImpl.isAXVinConvertedData()");
            bool axvInConvertedData = false;
            try
            {
                // The flag comes straight from the supplement query service; the false default
                // never reaches a caller when the call fails, because the catch rethrows.
                axvInConvertedData = _iSupplementQueryService.isAXVinConvertedData(accNo, fltNbr, fltExpYr, fltExpMn, suppNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.isAXVinConvertedData():" + e);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.isAXVinConvertedData():" + e.Message, e);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.isAXVinConvertedData()");
            return axvInConvertedData;
        }

        /// <summary>
        /// Gets Fleet
        /// </summary>
        /// <param name="accNo"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpMn"></param>
        /// <param name="fltExpYr"></param>
        /// <returns></returns>
        [HttpGet("getFleet")]
        public FleetDto getFleet(int accNo, short fltNbr, short fltExpMn, short fltExpYr)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getFleet()");
            FleetDto fleet = null;
            try
            {
                // The fleet service gets the year before the month, the reverse of this action's
                // parameter list.
                fleet = _iFleetQueryService.getFleet(accNo, fltNbr, fltExpYr, fltExpMn);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getFleet():" + e);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getFleet():" + e.Message, e);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.getFleet()");
            return fleet;
        }
        /// <summary>
        /// Gets vehiclesCount
        /// </summary>      
        /// <param name="accNo"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYr"></param>
        /// <param name="fltExpMn"></param>
        /// <param name="suppNbr"></param>
        /// <returns></returns>
        [HttpGet("getVehiclesCount")]
        public int getVehiclesCount(int accNo, short fltNbr, short fltExpYr, short fltExpMn, short suppNbr)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getVehiclesCount()");
            int drcount = 0;
            try
            {
                // Returns the service's count unchanged; 0 is a real answer here, since a failure
                // throws instead of returning the initial value.
                drcount = _iVehicleQueryService.getVehiclesCount(accNo, fltNbr, fltExpYr, fltExpMn, suppNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getVehiclesCount():" + e);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getVehiclesCount():" + e.Message, e);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.getVehiclesCount()");
            return drcount;
        }


        /// <summary>
        /// Reads USD supplement fees through the billing query service; its log lines name
        /// BillingServiceImpl on entry and RMSActivityService elsewhere.
        /// </summary>
        [HttpGet("getSuppFeeUSDFor")]
        public List<McsIrSupFeeUsdDto> getSuppFeeUSDFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering BillingServiceImpl.getSuppFeeUSDFor()");
            McsIrSupFeeUsdDto[] mcsIrSupFeeUsdDtos = null;
            try
            {
                // The service returns an array, which is only converted to a list after the try
                // block.
                mcsIrSupFeeUsdDtos = _iBillingQueryService.getSuppFeeUSDFor(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo);
            }
            catch (Exception e)
            {
                // Uses the logger overload that takes the exception as a separate argument rather
                // than joining it into the message.
                logger.fatal("Exception while fetching RMSActivityService.getSuppFeeUSDFor() from database.", e);
                throw new Exception("Exception while fetching RMSActivityService.getSuppFeeUSDFor() from database." + e.Message, e);
            }
            logger.debug("Exiting RMSActivityService.getSuppFeeUSDFor()");
            // ToList runs outside the try, so a null array from the service would raise
            // ArgumentNullException without the fatal log or the wrapping message.
            return mcsIrSupFeeUsdDtos.ToList();
        }

        /// <summary>
        /// The id list binds from repeated query keys, for example auditIds=3&amp;auditIds=7 yields
        /// [3, 7].
        /// </summary>
        [HttpGet("getMcsIrAuditsDtoListFromIds")]
        public List<McsIrAuditsDto> getMcsIrAuditsDtoListFromIds(List<int> auditIds)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getMcsIrAuditsDtoList()");
            McsIrAuditsDto[] mcsIrAuditsDtos = null;
            try
            {
                // The DAO result is materialized inside the try so that enumeration errors are
                // wrapped, then copied to a list on return.
                mcsIrAuditsDtos = _mcsIrAuditsDao.getMcsIrAuditDtoListFromIds(auditIds).ToArray();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditsDtoList():" + e);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditsDtoList():" + e.Message, e);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.getMcsIrAuditsDtoList()");
            return mcsIrAuditsDtos.ToList();
        }

        /// <summary>
        /// Audit fee rows for one audit id, read through _imcsIrAuditfeesDao.
        /// </summary>
        [HttpGet("getMcsIrAuditFeeDtoList")]
        public List<McsIrAuditfeesDto> getMcsIrAuditFeeDtoList(int auditId)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getMcsIrAuditFeesDtoList()");
            McsIrAuditfeesDto[] mcsIrAuditfeesDtos = null;
            try
            {
                // Same array-then-list approach as the other audit lookups, so only the DAO call
                // and enumeration are covered by the catch.
                mcsIrAuditfeesDtos = _imcsIrAuditfeesDao.getMcsIrAuditFeeList(auditId).ToArray();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditFeesDtoList():" + e);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditFeesDtoList():" + e.Message, e);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.getMcsIrAuditFeesDtoList()");
            return mcsIrAuditfeesDtos.ToList();
        }

        [HttpGet("getMcsIrAuditJurisList")]
        public List<McsIrAuditjurisdictionsDto> getMcsIrAuditJurisList(int auditId)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDto()");
            McsIrAuditjurisdictionsDto[] mcsIrAuditjurisdictionsDtos = null;
            try
            {
                // Jurisdiction rows for one audit id; compare
                // getMcsIrAuditJurisdictionFeeDtoListByAuditFeeId, which filters by audit fee id
                // instead.
                mcsIrAuditjurisdictionsDtos = _mcsIrAuditjurisdictionsDao.getMcsIrAuditjurisdictionsDtobyAuditId(auditId).ToArray();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDto():" + e);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDto():" + e.Message, e);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDto()");
            return mcsIrAuditjurisdictionsDtos.ToList();
        }
        /// <summary>
        /// Gets Date wise Audits
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [HttpGet("getMcsIrAuditFessDtosByDate")]
        public List<McsIrAuditfeesDto> getMcsIrAuditFessDtosByDate(string startDate, string endDate)
        {
            // Both dates arrive as strings and become DateTime values only inside the try.
            logger.debug("Entering IRPRMSActivityServiceImpl.getMcsIrAuditFessDtosByDate()");
            var mcsIrAuditfeesDtos = new List<McsIrAuditfeesDto>();
            try
            {
                // ConvertToDateTime is called within the try, so a conversion failure is logged
                // and rethrown like a DAO failure; this action reads through _mcsIrAuditfeesDao.
                mcsIrAuditfeesDtos = _mcsIrAuditfeesDao.getMcsIrAuditfeesDtosforRMS(StringUtil.ConvertToDateTime(startDate), StringUtil.ConvertToDateTime(endDate));
            }
            catch (Exception e)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditFessDtosByDate():" + e);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditFessDtosByDate():" + e.Message, e);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.getMcsIrAuditFessDtosByDate()");
            // The empty list created above is replaced by the DAO's list, so what is returned is
            // that list itself, not a copy.
            return mcsIrAuditfeesDtos;
        }

        [HttpGet("getMcsIrAuditsDto")]
        public McsIrAuditsDto getMcsIrAuditsDto(int auditId)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getMcsIrAuditsDto()");
            McsIrAuditsDto mcsIrAuditsDto = null;
            try
            {
                // A single audit by id; whatever the DAO returns for an unknown id, null included,
                // is passed straight back.
                mcsIrAuditsDto = _mcsIrAuditsDao.getMcsIrAuditsDto(auditId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditsDto():" + e);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditsDto():" + e.Message, e);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.getMcsIrAuditsDto()");
            return mcsIrAuditsDto;
        }

        [HttpGet("getMcsIrAuditJurisdictionFeeDtoListByAuditFeeId")]
        public List<McsIrAuditjurisdictionsDto> getMcsIrAuditJurisdictionFeeDtoListByAuditFeeId(int auditFeeId)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDtoByAuditFeeDto()");
            var mcsIrAuditjurisdictionsDtos = new List<McsIrAuditjurisdictionsDto>();
            try
            {
                // Returns the DAO's list directly with no ToArray step, so any lazy behaviour of
                // that list is outside the try.
                mcsIrAuditjurisdictionsDtos = _mcsIrAuditjurisdictionsDao.getMcsIrAuditjurisdictionsDtobyAuditFeeId(auditFeeId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDtoByAuditFeeDto():" + e);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDtoByAuditFeeDto():" + e.Message, e);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDtoByAuditFeeDto()");
            return mcsIrAuditjurisdictionsDtos;
        }

        [HttpGet("getVehSuppFeeListbyFeeType")]
        public List<VehicleSuppFeeDto> getVehSuppFeeListbyFeeType(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, string adminFeeType)
        {
            logger.debug("Entering RMSActivityService.getVehicleSuppFeeDto()");
            List<VehicleSuppFeeDto> result = new List<VehicleSuppFeeDto>();
            try
            {
                // adminFeeType is passed to the DAO unchanged, and ToList inside the try
                // materializes the rows so that enumeration errors are wrapped.
                result = _vehSupFeeDao.getVehSuppFeeListbyFeeType(accountNo, fleetNo, fltExpYear, fltExpMonth, supNbr, adminFeeType).ToList();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in RMSActivityService.getVehicleSuppFeeDto():" + e);
                throw new Exception("Exception in RMSActivityService.getVehicleSuppFeeDto():" + e.Message, e);
            }
            logger.debug("Exiting RMSActivityService.getVehicleSuppFeeDto()");
            // Returns the materialized list; the empty list from the initializer is only a
            // starting value, since a failure throws instead of returning it.
            return result;
        }
    }
}
