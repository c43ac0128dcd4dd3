/*
 * Catches any exception thrown further down the request pipeline, writes it to Serilog, then tries
 * to store a record of it through ExceptionLogsCommandService before rethrowing it. Invoke owns
 * the catch. logError flattens the exception chain, reads the user's session context when a
 * session exists, serializes both into the log detail and inserts the record. A failure inside
 * logError is logged and rethrown to Invoke, which swallows it so that the original exception
 * still propagates up the pipeline.
 */
namespace Utility.Core.Middleware
{
    using GenServiceLayer.Standard.Service.Impl.CommandService;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Serilog;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Utility.Core.Util;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Util;
    using Utility.Standard.Vo.Enterprise;

    /// <summary>
    /// ErrorLoggingMiddleware
    /// Error Logging to summary table to a database
    /// </summary>
    public class ErrorLoggingMiddleware
    {
        private readonly RequestDelegate _next;
        /// <summary>
        /// Command service that inserts the exception record. It comes in through the constructor
        /// and is shared by every request this instance handles.
        /// </summary>
        private readonly ExceptionLogsCommandService _ExceptionLogsCommandService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorLoggingMiddleware"/> class.
        /// </summary>
        /// <param name="next"></param>
        /// <param name="exceptionLogsCommandService"></param>
        public ErrorLoggingMiddleware(RequestDelegate next, ExceptionLogsCommandService exceptionLogsCommandService)
        {
            _next = next;
            _ExceptionLogsCommandService = exceptionLogsCommandService;
        }

        /// <summary>
        /// Invoke
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task Invoke(HttpContext context)
        {
            try
            {
                await _next(context);
            }
            catch (Exception ex)
            {
                // Builds a label such as 'GET /orders' for the Serilog message.
                string fullMethodName = $"'{context.Request?.Method} {context.Request.HttpContext.Request?.Path}'";

                Log.Error(ex, $"Captured by ErrorLoggingMiddleware in {fullMethodName}.");
                try
                {
                    logError(context, ex, context.Request.HttpContext.Request?.Path.ToString());
                }
                catch (Exception)
                {
                    // Failures while logging were already written to the Serilog log inside logError.
                }
                // A bare throw sends the original exception on up the pipeline with its stack
                // trace intact.
                throw;
            }
        }

        /// <summary>
        /// logError
        /// </summary>
        /// <param name="context"></param>
        /// <param name="exception"></param>
        /// <param name="lastPageUrl"></param>
        /// <returns></returns>
        private void logError(HttpContext context, Exception exception
            , string lastPageUrl)
        {
            // Null when the request has no session (reading context.Session without the session
            // feature throws); later steps allow for that.
            WebSessionContext webSessionContext = context.Features.Get<ISessionFeature>() != null ? context.Session.GetSessionContext() : null;
            ExceptionLogsDto exceptionLogsDto = new ExceptionLogsDto();
            try
            {
                List<ExceptionVo> exceptionVos = new List<ExceptionVo>();
                // Walks the chain from the outermost exception inward, so an exception wrapping
                // one inner exception gives two entries, outer first. TargetSite can be null, so
                // it is only copied when present.
                while (exception != null)
                {
                    ExceptionVo exceptionVo = new ExceptionVo();
                    exceptionVo.Message = exception.Message;
                    exceptionVo.StackTrace = exception.StackTrace;
                    exceptionVo.HelpLink = exception.HelpLink;
                    exceptionVo.Source = exception.Source;
                    if (exception.TargetSite != null)
                    {
                        exceptionVo.TargetSite = exception.TargetSite.ToString();
                    }
                    exceptionVos.Add(exceptionVo);
                    exception = exception.InnerException;
                }

                string applicationType = string.Empty;
                // Maps the session's short application code to an AppType value. A missing
                // session, or any other code, leaves AppType empty.
                switch (webSessionContext?.ApplicationType)
                {
                    case "ENT":
                        applicationType = AppType.ENTERPRISE;
                        break;
                    case "IRP":
                        applicationType = AppType.IRP;
                        break;
                    case "IFTA":
                        applicationType = AppType.IFTA;
                        break;
                    case "LIC":
                        applicationType = AppType.License;
                        break;
                    default:
                        applicationType = "";
                        break;
                }
                exceptionLogsDto.AppType = applicationType;

                exceptionLogsDto.LogUserid = webSessionContext?.UserId;
                // The session id is recorded only when a session context was found; otherwise an
                // empty string is stored.
                exceptionLogsDto.LogSessionId = webSessionContext != null ? context.Session.Id : string.Empty;

                ExceptionLogDetailVo exceptionLogDetailVo = new ExceptionLogDetailVo();

                exceptionLogDetailVo.ExceptionVos = exceptionVos;
                // Session serialization has its own try. A failure here is only logged, and the
                // record is still inserted without SessionContextSerialized.
                try
                {
                    if (webSessionContext != null)
                    {
                        SessionContext sessionContext = new SessionContext(webSessionContext.ToSessionContext());
                        exceptionLogDetailVo.SessionContextSerialized = SerializationUtil.InvokeMethods(sessionContext);
                    }
                }
                catch (Exception e)
                {
                    Log.Fatal("Exception CommonAppGlobalAsax.Application_Error() while serializing session context. Exception :"
                        + e?.ToString(), e);
                }

                // The detail holds the exception entries and, when available, the serialized
                // session, so both end up in the one LogDetail value.
                exceptionLogsDto.LogDetail = SerializationUtil.InvokeMethods(exceptionLogDetailVo);

                exceptionLogsDto.LastPageUrl = lastPageUrl;

                _ExceptionLogsCommandService.insertExceptionLogsDto(exceptionLogsDto, webSessionContext?.ToSessionContext());
            }
            catch (Exception e)
            {
                // The partly filled DTO is serialized into the message, which keeps whatever was
                // gathered before the failure. The rethrow is caught by the inner catch in Invoke.
                Log.Fatal("Exception in CommonAppGlobalAsax.Application_Error. Exception details:"
                    + e?.ToString()
                    + ";\n Serialized ExceptionLogsDto:"
                    + SerializationUtil.SerializeObject(exceptionLogsDto), e);
                throw;
            }
            // Only reached when the insert returned without throwing.
            Log.Information("Exiting CommonAppGlobalAsax.Application_Error().");
        }
    }
}
