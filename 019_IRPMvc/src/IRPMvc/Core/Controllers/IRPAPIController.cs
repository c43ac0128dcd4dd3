/*
 * Exposes fleet, vehicle and mileage queries as HTTP GET endpoints under API/IRP, binding request
 * parameters to arguments for injected query services and returning their results. Most actions
 * forward their arguments and return the service result as is. fetchActiveVehicle does the most
 * work: for each active fleet vehicle it chains a registrant lookup, a vehicle lookup and a GVW
 * lookup, then flattens the results into one DataTable row. The controller shares no state between
 * requests apart from the three services set in the constructor.
 */
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace IRPMvc.Core.Controllers
{
    [Route("API/IRP")]
    public class IRPAPIController : Controller
    {
        private readonly IVehicleQueryService _IVehicleQueryService;
        private readonly IFleetQueryService _FleetQueryService;
        private readonly IMileageQueryService _MileageQueryService;

        public IRPAPIController(IVehicleQueryService iVehicleQueryService, IFleetQueryService fleetQueryService, IMileageQueryService mileageQueryService)
        {
            _IVehicleQueryService = iVehicleQueryService;
            _FleetQueryService = fleetQueryService;
            _MileageQueryService = mileageQueryService;
        }

        [HttpGet]
        [Route("getNoOfActiveVehicles")]
        public short getNoOfActiveVehicles(int accountNbr, short fltNbr, short fltExpYear, string[] bodyStyle)
        {
            short countOfActiveVehicles = 0;

            try
            {
                // Any failure is rethrown with a prefixed message; the original exception is kept
                // as the inner exception so its stack trace survives.
                countOfActiveVehicles = _IVehicleQueryService.getNoOfActiveVehicles(accountNbr, fltNbr, fltExpYear, bodyStyle);

            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getNoOfActiveVehicles():" + ex.Message, ex);
            }
            return countOfActiveVehicles;
        }

        [HttpGet]
        [Route("getFleetDto")]
        public FleetDto getFleetDto(int accountNbr, short fltNbr, short fltExpYear, short fltExpMm)
        {
            FleetDto fleetDto = _FleetQueryService.fetchFleetDto(accountNbr, fltNbr, fltExpYear, fltExpMm);
            return fleetDto;
        }


        [HttpGet]
        [Route("getMileageDtosForFleet")]
        public MileageDto[] getMileageDtosForFleet(int accountNbr, short fltNbr, short fltExpYear, short fltExpMm)
        {
            var mileageDto = _MileageQueryService.getMileageDetails(accountNbr, fltNbr, fltExpYear);
            return mileageDto;
        }

        [HttpGet]
        [Route("getFleetDtoPreviousYear")]
        public FleetDto getFleetDtoPreviousYear(int accountNbr, short fltNbr, short fltExpYear, short fltExpMm)
        {
            FleetDto fleetDto = _FleetQueryService.fetchFleetDtoPreviousYear(accountNbr, fltNbr, fltExpYear, fltExpMm);
            return fleetDto;
        }

        [HttpGet]
        [Route("fetchActiveVehicle")]
        public DataTable fetchActiveVehicle(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth)
        {
            DataTable dtbResList = new DataTable();
            FleetVehicleDto[] fleetVehicleDtos = null;
            RegistrantDto registrantDto = null;
            VehicleDto vehicleDto = null;
            int gvw = 0;
            List<KeyValuePair<string, string>> keyValuePairs = new List<KeyValuePair<string, string>>();
            try
            {
                fleetVehicleDtos = _IVehicleQueryService.fetchActiveVehicle(accountNo, fleetNo, fleetExpYear, fleetExpMonth);
                // Column headers come from localized resources, and their order must match the
                // argument order of Rows.Add below. Every column is a string except GVW, which is
                // an int.
                dtbResList.Columns.Add(AppResources.lblDate, typeof(string));
                dtbResList.Columns.Add(AppResources.lblUnitNo, typeof(string));
                dtbResList.Columns.Add(AppResources.lblYear, typeof(string));
                dtbResList.Columns.Add(AppResources.lblMake, typeof(string));
                dtbResList.Columns.Add(AppResources.lblVin, typeof(string));
                dtbResList.Columns.Add(AppResources.lblGvw, typeof(int));
                // An empty vehicle array yields a table that has the columns but no rows. A null
                // array makes foreach throw, and that exception is wrapped by the catch below.
                foreach (FleetVehicleDto fleetVehicleDto in fleetVehicleDtos)
                {
                    // The registrant must be fetched first because its VehicleID, SupNo and
                    // WeightGroupNo feed the next two lookups. Each vehicle therefore costs three
                    // service calls.
                    registrantDto = _IVehicleQueryService.fetchRegistrantDetails(fleetVehicleDto.RegId);
                    vehicleDto = _IVehicleQueryService.fetchVehicleDetails(registrantDto.VehicleID);
                    // The GVW is looked up for the base jurisdiction configured in
                    // Constants.UtilSettings, not for the vehicle's own registrant.
                    gvw = _IVehicleQueryService.getGVW(accountNo, fleetNo, fleetExpYear, fleetExpMonth, registrantDto.SupNo, registrantDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);
                    dtbResList.Rows.Add(StringUtil.DateToString(vehicleDto.VehicleServiceTS), registrantDto.UnitNo, vehicleDto.ModelCCYY, vehicleDto.ModelMakeInd, vehicleDto.VIN, gvw);
                }
            }
            catch (Exception ex)
            {
                // A failure on any single vehicle discards the rows already built, so the caller
                // gets an exception rather than a partial table.
                throw new Exception("Exception in IRPServiceController.fetchActiveVehicle():" + ex.Message, ex);
            }
            return dtbResList;
        }
    }
}
