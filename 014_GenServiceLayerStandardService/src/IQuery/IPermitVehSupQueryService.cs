/*
 * Declares lookups of McsPmtVehSupDto records under can, fleet year, fleet number and supp number,
 * narrowed further by VIN or by vehicle id.
 */
using Utility.Standard.Dto.Enterprise;
using System.Collections.Generic;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IPermitVehSupQueryService
    {
        McsPmtVehSupDto getPermitVehSupDto(int can, short fleetExpCcyy, short fleetNbr, short suppNbr);
        List<McsPmtVehSupDto> getMcsPmtVehSupDtos(int can, short fleetExpCcyy, short fleetNbr, short suppNbr);

        McsPmtVehSupDto getMcsPmtVehSupDtoByVin(int can, short fleetExpCcyy, short fleetNbr, short suppNbr, string vinId);
        /// <summary>
        /// This overload of getPermitVehSupDto adds an int vehId to the four shared keys.
        /// </summary>
        McsPmtVehSupDto getPermitVehSupDto(int can, short fleetExpCcyy, short fleetNbr, short suppNbr, int vehId);
        /// <summary>
        /// Shares its parameters with getMcsPmtVehSupDtoByVin but returns a List instead of one
        /// DTO.
        /// </summary>
        List<McsPmtVehSupDto> getMcsPmtVehSupDtoListByVin(int accountNbr, short flExpCcyy, short flNbr, short supNbr, string vinId);
    }
}
