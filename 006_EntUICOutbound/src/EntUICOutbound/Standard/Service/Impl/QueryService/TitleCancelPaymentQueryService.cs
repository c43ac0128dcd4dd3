using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using EntUICOutbound.Standard.Service;
using EntUICOutbound.Standard.Service.IQuery;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// The sole purpose of this query is to cancel the generation of title for the configurable time period.
    /// Will be called from QueryService.cs
    /// </summary>
    /// 
    class TitleCancelPaymentQueryService : ITitleCancelPaymentQueryService
    {
        AppLogger logger = new AppLogger(typeof(TitleCancelPaymentQueryService));
    }
}
