/*
 * A command service implementing IWIPPermitCommandService, with only a logger and a parameterless
 * constructor of its own.
 */
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class WIPPermitCommandService : IWIPPermitCommandService
    {
        /// <summary>
        /// Static, so every instance shares one logger.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(WIPPermitCommandService));

        public WIPPermitCommandService()
        {

        }

    }

}
