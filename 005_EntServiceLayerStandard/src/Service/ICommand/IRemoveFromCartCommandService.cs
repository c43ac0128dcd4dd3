/*
 * Declares one removal call keyed by session id and application type, returning AppErrors.
 */
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IRemoveFromCartCommandService
    {
        AppErrors removeFromOtherApplication(int sessionId, string appType);
    }
}
