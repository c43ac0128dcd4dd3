/*
 * Supplies the request culture from a value stored in the user's session, for use by ASP.NET Core
 * request localization.
 */
namespace Utility.Core.Middleware
{
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Microsoft.AspNetCore.Localization;
    using Newtonsoft.Json;
    using System.Threading.Tasks;
    using Utility.Standard.Util;

    /// <summary>
    /// RequestCultureProviderMiddleware
    /// </summary>
    public class RequestCultureProviderMiddleware : RequestCultureProvider
    {
        /// <summary>
        /// DetermineProviderCultureResult
        /// </summary>
        /// <param name="httpContext"></param>
        /// <returns></returns>
        public override Task<ProviderCultureResult> DetermineProviderCultureResult(HttpContext httpContext)
        {
            var sessionFeture = httpContext.Features.Get<ISessionFeature>();

            // The session value is stored as a JSON string. For example, a stored "fr-FR" with its
            // quotes deserializes to fr-FR, which becomes the culture result.
            string? userCultureSource = sessionFeture != null ? sessionFeture.Session.GetString("MCS:UserCulture") : string.Empty;
            string deSerializedString = string.IsNullOrEmpty(userCultureSource) ? string.Empty
                : JsonConvert.DeserializeObject<string>(userCultureSource);

            // A null result tells the localization middleware that this provider found nothing, so
            // the next provider or the default culture is used.
            if (StringUtil.isEmpty(deSerializedString))
                return Task.FromResult<ProviderCultureResult>(null);
            else
                return Task.FromResult<ProviderCultureResult>(new ProviderCultureResult(deSerializedString));
        }
    }
}
