/*
 * Declares insert, single fetch, list fetch, update and delete of vehicle permit credit records.
 * The single fetch and the delete take permitNo on top of the vehicle key, while the list fetch
 * stops at vehicleId.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Transactions;


using Utility.Standard.Dto.IRP;



namespace IRPDataLayer.Standard.Dao
{
    public interface VehiclePermitCreditDao
    {
        void insertVehiclePermitCredit(VehiclePermitCreditDto VehiclePermitCreditDto);

        VehiclePermitCreditDto getVehiclePermitCreditDetails(Int32 accountNbr, Int16 fleetNo, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo, Int32 vehicleId, string permitNo);




        List<VehiclePermitCreditDto> fetchVehiclePermitCreditDtoList(Int32 accountNbr, Int16 fleetNo, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo, Int32 vehicleId);

        /// <summary>
        /// Takes only the DTO, so the row to update is identified by its fields.
        /// </summary>
        void updateVehiclePermitCredit(VehiclePermitCreditDto VehiclePermitCreditDto);

        void deleteVehiclePermitCredit(Int32 accountNbr, Int16 fleetNo, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo, Int32 vehicleId, string permitNo);
    }
}
