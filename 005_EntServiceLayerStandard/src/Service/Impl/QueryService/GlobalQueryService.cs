/*
 * Holds only a logger and a parameterless constructor. No queries are implemented, so the class
 * has no behaviour beyond its construction.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenCommand = GenServiceLayer.Standard.Service.ICommand;
using GenQueryService = GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Constants = Utility.Standard.Util.Constants;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class GlobalQueryService : IGlobalQueryService
    {
        private AppLogger logger = new AppLogger(typeof(GlobalQueryService));

        public GlobalQueryService() { }
    }
}
