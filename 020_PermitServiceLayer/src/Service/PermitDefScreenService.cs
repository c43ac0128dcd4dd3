/*
 * Declares a single operation that inserts a permit definition screen record.
 */
using System.Web;

namespace PermitServiceLayer.Service
{
    public interface PermitDefScreenService
    {
        /// <summary>
        /// Inserts PermitDefScreenDto
        /// </summary>
        void insertPermitDefScreen(PermitDefScreenDto permitDefScreenDto);

    }
}
