/*
 * Declares an empty command service class that implements ICviewBasicCommandService.
 */
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Interface;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class CviewBasicCommandService : ICviewBasicCommandService
    {
    }
}
