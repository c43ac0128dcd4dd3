/*
 * Implements IAuditQueryService with no members beyond a static logger tagged with this type.
 */
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class AuditQueryService: IAuditQueryService
    {
        static AppLogger Applogger = new AppLogger(typeof(AuditQueryService));

    }
   
}
