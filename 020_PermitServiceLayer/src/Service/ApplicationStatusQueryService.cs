/*
 * Declares a status query that returns a list of status items, and a credential check that returns
 * success plus an optional HTTP status code and message.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PermitServiceLayer.Service
{
    public interface ApplicationStatusQueryService
    {
        Task<IReadOnlyList<ApplicationStatusItem>> GetApplicationStatusesAsync(ApplicationStatusQueryCriteria criteria);
        (bool Success, int? HttpStatusCode, string Message) ValidateUserCredentials(string username, string password, string correlationId, string functionUrl);
    }
}
