/*
 * Data-access contract for supplement fee rows. The get and delete members locate a row by
 * account, fee type, fleet expiry year, fleet number and supplement number, while insert and
 * update take a whole DTO.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface McsPmtSupFeeDao
    {
        void insertMcsPmtSupFeeDto(McsPmtSupFeeDto mcsPmtSupFeeDto);
        McsPmtSupFeeDto getMcsPmtSupFeeDto(int accountNbr, string admFeeType, short flExpCcyy, short flNbr, short supNbr);
        /// <summary>
        /// Keeps the same key but accepts a list of fee types, so one call can return several
        /// matching rows.
        /// </summary>
        List<McsPmtSupFeeDto> getMcsPmtSupFeeDtos(int accountNbr, List<string> admFeeType, short flExpCcyy, short flNbr, short supNbr);
        McsPmtSupFeeDto getMcsPmtSupFeeDtoForLedger(int can, short fleetExpCcyy, short fleetNbr, short suppNbr);
        void updateMcsPmtSupFeeDto(McsPmtSupFeeDto mcsPmtSupFeeDto);
        void deleteMcsPmtSupFeeDto(int accountNbr, string admFeeType, short flExpCcyy, short flNbr, short supNbr);
    }
}
