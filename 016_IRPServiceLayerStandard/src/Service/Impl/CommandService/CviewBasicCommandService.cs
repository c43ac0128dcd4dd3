using IRPDataLayer.Standard.DAO;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.DAO;
using Utility.Standard.Interface;
using Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Implements ICviewBasicCommandService with no members of its own.
    /// </summary>
    public class CviewBasicCommandService : ICviewBasicCommandService
    {
    }
}
