/*
 * Implements IMcsMiscellaneousCommandService with no operations of its own, holding only a
 * parameterless constructor and a class-scoped static logger.
 */
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsMiscellaneousCommandService : IMcsMiscellaneousCommandService
    {
        public McsMiscellaneousCommandService()
        {
        }
        private static AppLogger logger = new AppLogger(typeof(McsMiscellaneousCommandService));
    }
}
