/*
 * Exposes HTTP endpoints that look up vehicles, fleet vehicles, accounts and registrants for
 * permit work by handing the query arguments straight to the injected DAOs and returning their
 * results unchanged. Most actions follow one pattern: call a DAO inside try, rethrow any failure
 * as a new Exception whose message names the action and keeps the original as inner exception, and
 * call the session query service's sessionAbandon in finally. The one composite action,
 * vehicleRegisteredInIrp, chains several DAO lookups, where keys read from earlier results drive
 * the later queries.
 */
using System;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;


namespace IRPMvc.Core.Controllers.API
{
    [Route("api/SearchVehForPermit")]
    [ApiController]
    public class SearchVehForPermitController : ControllerBase
    {
        /// <summary>
        /// DAO instances come from the constructor; the controller keeps no other state between
        /// requests.
        /// </summary>
        private readonly IRPDataLayer.Standard.Dao.AccountDao _accountDao;
        private readonly IRPDataLayer.Standard.Dao.FleetVehicleDao _fleetVehicleDao;
        private readonly IRPDataLayer.Standard.Dao.MileageDao _mileageDao;
        private readonly IRPDataLayer.Standard.Dao.RegistrantDao _registrantDao;
        private readonly IRPDataLayer.Standard.Dao.VehicleDao _vehicleDao;
        private readonly IRPDataLayer.Standard.Dao.VehicleSupplementDao _vehicleSupplementDao;
        private readonly IRPDataLayer.Standard.Dao.WeightGroupSelectionDao _weightGroupSelectionDao;
        /// <summary>
        /// Its sessionAbandon is called in the finally block of most actions, so it runs whether
        /// the DAO call succeeds or throws.
        /// </summary>
        private readonly ISessionQueryService _iSessionQueryService;

        public SearchVehForPermitController(IRPDataLayer.Standard.Dao.AccountDao accountDao, IRPDataLayer.Standard.Dao.FleetVehicleDao fleetVehicleDao, IRPDataLayer.Standard.Dao.MileageDao mileageDao, IRPDataLayer.Standard.Dao.RegistrantDao registrantDao, IRPDataLayer.Standard.Dao.VehicleDao vehicleDao, IRPDataLayer.Standard.Dao.VehicleSupplementDao vehicleSupplementDao, IRPDataLayer.Standard.Dao.WeightGroupSelectionDao weightGroupSelectionDao, ISessionQueryService iSessionQueryService)
        {
            _iSessionQueryService = iSessionQueryService;
            _mileageDao = mileageDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _accountDao = accountDao;
            _fleetVehicleDao = fleetVehicleDao;
            _registrantDao = registrantDao;
            _vehicleDao = vehicleDao;
            _weightGroupSelectionDao = weightGroupSelectionDao;
        }

        #region  Action Method 

        [HttpGet]
        [Route("searchVehicleByUnitVinPlateAndFleet")]
        public List<VehicleSelectionDto> searchVehicleByUnitVinPlateAndFleet(int accountNbr, short fltNbr, short fltExpYear, short flExpMonth, string vin, string unitNbr, string plateNbr)
        {
            // Stays null only if the DAO throws, and in that case the wrapped exception is thrown
            // instead of being returned.
            List<VehicleSelectionDto> vehicleSelection = null;
            try
            {
                // The fleet number, expiry year and month, VIN, unit and plate arguments pass to
                // the DAO unchanged; this method does no filtering of its own.
                vehicleSelection = _vehicleSupplementDao.searchVehicleByUnitVinPlateAndFleet(accountNbr, fltNbr, fltExpYear, flExpMonth, vin, unitNbr, plateNbr);
            }
            catch (Exception e)
            {
                // The action name goes in front of the original message, and the original
                // exception is kept as the inner exception so its stack trace survives.
                throw new Exception("Exception in SearchVehForPermit.searchVehicleByUnitVinPlateAndFleet():" + e.Message, e);
            }
            finally
            {
                // Runs after both success and failure, before the return or the rethrow.
                _iSessionQueryService.sessionAbandon();
            }

            return vehicleSelection;
        }

