using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices
{
    /// <summary>
    /// One outside system behind the UIC connector: the input names the operation and carries its
    /// request, the output carries the response, status and errors.
    /// </summary>
    public interface ExternalServiceInterface
    {
        UICOutput realExecute(UICInput input, SessionContext sentContext);
    }
}
