/*
 * Implements IReprintCommandService with no members beyond a static logger shared by all
 * instances.
 */
using EntDataLayer.Standard.Dao;

using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class ReprintCommandService : IReprintCommandService
    {
        private static AppLogger logger = new AppLogger(typeof(ReprintCommandService));
    }
}
