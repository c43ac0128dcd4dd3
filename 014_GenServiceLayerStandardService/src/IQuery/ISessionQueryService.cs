
/*
 * Declares one parameterless void operation, sessionAbandon, as its whole contract.
 */
namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ISessionQueryService
    {
        void sessionAbandon();
    }
}
