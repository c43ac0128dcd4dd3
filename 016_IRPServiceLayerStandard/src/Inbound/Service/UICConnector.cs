/*
 * Declares one operation that takes a UICInput and returns a UICOutput.
 */
using Utility.Standard.Dto.UIC;
namespace IRPServiceLayer.Standard.Inbound.Service
{
    public interface UICConnector
    {
        UICOutput ExecuteMobileRequest(UICInput uicInput);
    }
}
