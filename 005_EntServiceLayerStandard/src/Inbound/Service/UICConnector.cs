/*
 * Declares the single entry point that turns a UICInput into a UICOutput.
 */
using Utility.Standard.Dto.UIC;

namespace EntServiceLayer.Standard.Inbound.Service
{
    public interface UICConnector
    {
        UICOutput ExecuteMobileRequest(UICInput uicInput);
    }
}
