/*
 * Declares one call that maps a UICInput to a UICOutput for mobile requests.
 */
using Utility.Standard.Dto.UIC;


namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface UICConnector
    {
        UICOutput ExecuteMobileRequest(UICInput uicInput);
    }
}
