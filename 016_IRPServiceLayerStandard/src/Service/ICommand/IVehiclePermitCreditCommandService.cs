/*
 * Declares insert, update and delete for vehicle permit credits: insert and update take a whole
 * VehiclePermitCreditDto, while delete takes the account, fleet, expiry, supplement and vehicle
 * numbers plus a permit number string.
 */
using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IVehiclePermitCreditCommandService
    {
        void insertVehiclePermitCredit(VehiclePermitCreditDto VehiclePermitCreditDto);
        void updateVehiclePermitCredit(VehiclePermitCreditDto VehiclePermitCreditDto);
        void deleteVehiclePermitCredit(Int32 accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, Int32 vehicleId, string permitNo);
    }
}
