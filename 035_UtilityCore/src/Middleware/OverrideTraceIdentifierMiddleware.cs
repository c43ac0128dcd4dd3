namespace Utility.Core.Middleware
{
    using Microsoft.AspNetCore.Http;
    using System;
    using System.Threading.Tasks;

    /// <summary>
    ///  OverrideTraceIdentifierMiddleware
    /// Need to remove in long run. Since we want to display trackingId
    /// </summary>
    public class OverrideTraceIdentifierMiddleware
    {
        IHttpContextAccessor _IHttpContextAccessor;
        private readonly RequestDelegate _next;

        /// <summary>
        /// Initializes a new instance of the <see cref="OverrideTraceIdentifierMiddleware"/> class.
        /// </summary>
        /// <param name="next"></param>
        /// <param name="httpContextAccessor"></param>
        public OverrideTraceIdentifierMiddleware(RequestDelegate next, IHttpContextAccessor httpContextAccessor)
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
            // A missing header yields an empty string rather than null, so the check below passes
            // and TraceIdentifier becomes empty.
            string requestIDHeader = Convert.ToString((string)context.Request.Headers["X-Request-ID"]);
            if (requestIDHeader != null)
            {
                // Replaces the framework-generated id so logs and error pages show the caller's
                // request id.
                context.Request.HttpContext.TraceIdentifier = requestIDHeader;
            }
            await _next(context);
        }
    }
}
