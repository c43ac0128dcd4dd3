/*
 * Declares a command service with no DAO and no members beyond a static logger and an empty
 * parameterless constructor.
 */
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsDenialFeeDetailCommandService : IMcsDenialFeeDetailCommandService
    {
        private static AppLogger Applogger = new AppLogger(typeof(McsDenialFeeDetailCommandService));

        public McsDenialFeeDetailCommandService()
        {
        }
    }
}