        /// <summary>
        /// The sort direction comes from the request body and every other argument from the query
        /// string; currentindex and count are forwarded with the sort settings for the DAO to use.
        /// </summary>
        [HttpPost]
        [Route("commonSearchVehicleforPermit")]
        public System.Tuple<System.Data.DataSet,int> commonSearchVehicleforPermit(int accountNo, int usdotNbr, short fleetNo, short fleetExpMonth, short fleetExpYear, string vinId, string plateNbr, string titleNbr, string unitNo, string vehStatus, int currentindex, string sortExpression, [FromBody]SortDirection SortDirection, int count, int totalCount, int systemVIN)
        {
            System.Data.DataSet dsSearchResult = null;
            try
            {
                // totalCount is passed by ref, so any value the DAO writes replaces the one the
                // caller sent in.
                dsSearchResult = _fleetVehicleDao.commonSearchVehicleforPermit(accountNo, usdotNbr, fleetNo, fleetExpMonth, fleetExpYear, vinId, plateNbr, titleNbr, unitNo, vehStatus, currentindex, sortExpression, SortDirection, count, ref totalCount, systemVIN);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in SearchVehForPermit.commonSearchVehicleforPermit():" + e.Message, e);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            // Item2 carries the possibly updated totalCount. For example, a caller who sends 0
            // gets back whatever count the DAO set.
            return new System.Tuple<System.Data.DataSet, int>(dsSearchResult, totalCount);
        }



        #endregion

        #region AccountDao 

        /// <summary>
        /// To Fetch Account details.
        /// </summary>
        [HttpGet]
        [Route("fetchAccount")]
        public AccountDto fetchAccount(int accountNbr)
        {
            AccountDto accountDto = null;

            try
            {
                // Returns whatever the DAO returns for the account number, null included.
                accountDto = _accountDao.fetchAccount(accountNbr);

            }
            catch (Exception e)
            {
                throw new Exception("Exception in SearchVehForPermit.fetchAccount():" + e.Message, e);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }

            return accountDto;
        }

        #endregion

        #region FleetVehicleDao Method

        /// <summary>
        /// Retrive VehicleInfo by using AccountNo,Vehicel Id and ExpoerYear
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="vehId"></param>
        /// <param name="fltExpYear"></param> 
        /// <returns>VehicleInfo</returns>
        [HttpGet]
        [Route("vehicleRegisteredInIrp")]
        public VehicleInfo vehicleRegisteredInIrp(int accountNo, int vehId, int fltExpYear)
        {
            // Created up front so each lookup below can fill one of its properties in turn.
            VehicleInfo vehicleInfo = new VehicleInfo();
            WeightDto weight = new WeightDto();
            try
            {
                // Every later lookup reads keys from this result. If it is null, the next line
                // throws a NullReferenceException, which is wrapped like any other failure.
                vehicleInfo.FleetVehicleDto = _fleetVehicleDao.vehicleRegisteredInIrp(accountNo, vehId, fltExpYear);
                // The registrant is found by the RegId stored on the fleet vehicle, not by the
                // incoming accountNo.
                vehicleInfo.RegistrantDto = _registrantDao.fetchRegistrantDetails(vehicleInfo.FleetVehicleDto.RegId);
                // The key mixes sources: account, fleet number and expiry year come from the fleet
                // vehicle, while expiry month and supplement number come from the registrant.
                vehicleInfo.VehicleDto = _vehicleDao.fetchVehicleDetails(vehicleInfo.FleetVehicleDto.AccountNo, vehicleInfo.FleetVehicleDto.FltNbr, vehicleInfo.FleetVehicleDto.FltExpCcYy, vehicleInfo.RegistrantDto.FltExpMm, vehicleInfo.RegistrantDto.SupNo, vehId);
                vehicleInfo.MileageDtos = _mileageDao.getMileageDtoFor(vehicleInfo.FleetVehicleDto.AccountNo,
                                                                         vehicleInfo.FleetVehicleDto.FltNbr,
                                                                         vehicleInfo.FleetVehicleDto.FltExpCcYy,
                                                                         vehicleInfo.RegistrantDto.FltExpMm,
                                                                         vehicleInfo.RegistrantDto.SupNo);
                List<WeightDto> weightlist = new List<WeightDto>();
                // The null check is part of the loop condition, so a null mileage array just
                // yields an empty weight array.
                for (int i = 0; vehicleInfo.MileageDtos != null && i < vehicleInfo.MileageDtos.Length; i++)
                {
                    // One weight group lookup runs per mileage entry, keyed by that entry's
                    // jurisdiction and the registrant's weight group number.
                    weight = _weightGroupSelectionDao.fetchWeightGroupSelection(vehicleInfo.FleetVehicleDto.AccountNo,
                                                                                vehicleInfo.FleetVehicleDto.FltNbr,
                                                                                vehicleInfo.RegistrantDto.getWgtGrpNo(),
                                                                                vehicleInfo.MileageDtos[i].getJur(),
                                                                                vehicleInfo.FleetVehicleDto.FltExpCcYy,
                                                                                vehicleInfo.RegistrantDto.FltExpMm,
                                                                                vehicleInfo.RegistrantDto.SupNo);
                    // Null lookups are dropped. For example, three mileage entries where one
                    // jurisdiction has no selection give a two-element weight array.
                    if (weight != null)
                        weightlist.Add(weight);
                }
                // Always set on success, possibly as an empty array, never null.
                vehicleInfo.WeightDto = weightlist.ToArray();
            }
            catch (Exception e)
            {
                throw new Exception("Exception in SearchVehForPermit.vehicleRegisteredInIrp():" + e.Message, e);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }

            return vehicleInfo;
        }
        #endregion

        #region RegistrantDao Region Method


        /// <summary>
        /// To Fetch Registrant.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="Searchparameters"></param>
        /// <param name="Searchflags"></param>
        /// <returns>RegistrantDto</returns>
        [HttpPost]
        [Route("fetchActiveRegDetails")]
        public RegistrantDto fetchActiveRegDetails(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, [FromBody]List<string> Searchparameters, string Searchflags, bool forAxvOnly = false)
        {
            // The instance built here is replaced by the DAO's result, so the action returns
            // exactly what the DAO gives back.
            RegistrantDto registrantDto = new RegistrantDto();
            try
            {
                // The search parameter list is bound from the request body; the flags string, and
                // forAxvOnly when supplied, come from the query string.
                registrantDto = _registrantDao.getActiveRegDetails(accountNo, fleetNo, fleetExpYear, fleetExpMm, Searchparameters,Searchflags, forAxvOnly);
            }
            catch (Exception e)
            {
                throw new Exception("Exception at VehicleServiceImpl.fetchActiveRegDetails() while fetching Registrant : " + e.Message, e);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return registrantDto;
        }

        /// <summary>
        /// To Fetch Registrant.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="paramValue"></param>
        /// <param name="searchType"></param>
        /// <returns>RegistrantDto</returns>
        [HttpGet]
        [Route("searchOnlyOnRegistration")]
        public RegistrantDto searchOnlyOnRegistration(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, string paramValue, string searchType)
        {
            RegistrantDto registrantDto = new RegistrantDto();
            try
            {
                // paramValue and searchType go unchanged to the DAO, which decides how they are
                // matched.
                registrantDto = _registrantDao.searchOnlyOnRegistration(accountNbr, fltNbr, fltExpCcYy, fltExpMm, paramValue, searchType);
            }
            catch (Exception e)
            {
                throw new Exception("Exception at VehicleServiceImpl.searchOnlyOnRegistration() while fetching Registrant : " + e.Message, e);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return registrantDto;
        }

        #endregion

        #region VehicleDao Region Method

        /// <summary>
        /// To Fetch Vehicles by VIN, plate or unit number.
        /// </summary>
        [HttpGet]
        [Route("getVehicleDtoByVinOrPlateNo")]
        public List<VehicleDto> getVehicleDtoByVinOrPlateNo(string vin, string plateNo, string unitNo)
        {
            List<VehicleDto> vehicleDto = null;
            try
            {
                // This action only wraps exceptions; it has no finally block, so the session
                // service is not called here.
                vehicleDto = _vehicleDao.getVehicleDtoByVinOrPlateNo(vin, plateNo, unitNo);
            }
            catch (Exception e)
            {
                throw new Exception("Exception at VehicleServiceImpl.getVehicleDtoByVinOrPlateNo() while fetching VehicleSupplement : " + e.Message, e);
            }
            return vehicleDto;
        }

        #endregion

    }
}
