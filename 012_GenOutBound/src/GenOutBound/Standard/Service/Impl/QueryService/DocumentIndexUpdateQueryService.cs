/*
 * Empty implementation of IDocumentIndexUpdateQueryService, holding only a parameterless
 * constructor.
 */
using GenOutbound.Standard.Service.IQuery;

namespace GenOutbound.Standard.Service.Impl.QueryService
{
    public class DocumentIndexUpdateQueryService : IDocumentIndexUpdateQueryService
    {
        public DocumentIndexUpdateQueryService() 
        {
        }
    }
}
