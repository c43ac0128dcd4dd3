/*
 * Implements IsrvcTransCommandService with only a per-instance logger and no other members.
 */
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class srvcTransCommandService : IsrvcTransCommandService
    {
        private AppLogger logger = new AppLogger(typeof(srvcTransCommandService));
    }
}
