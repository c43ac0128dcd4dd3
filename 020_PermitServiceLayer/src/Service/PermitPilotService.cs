/*
 * Declares storage of pilot or driver records keyed by account and driver id, with an insert,
 * lookups, a delete that returns an int, and a maximum-id query.
 */
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface PermitPilotService
    {
        void insertPermitPilotDto(PermitPilotDto permitPilotDto);
        PermitPilotDto getPermitPilotDto(int accountNbr, int driverId);

        /// <summary>
        /// Overloaded by the version below that also takes driverId. Calls are resolved by argument
        /// count.
        /// </summary>
        List<PermitPilotDto> getDriversByAccount(int accountNbr);

        List<PermitPilotDto> getDriversByAccount(int accountNbr, int driverId);

        int delete(int driverId, int accountNbr);

        int getMaxDriverId();
    }
}
