using System;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Steeltoe.Management.Census.Trace;
using Utility.Standard.Interface;

namespace Utility.Core.Util
{
    public class HttpTraceIdentifier : IHttpTraceIdentifier
    {
        #region private variables
        private IHttpContextAccessor _IHttpContextAccessor;
        private ITracing _Tracing;
        #endregion

        public HttpTraceIdentifier(IHttpContextAccessor httpContextAccessor, ITracing Tracing)
        {
            _IHttpContextAccessor = httpContextAccessor;
            _Tracing = Tracing;
        }

        /// <summary>
        /// The ASP.NET Core request id; null when there is no current request.
        /// </summary>
        public string Id
        {
            get
            {
                return _IHttpContextAccessor?.HttpContext?.TraceIdentifier;
            }
        }

        /// <summary>
        /// An incoming B3 header wins so ids stay the same across services; otherwise the current
        /// Steeltoe span supplies a lowercase hex id.
        /// </summary>
        public string TraceId
        {
            get
            {
                string traceId = Convert.ToString(_IHttpContextAccessor?.HttpContext?.Request.Headers["X-B3-TraceId"]);

                // With no header, this needs a current span, because CurrentSpan is used without a
                // null check.
                return string.IsNullOrWhiteSpace(traceId) ? _Tracing.Tracer.CurrentSpan.Context.TraceId.ToLowerBase16() : traceId;
            }
        }

        public string SpanId
        {
            get
            {
                string spanId = Convert.ToString(_IHttpContextAccessor?.HttpContext?.Request.Headers["X-B3-SpanId"]);

                return string.IsNullOrWhiteSpace(spanId) ? _Tracing.Tracer.CurrentSpan.Context.SpanId.ToLowerBase16() : spanId;
            }
        }

        /// <summary>
        /// There is no span fallback here, so this is null or empty when the header is missing.
        /// </summary>
        public string ParentSpanId
        {
            get
            {
                StringValues? parentSpanId = _IHttpContextAccessor?.HttpContext?.Request.Headers["X-B3-ParentSpanId"];
                return Convert.ToString(parentSpanId.HasValue ? (string)parentSpanId.Value : null);
            }
        }

    }
}
