/*
 * Declares insert and update for bond records, and an insert-only operation for bond history
 * records.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsBondCommandService
    {
        void insertMcsBondDto(McsBondDto mcsBondDto);
        void updateMcsBondDto(McsBondDto mcsBondDto);
        void insertMcsBondHistoryDto(McsBondHistoryDto mcsBondHistoryDto);
    }
}
