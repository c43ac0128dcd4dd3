///===========================================================================
///THIS CLASS IS STRICTLY RESERVED FOR IMPLEMENTING QUERIES AGAINST THE ENTERPRISE BACK END(SP'S, PRIMARY QUERY SOURCES) OTHER THAN THE ORMs SINCE THEY DO NOT EXPOSE SCALAR FUNCTIONS.
///ENSURE THIS CLASS DOES NOT CONTAIN OR EVEN INVOKE ANY QUERY RELATED TO ENTERPRISE TABLES INSIDE THIS APPLICATION
///IF SO, PERFORM THE NECESSARY REFACTORING BEFORE COMMITTING THIS
///USE ONLY FOR RELATIVELY COMPLEX QUERIES SUPPORTING REPORTS, VIEWS
///===========================================================================
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// Query contract for vehicle permit credits, keyed by the supplement key plus a vehicle id.
    /// The single-record lookup also needs a permit number, while the list lookup omits it and
    /// returns all of that vehicle's credits.
    /// </summary>
    public interface IVehiclePermitCreditQueryService
    {
        /// <summary>
        /// GetVehiclePermitCreditDetails
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="vehicleId"></param>
        /// <param name="permitNo"></param>
        /// <returns></returns>
        VehiclePermitCreditDto getVehiclePermitCreditDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, string permitNo);

        /// <summary>
        /// To fetch vehicle permit credit dto list 
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="vehicleId"></param>
        /// <returns></returns>
        List<VehiclePermitCreditDto> fetchVehiclePermitCreditDtoList(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId);
    }
}
