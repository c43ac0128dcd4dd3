using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

using EntUICOutbound.Standard.Service.IQuery;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// The sole purpose of this query is to post entry to submit title request.
    /// Will be called from QueryService.cs
    /// </summary>
    /// 
    class TitlePostPaymentQueryService : ITitlePostPaymentQueryService
    {
        AppLogger logger = new AppLogger(typeof(TitlePostPaymentQueryService));
    }
}
