/*
 * Implements IRenewalNoticeBatchQueryService with only an empty parameterless constructor; it
 * declares no fields or other methods, so building it needs no dependencies.
 */
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class RenewalNoticeBatchQueryService : IRenewalNoticeBatchQueryService
    {
        #region Constructor'

        public RenewalNoticeBatchQueryService()
        {
        }
        #endregion

    }
}
