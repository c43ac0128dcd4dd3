/*
 * Declares one lookup returning the service fee type record for its fee type code.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.License;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICdSrvcFeeTypeQueryService
    {
        CdSrvcFeeTypeDto getCdSrvcFeeTypeDto(string srvcFeeType);
    }
}
