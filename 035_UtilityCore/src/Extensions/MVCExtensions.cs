/*
 * Helpers for ASP.NET Core MVC code: spotting AJAX requests, rebuilding a request's absolute URL,
 * opening a form without an antiforgery argument, and writing an uploaded file to disk. Each
 * helper is a stateless static extension. The IHttpContextAccessor overload of IsAjax forwards to
 * the HttpRequest overload, so both apply the same rules.
 */
namespace Utility.Core.Extensions
{
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using System;
    using System.IO;

    /// <summary>
    /// MVCExtensions
    /// </summary>
    public static class MVCExtensions
    {
        /// <summary>
        /// Returns whether the request was an AJAX one
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static bool IsAjax(this HttpRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            // ASP.NET MVC framework
            if (request.Method == HttpMethods.Post && request.HasFormContentType && request.Form["X-Requested-With"] == "XMLHttpRequest") return true;

            // Otherwise only the first value of the header decides. A missing header, or a first
            // value that differs, gives false.
            if (request.Headers["x-requested-with"].Count > 0
                && request.Headers["x-requested-with"][0] == "XMLHttpRequest")
                return true;

            return false;
        }

        /// <summary>
        /// IsAjax
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static bool IsAjax(this IHttpContextAccessor request)
        {
            return IsAjax(request.HttpContext.Request);
        }

        /// <summary>
        /// UrlOriginalString
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string UrlOriginalString(this HttpRequest request)
        {
            UriBuilder uriBuilder = new UriBuilder();

            uriBuilder.Scheme = request.Scheme;
            uriBuilder.Host = request.Host.Host;
            uriBuilder.Port = request.Host.Port.HasValue ? request.Host.Port.Value : -1;
            uriBuilder.Path = request.Path;

            if (request.QueryString.HasValue)
            {
                uriBuilder.Query = request.QueryString.ToUriComponent();
            }

            return uriBuilder.Uri.ToString();
        }

        /// <summary>
        /// BeginForm
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="actionName"></param>
        /// <param name="controllerName"></param>
        /// <param name="routeValues"></param>
        /// <param name="method"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcForm BeginForm(this IHtmlHelper htmlHelper, string actionName, string controllerName,
            object routeValues, FormMethod method, object htmlAttributes)
        {
            // Passing null for the antiforgery argument leaves the choice to the framework default
            // instead of forcing a token on or off.
            return htmlHelper.BeginForm(actionName, controllerName, routeValues, method, null, htmlAttributes);
        }

        /// <summary>
        /// SaveAs
        /// </summary>
        /// <param name="formFile"></param>
        /// <param name="filePath"></param>
        public static void SaveAs(this IFormFile formFile, string filePath)
        {
            // FileMode.Create overwrites any existing file at the path. The using block closes the
            // stream once the upload has been copied.
            using (FileStream outputFileStream = new FileStream(filePath, FileMode.Create))
            {
                formFile.CopyTo(outputFileStream);
            }
        }
    }
}
