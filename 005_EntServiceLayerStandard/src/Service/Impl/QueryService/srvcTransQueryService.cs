/*
 * Implements IsrvcTransQueryService with only a per-instance logger and an empty constructor; no
 * other members are declared.
 */
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public  class srvcTransQueryService : IsrvcTransQueryService
    {
        private AppLogger logger = new AppLogger(typeof(srvcTransQueryService));

        public srvcTransQueryService()
        {
        }
    }
}
