/*
 * Declares one void insert that takes an McsSalesBatchTrailerDefDto.
 */
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IMcsSalesBatchTrailerDefCommandService
    {
        void insertSalesBatchTrailerDto(McsSalesBatchTrailerDefDto trailerDto);
    }
}
