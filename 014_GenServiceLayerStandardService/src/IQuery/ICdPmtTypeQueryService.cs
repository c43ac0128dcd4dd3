/*
 * Declares one lookup returning the permit type record for a permit type code.
 */
using Utility.Standard.Dto.OO;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICdPmtTypeQueryService
    {
        CdPmtTypeDto getCdPmtTypeDto(string permitType);
    }
}
