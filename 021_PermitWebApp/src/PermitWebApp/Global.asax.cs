/*
 * Handles application-wide events: startup registers the Web API configuration, and an unhandled
 * error becomes an exception log record that is saved through the exceptions service before the
 * user is redirected to the error page. The error handler walks the whole inner-exception chain,
 * adds user, session and URL details, and serializes the chain and the session context into the
 * record. Errors whose message is "File does not exist." skip all of this and fall through to
 * ASP.NET's normal handling. The other event handlers are empty.
 */
using GenUtil.Dto;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenServiceLayer.service;
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Collections.Generic;
using GenServiceLayer.Util;

namespace PermitWebApp
{
    public class Global : HttpApplication
    {
        /// <summary>
        /// Shared by all requests; it logs failures inside the error handler and its exit message.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(Global));

        protected void Application_Start(object sender, EventArgs e)
        {
            // Code that runs on application startup
            System.Web.Http.GlobalConfiguration.Configure(WebApiConfig.Register);

        }

        protected void Session_Start(object sender, EventArgs e)
        {
       
        }
 
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
  
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
           
        }

        protected void Application_Error(object sender, EventArgs e)
        {

            // Read before the try so it serves both the user id and the serialization below; it
            // may be null, and each use checks for that.
            SessionContext sessionContext = UtilSettings.SessionContext;
            ExceptionLogsDto exceptionLogsDto = new ExceptionLogsDto();
            try
            {
               Exception exception = Server.GetLastError();
                if (Server.GetLastError() != null && !StringUtil.equalsIgnoreCase(Server.GetLastError().Message,"File does not exist."))
                {
                    List<ExceptionVo> exceptions = new List<ExceptionVo>();
                    // Walks from the outermost exception inward, so a page error wrapping one
                    // inner exception yields two entries, outer first.
                    while (exception != null)
                    {
                        ExceptionVo innerExceptionVo = new ExceptionVo();
                        innerExceptionVo.Message = exception.Message;
                        innerExceptionVo.StackTrace = exception.StackTrace;
                        innerExceptionVo.HelpLink = exception.HelpLink;
                        innerExceptionVo.Source = exception.Source;
                        if (exception.TargetSite != null)
                        {
                            innerExceptionVo.TargetSite = exception.TargetSite.ToString();
                        }
                        exceptions.Add(innerExceptionVo);
                        exception = exception.InnerException;
                    }

                    exceptionLogsDto.AppType = AppType.OO;
                    // The user id is stored upper-cased and trimmed, so " abc " becomes "ABC";
                    // with no session context or user id it is empty.
                    exceptionLogsDto.LogUserid = sessionContext != null && sessionContext.UserId != null ? sessionContext.UserId.ToUpper().Trim() : String.Empty;
                    // The failing request may have no session, so the id falls back to empty.
                    exceptionLogsDto.LogSessionId = HttpContext.Current.Session != null && HttpContext.Current.Session.SessionID != null ? HttpContext.Current.Session.SessionID : String.Empty;
                    exceptionLogsDto.LogDetail = AppUtil.InvokeMethods(exceptions);

                    exceptionLogsDto.LastPageUrl = Request.RawUrl;
                    ExceptionLogDetailVo exceptionLogDetailVo = new ExceptionLogDetailVo();
                    exceptionLogDetailVo.ExceptionVos = exceptions;
                    // Serializing the session context is optional: a failure here is logged, and
                    // the record is still saved without it.
                    try
                    {
                        if (sessionContext != null)
                        {
                            exceptionLogDetailVo.SessionContextSerialized = SerializationUtil.InvokeMethods(sessionContext);
                        }
                    } catch (Exception exe)
                    {
                        logger.fatal("Exception Global.Application_Error() while serializing session context. Exception :" + exe, exe);
                    }
                    exceptionLogsDto.LogDetail = SerializationUtil.InvokeMethods(exceptionLogDetailVo);
                    exceptionLogsDto.LastPageUrl = HttpContext.Current.Request.Path;

                    GenServiceFactory.getExceptionLogsService().insertExceptionLogsDto(exceptionLogsDto);
                    // Clearing the error stops ASP.NET from rendering its own error page, so the
                    // redirect below is what the user gets.
                    HttpContext.Current.ClearError();

                    Response.Redirect("~/ErrorPage.aspx");

                }
            } catch (Exception exception)
            {

                // Logs the partly filled record for diagnosis, then rethrows so the original
                // failure still reaches ASP.NET.
                logger.fatal("Exception in Global.Application_Error. Exception details:" + exception+ ";\n Serialized ExceptionLogsDto:" + SerializationUtil.SerializeObject(exceptionLogsDto), exception);
                throw;
            } logger.info("Exiting Global.Application_Error().");


            
        }

        protected void Session_End(object sender, EventArgs e)
        {
        

        }

        protected void Application_End(object sender, EventArgs e)
        {
            //  Code that runs on application shutdown
        }
       
    }
}
