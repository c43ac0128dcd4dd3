/*
 * Declares reads of common pay records keyed by can and invoice number, returned as one DTO or a
 * list.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsCommonPayQueryService
    {
        /// <summary>
        /// includeAllStatus defaults to false and sessionRefNbr is also optional.
        /// </summary>
        McsCommonPayDto getMcsCommonPayDto(int can, int invoiceNbr, bool includeAllStatus = false, string sessionRefNbr = "");

        List<McsCommonPayDto> getMcsCommonPayDtos(int can, int invoiceNbr);
    }
}
