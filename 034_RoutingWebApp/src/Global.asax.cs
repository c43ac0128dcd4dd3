using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.vo;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;

namespace RoutingWebApp
{
    public class Global : System.Web.HttpApplication
    {
        private static AppLogger logger = new AppLogger(typeof(Global));
        void Application_Start(object sender, EventArgs e)
        {
            // Code that runs on application startup

        }

        void Application_End(object sender, EventArgs e)
        {
            //  Code that runs on application shutdown

        }

        /// <summary>
        /// Records every unhandled error with its whole inner-exception chain and the session
        /// context, then sends the user to ErrorPage, which reads the record back by session id.
        /// </summary>
        protected void Application_Error(object sender, EventArgs e)
        {

            var sessionContext = UtilSettings.SessionContext;
            ExceptionLogsDto exceptionLog = new ExceptionLogsDto();
            try
            {
               
                // Errors for missing static files are skipped so they neither create log rows nor
                // redirect.
                if (Server.GetLastError() != null && !StringUtil.equalsIgnoreCase(Server.GetLastError().Message, "File does not exist."))
                {
                    var exceptionList = new List<ExceptionVo>();
                    // Walks from the outer exception inward; the list order is what ErrorPage
                    // shows and logs.
                    for (var exception = Server.GetLastError(); exception != null; exception = exception.InnerException)
                    {
                        ExceptionVo vo = new ExceptionVo();
                        vo.Message = exception.Message;
                        vo.StackTrace = exception.StackTrace;
                        vo.HelpLink = exception.HelpLink;
                        vo.Source = exception.Source;
                        if (exception.TargetSite != null)
                        {
                            vo.TargetSite = exception.TargetSite.ToString();
                        }
                        exceptionList.Add(vo);
                    }



                    exceptionLog.AppType = GenUtil.Util.AppType.OO;
                    exceptionLog.LogUserid = sessionContext != null && sessionContext.UserId != null ? sessionContext.UserId.ToUpper().Trim() : string.Empty;
                    exceptionLog.LogSessionId = HttpContext.Current.Session != null && HttpContext.Current.Session.SessionID != null ? HttpContext.Current.Session.SessionID : string.Empty;
                    // This value and LastPageUrl are overwritten below; the stored detail is the
                    // serialized ExceptionLogDetailVo and the stored URL is the request path
                    // without query string.
                    exceptionLog.LogDetail = GenUtil.Util.AppUtil.InvokeMethods(exceptionList);
                    exceptionLog.LastPageUrl = Request.RawUrl;
                    

                    ExceptionLogDetailVo logDetailVo = new ExceptionLogDetailVo();
                    logDetailVo.ExceptionVos=exceptionList;
                    try
                    {
                        // A failure to serialize the session context is logged but does not stop
                        // the error record from being saved.
                        if (sessionContext !=null)
                        { logDetailVo.SessionContextSerialized = GenUtil.Util.SerializationUtil.InvokeMethods(sessionContext); }
                    }
                    catch (Exception e1) {
                        logger.fatal("Exception Global.Application_Error() while serializing session context. Exception :" + e1, e1); }
                    exceptionLog.LogDetail = GenUtil.Util.SerializationUtil.InvokeMethods(logDetailVo);
                    exceptionLog.LastPageUrl = HttpContext.Current.Request.Path;

                    //By passing this object we are inserting dto data into ExceptionLogTable
                    GenServiceFactory.getExceptionLogsService().insertExceptionLogsDto(exceptionLog);

                    //In .Net after an error has been processed by an exception page, the error may later clear. Call ClearError to explicitly clear it.
                    HttpContext.Current.ClearError();

                    // ClearError must come before this redirect, otherwise ASP.NET goes on to its
                    // own error handling instead of ErrorPage.
                    Response.Redirect("~/ErrorPage.aspx");
                }




            }
            catch (Exception ex)
            {
                // If logging itself fails, the dto is written to the file log and the exception is
                // rethrown, so ASP.NET's default error handling takes over.
                logger.fatal("Exception in Global.Application_Error. Exception details:" + ex + ";\n Serialized ExceptionLogsDto:" + SerializationUtil.SerializeObject(exceptionLog), ex);
                throw;
            }
            logger.info("Exiting Global.Application_Error().");
        }

        void Session_Start(object sender, EventArgs e)
        {
            // Code that runs when a new session is started

        }

        void Session_End(object sender, EventArgs e)
        {
            // Code that runs when a session ends. 
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer 
            // or SQLServer, the event is not raised.

        }

    }
}
