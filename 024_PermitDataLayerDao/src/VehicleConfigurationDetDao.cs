/*
 * Declares vehicle configuration detail operations using the same five key arguments as the
 * vehicle configuration contract; single fetch and delete add an axle sequence number, while the
 * list query omits it and returns the details for the whole key.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface VehicleConfigurationDetDao
    {
        void insertIntoPermitVehConfigurationDet(VehicleConfigurationDetDto vehicleConfigDetailsDto);

        VehicleConfigurationDetDto getVehicleConfigurationDetDto(int accountNbr, string permitCD, short permitYear, int seqNbr, short suppNbr, int axleSeqNbr);

        void deleteVehicleConfigurationDetDto(int accountNbr, string permitCD, short permitYear, int seqNbr, short suppNbr, int axleSeqNbr);

        void updateVehicleConfigurationDetDto(VehicleConfigurationDetDto vehicleConfigDetDto);

        List<VehicleConfigurationDetDto> getVehicleConfigurationDetDtoList(int accountNbr, string permitCD, short permitYear, int seqNbr, short suppNbr);

    }
}
