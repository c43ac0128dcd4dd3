/*
 * Action filter that checks each request for a Referer header. When the header is missing and the
 * route's displayPage is not in the comma-separated ExcludeDisplayPage list, it clears the session
 * and redirects to the general public timeout page, so the action does not run. Requests that
 * carry a Referer pass unchanged.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using System.Linq;
using System.Web;
using Microsoft.AspNetCore.Http.Extensions;
using Utility.Standard.Util;
using Utility.Core.Models.General;
namespace Utility.Core.MVC
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class SecurityURlCopyValidateAttribute : ActionFilterAttribute
    {
        /// <summary>
        /// Comma-separated displayPage values to skip; empty unless given through the constructor
        /// or the property.
        /// </summary>
        private string _excludeDisplayPage = string.Empty;
        private static AppLogger logger = new AppLogger(typeof(SecurityURlCopyValidateAttribute));


        public SecurityURlCopyValidateAttribute()
        {

        }

        /// <summary>
        /// Lets the attribute usage name the display pages that may be opened without a Referer.
        /// </summary>
        public SecurityURlCopyValidateAttribute(string  excludeDisplayPage)
        {
            ExcludeDisplayPage = excludeDisplayPage;
        }
  

    
        /// <summary>
        /// Display page in this property will be excluded from this attribute action during the execution
        /// </summary>
        public string ExcludeDisplayPage
        {
            get { return _excludeDisplayPage; }
            set { _excludeDisplayPage = value; }
        }




        /// <summary>
        /// Runs before the action; only a blank Referer leads to the session check, and nothing is
        /// done otherwise.
        /// </summary>
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {

            logger.debug("Entering SecurityUrlCopyValidateAttribute.OnActionExecuting()");
            string viewName = string.Empty;
            if (StringUtil.isBlank(filterContext.HttpContext.Request.Headers["Referer"].ToString()))
            {
                var displayPage = filterContext.RouteData.Values["displayPage"]?.ToString() + string.Empty;
                // Split with None keeps empty items, so the default empty setting yields one empty
                // entry that is also compared with displayPage.
                string[] excludePageArray = ExcludeDisplayPage.Split(new char[] { ','}, StringSplitOptions.None);
                if (!StringUtil.equalsIgnoreCaseOr(displayPage.Trim(), excludePageArray))
                {
                        logger.info("StringUtil.isBlank(filterContext.HttpContext.Request.Headers['Referer'].ToString()). UserId: " + filterContext.HttpContext.User.Identity.Name + ", url: " + (filterContext.HttpContext != null && filterContext.HttpContext.Request != null && filterContext.HttpContext.Request.Path != null ?  filterContext.HttpContext.Request.Path.ToString():""));
                        viewName = abandonSessionAndRedirectToLoginIfFail(filterContext);
                }
            }
            logger.debug("Exiting SecurityUrlCopyValidateAttribute.OnActionExecuting(). ViewName = " + viewName);
        }

        /// <summary>
        /// Setting filterContext.Result short-circuits the action. Both the HTTP session and
        /// Constants.UtilSettings are cleared before the redirect is set, and the returned view
        /// name serves only the exit log line.
        /// </summary>
        private static string abandonSessionAndRedirectToLoginIfFail(ActionExecutingContext filterContext)
        {
            filterContext.HttpContext.Session.Clear();
            Constants.UtilSettings.ClearSession();
            var timeOutModel = new TimeoutModel();
            ViewResult viewResult = new ViewResult();
            viewResult.ViewName = "~/Views/GeneralPublic/TimeOut.cshtml";
            filterContext.Result = viewResult;
            filterContext.Result = new RedirectResult(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/GeneralPublic/ProcessRequest/" + ControllerConstants.GeneralPublic.DisplayPage.TimeOut.ToString());
            return viewResult.ViewName;
        }
    }
}
