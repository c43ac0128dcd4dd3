/*
 * Declares one read of MvUserSessionDto by user id.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMvUserSessionQueryService
    {
        MvUserSessionDto getMvUserSessionDto(string userId);
    }
}
