/*
 * Declares storage operations for pilot records keyed by account number and driver id, a list
 * query by account with an optional driver uid, and rsToDto, which turns a DbDataReader row into a
 * DTO.
 */
using System.Collections.Generic;
using System.Data.Common;

namespace PermitDataLayer.Dao
{
    public interface PermitPilotDao
    {
        void insertPermitPilotDto(PermitPilotDto PermitPilotDto);

        PermitPilotDto getPermitPilotDto(int accountNbr, int driverId);

        List<PermitPilotDto> getDriversByAccount(int accountNbr);

        List<PermitPilotDto> getDriversByAccount(int accountNbr, int driverUid);

        void updatePermitPilotDto(PermitPilotDto PermitPilotDto);

        PermitPilotDto rsToDto(DbDataReader dr);

        int delete(int driverId, int accountNbr);

        int getMaxDriverId();
    }
}
