/*
 * Implements ICdAppCommandService with no methods of its own, only a class logger and an empty
 * constructor.
 */
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class CdAppCommandService : ICdAppCommandService
    {
        private static readonly AppLogger Applogger = new AppLogger(typeof(CdAppCommandService));

        public CdAppCommandService()
        {
        }

    }
}
