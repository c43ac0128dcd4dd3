/*
 * Declares an empty interface; implementing it requires no members at all.
 */
namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IRenewalNoticeBatchQueryService
    {

    }
}
