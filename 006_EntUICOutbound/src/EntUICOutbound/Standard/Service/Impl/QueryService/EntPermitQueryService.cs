using EntUICOutbound.Standard.Service.ICommand;
using EntUICOutbound.Standard.Service.IQuery;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Has no members beyond its logger, so resolving it gives an object that adds nothing to the
    /// interface contract.
    /// </summary>
    public class EntPermitQueryService : IEntPermitQueryService
    {
        private AppLogger logger = new AppLogger(typeof(EntPermitQueryService));
    }
}
