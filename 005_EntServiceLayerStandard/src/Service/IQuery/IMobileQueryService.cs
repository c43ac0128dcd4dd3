/*
 * Declares one mobile call that turns a find-location request DTO into a response DTO.
 */
using Utility.Standard.Dto.Mobile;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMobileQueryService
    {

        MFindLocationRespDto GetWeightLocation(MFindLocationReqDto mFindLocationReqDto);
    }
}
