/*
 * Declares a lookup of vehicle configuration detail rows for one permit, keyed by account, permit
 * code, year, sequence and supplement number.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitGenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace PermitServiceLayer.Service
{
    public interface VehicleConfigurationDetService
    {
        List<VehicleConfigurationDetDto> getVehicleConfigurationDetDtoList(int accountNbr, String permitCD, short permitYear, int seqNbr, short suppNbr);
    }

}
