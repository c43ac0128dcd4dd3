/*
 * Declares two overloads that read lists of denial fee details for an account, flExpCcyy and
 * flNbr. The five-argument form also narrows by admFeeType and supNbr.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsDenialFeeDetailQueryService
    {
        List<McsDenialFeeDetailDto> getMcsDenialFeeDetailDto(int accountNbr, string admFeeType, short flExpCcyy, short flNbr, short supNbr);
        List<McsDenialFeeDetailDto> getMcsDenialFeeDetailDto(int accountNbr, short flExpCcyy, short flNbr);
    }
}
