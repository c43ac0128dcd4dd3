using Gen.Dal.Transaction;
using Gen.Service.Transaction.Impl;
using Gen.Util.Constants;
using Utility.Standard.Pojo.IRP;
using Utility.Standard.Service.Dal;
using Utility.Standard.Service.Dal.Impl;
using Utility.Standard.Service.IQuery;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using EntUICOutbound.Standard.Service;
using EntUICOutbound.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.Query;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// The sole purpose of this query is to cancel the generation of title for the configurable time period.
    /// Will be called from QueryService.cs
    /// </summary>
    /// 
    class TitleCancelPaymentQueryService : ITitleCancelPaymentQueryService
    {
        /// <summary>
        /// The class holds only a logger, so it compiles only while ITitleCancelPaymentQueryService
        /// declares nothing this class must implement.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(TitleCancelPaymentQueryService));
    }
}
