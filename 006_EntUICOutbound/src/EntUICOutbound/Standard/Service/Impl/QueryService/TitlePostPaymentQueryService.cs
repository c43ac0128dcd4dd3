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

using EntUICOutbound.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.Query;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// The sole purpose of this query is to post entry to submit title request.
    /// Will be called from QueryService.cs
    /// </summary>
    /// 
    class TitlePostPaymentQueryService : ITitlePostPaymentQueryService
    {
        /// <summary>
        /// With only a logger here, ITitlePostPaymentQueryService can declare no member that this
        /// class has to implement.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(TitlePostPaymentQueryService));
    }
}
