/*
 * Command service for miscellaneous audit selection. Its body declares only a static logger tagged
 * with this class's type.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class AuditSelectionMiscellaneousCommandService : IAuditSelectionMiscellaneousCommandService
    {
        private static readonly AppLogger logger = new AppLogger(typeof(AuditSelectionMiscellaneousCommandService));
    }
}
