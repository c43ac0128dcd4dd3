/*
 * Data-access contract for vehicle-supplement rows. Members locate rows by account, fleet expiry
 * year, fleet number and supplement number, and some narrow the search by vehicle id or VIN.
 * Insert and update take a whole DTO.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface McsPmtVehSupDao
    {
        void insertMcsPmtVehSupDto(McsPmtVehSupDto mcsPmtVehSupDto);
        /// <summary>
        /// There are two getMcsPmtVehSupDto overloads, and the compiler picks one by argument
        /// count. Dropping the vehId argument therefore quietly switches a call to this four-key
        /// form.
        /// </summary>
        McsPmtVehSupDto getMcsPmtVehSupDto(int accountNbr, short flExpCcyy, short flNbr, short supNbr);
        List<McsPmtVehSupDto> getMcsPmtVehSupDtos(int accountNbr, short flExpCcyy, short flNbr, short supNbr);
        McsPmtVehSupDto getMcsPmtVehSupDto(int accountNbr, short flExpCcyy, short flNbr, short supNbr, int vehId);
        /// <summary>
        /// Takes the same VIN arguments as getMcsPmtVehSupDtoListByVin, but returns a single DTO
        /// instead of a list.
        /// </summary>
        McsPmtVehSupDto getMcsPmtVehSupDtoByVin(int accountNbr, short flExpCcyy, short flNbr, short supNbr, string vinId);
        void updateMcsPmtVehSupDto(McsPmtVehSupDto mcsPmtVehSupDto);
        void deleteMcsPmtVehSupDto(int accountNbr, short flExpCcyy, short flNbr, short supNbr, int vehId);
        List<McsPmtVehSupDto> getMcsPmtVehSupDtoListByVin(int accountNbr, short flExpCcyy, short flNbr, short supNbr, string vinId);
    }
}
