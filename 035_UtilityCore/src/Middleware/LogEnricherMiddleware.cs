/*
 * Attaches TrackingId and SessionId properties, read from the session, to Serilog events written
 * through LogContext while the rest of the pipeline runs for a request.
 */
namespace Utility.Core.Middleware
{
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Serilog.Context;
    using System.Threading.Tasks;

    /// <summary>
    /// LogEnricherMiddleware For Setting Context Correlations for SerilogEventEnricher
    /// </summary>
    public class LogEnricherMiddleware
    {
        private readonly IHttpContextAccessor _IHttpContextAccessor;
        private readonly RequestDelegate _next;

        /// <summary>
        /// LogEnricherMiddleware
        /// </summary>
        /// <param name="next"></param>
        /// <param name="httpContextAccessor"></param>
        public LogEnricherMiddleware(RequestDelegate next, IHttpContextAccessor httpContextAccessor)
        {
            _IHttpContextAccessor = httpContextAccessor;
            _next = next;
        }

        /// <summary>
        /// Invoke
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task Invoke(HttpContext context)
        {
            var sessionFeture = context.Features.Get<ISessionFeature>();
            // Without a session feature, both properties are empty strings, and a missing
            // DL:TrackingId key gives null. The pushed properties are disposed after next
            // completes, which removes them so they do not carry over to later logging.
            using (LogContext.PushProperty("TrackingId", sessionFeture != null ? context.Session.GetString("DL:TrackingId") : string.Empty))
            using (LogContext.PushProperty("SessionId", sessionFeture != null ? context.Session.Id : string.Empty))
            {
                await _next(context);
            }
        }
    }
}
