using System;
using System.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Utility.Standard.Interface;

namespace Utility.Core.Util
{
    public class HttpTraceIdentifier : IHttpTraceIdentifier
    {
        #region private variables
        private IHttpContextAccessor _IHttpContextAccessor;
        #endregion

        public HttpTraceIdentifier(IHttpContextAccessor httpContextAccessor)
        {
            _IHttpContextAccessor = httpContextAccessor;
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
        /// request activity (System.Diagnostics) supplies a lowercase hex id.
        /// </summary>
        public string TraceId
        {
            get
            {
                string traceId = Convert.ToString(_IHttpContextAccessor?.HttpContext?.Request.Headers["X-B3-TraceId"]);

                // With no header, this needs a current activity, because Activity.Current is used
                // without a null check.
                return string.IsNullOrWhiteSpace(traceId) ? Activity.Current.TraceId.ToHexString() : traceId;
            }
        }

        public string SpanId
        {
            get
            {
                string spanId = Convert.ToString(_IHttpContextAccessor?.HttpContext?.Request.Headers["X-B3-SpanId"]);

                return string.IsNullOrWhiteSpace(spanId) ? Activity.Current.SpanId.ToHexString() : spanId;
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
