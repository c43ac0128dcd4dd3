/*
 * Declares insert, update and delete for close-account queue records.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsCloseAccountQueueCommandService
    {
        void insertMcsCloseAccountQueueDto(McsCloseAccountQueueDto mcsCloseAccountQueueDto);

        void updateMcsCloseAccountQueueDto(McsCloseAccountQueueDto mcsCloseAccountQueueDto);
        /// <summary>
        /// Takes the full key as separate values: account, amendment, fleet number, fuel type,
        /// return quarter and year, and application type indicator.
        /// </summary>
        void deleteMcsCloseAccountQueueDto(int accountNbr, int amendmentNbr, short flNbr, string fuelType, short returnQtr, short returnYear , string appTypeInd);
    }
}
