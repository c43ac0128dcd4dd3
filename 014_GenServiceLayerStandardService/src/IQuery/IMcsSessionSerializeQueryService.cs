/*
 * Declares one read of McsSessionSerializeDto by a UserToken string.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsSessionSerializeQueryService
    {
        McsSessionSerializeDto getMcsSessionSerializeDto(string UserToken);
    }
}
