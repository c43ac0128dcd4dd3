/*
 * Empty class that implements ICviewBasicQueryService, declaring no members itself.
 */
using Unity;
using IRPServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class CviewBasicQueryService : ICviewBasicQueryService
    {
       
    }
}
