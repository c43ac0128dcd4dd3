/*
 * Declares reads of web processing documents keyed by can, fleet, return year and quarter,
 * amendment and fuel type, plus getMaxUid.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsIfWebProcessingDocQueryService
    {
        int getMaxUid();

        List<McsIfWebProcessDocDto> getMcsIfWebProcessDocDtos(int can, short flNbr, short returnYear, short returnQtr, short amendNbr, string docType, string fuelType, string appTypeInd);
        /// <summary>
        /// Unlike getMcsIfWebProcessDocDtos, it takes no docType or appTypeInd.
        /// </summary>
        List<McsIfWebProcessDocDto> getMcsIfWebProcessDocDtosForIfta(int can, short flNbr, short returnYear, short returnQtr, short amendNbr, string fuelType);
        /// <summary>
        /// Takes the same arguments as getMcsIfWebProcessDocDtos but returns an int instead of a
        /// list.
        /// </summary>
        int getMcsIfWebProcessDocDtosCount(int can, short flNbr, short returnYear, short returnQtr, short amendNbr, string docType, string fuelType, string appTypeInd);
    }
}
