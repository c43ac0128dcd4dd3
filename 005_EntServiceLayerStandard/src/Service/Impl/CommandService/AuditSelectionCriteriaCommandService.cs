/*
 * Command service for audit selection criteria. Its body declares only a static logger tagged with
 * this class's type.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class AuditSelectionCriteriaCommandService : IAuditSelectionCriteriaCommandService
    {
        private static readonly AppLogger logger = new AppLogger(typeof(AuditSelectionCriteriaCommandService));
    }
}
