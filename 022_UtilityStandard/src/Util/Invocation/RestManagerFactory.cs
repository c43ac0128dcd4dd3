/*
 * Creates RestManager instances for callers that receive them through IRestManagerFactory.
 */
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;



namespace Utility.Standard.Util.Invocation
{
    public class RestManagerFactory : IRestManagerFactory
    {
        private IHttpContextAccessor _IHttpContextAccessor;
        public RestManagerFactory(IHttpContextAccessor httpContextAccessor)
        {
            this._IHttpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// Each call builds a new header dictionary holding only Accept: application/json, so
        /// headers added to one manager never reach another.
        /// </summary>
        public RestManager CreateRestManager()
        {
            Dictionary<string, string> dictHeaders = new Dictionary<string, string>();
            dictHeaders.Add("Accept", "application/json");
            RestManager restManager = new RestManager(dictHeaders);
            return restManager;
        }
    }
}
