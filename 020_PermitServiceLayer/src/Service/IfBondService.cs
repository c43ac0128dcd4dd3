/*
 * Declares the contract for bond records keyed by can and flNbr. It covers read, insert and update
 * of the bond, insert of a history row, an int sequence call, and a history read built from a bond
 * DTO.
 */
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
   public interface IfBondService
    {
        IfBondDto getBondDetails(int can, int flNbr);

        bool insertBondDetails(IfBondDto ifBondDto);

        bool updateBondDetails(IfBondDto ifBondDto);
        bool insertBondHistoryDetails(IfBondHistoryDto ifBondHistoryDto);
        /// <summary>
        /// Takes no arguments and returns an int.
        /// </summary>
        int ExecuteBondHistorySEQ();
        IfBondHistoryDto getBondHistoryDto(IfBondDto ifBondDto);
    }
}
