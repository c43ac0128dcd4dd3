/*
 * Declares the command service for IMcsTodaysThoughtsCommandService, whose only member is a
 * per-instance logger; it defines no operations.
 */
using GenDataLayer.Standard.Dao;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Util;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Mobile;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsTodaysThoughtsCommandService: IMcsTodaysThoughtsCommandService
    {
        private AppLogger logger = new AppLogger(typeof(McsTodaysThoughtsCommandService));
    }
}
