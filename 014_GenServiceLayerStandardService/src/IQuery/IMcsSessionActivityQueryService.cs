/*
 * Declares one read of McsSessionActivityDto by session number.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsSessionActivityQueryService
    {
        McsSessionActivityDto getMcsSessionActivityDto(int sessionNbr);
    }
}
