/*
 * Provides a command service whose only method returns a newly created AppErrors and does not read
 * its session id or application type arguments.
 */
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class RemoveFromCartCommandService : IRemoveFromCartCommandService
    {
        private static AppLogger logger = new AppLogger(typeof(RemoveFromCartCommandService));

        /// <summary>
        /// Callers receive a new AppErrors instance on every call.
        /// </summary>
        public AppErrors removeFromOtherApplication(int sessionId, string appType)
        {
            AppErrors sessionErrors = new AppErrors();
            return sessionErrors;
        }
    }
}
