/*
 * Declares writes for web process document records, including a list insert next to the single
 * insert.
 */
using Utility.Standard.Dto.IFTA;
using System.Collections.Generic;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsIfWebProcessingDocCommandService
    {
        void insertMcsIfWebProcessDocDto(McsIfWebProcessDocDto McsIfWebProcessDocDto);
        void insertMcsIfWebProcessDocDtos(List<McsIfWebProcessDocDto> McsIfWebProcessDocDtos);
        void updateMcsIfWebProcessDocDto(McsIfWebProcessDocDto McsIfWebProcessDocDto);
        /// <summary>
        /// Takes the key as separate values: can, fleet number, return year and quarter, amendment
        /// number, document type and fuel type.
        /// </summary>
        void deleteMcsIfWebProcessDocDto(int can, short flNbr, short returnYear, short returnQtr, short amendNbr, string docType, string fuelType);
    }
}
