using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

namespace PermitWebApp.Models.Api
{
    /// <summary>
    /// Body documented for the status lookup's 400, 401, 403, 404 and 500 responses.
    /// </summary>
    public class ApiErrorResponse
    {
        /// <summary>Correlation identifier tracking the request (present when available).</summary>
        [JsonProperty("correlationId")]
        public string CorrelationId { get; set; }

        /// <summary>Human-readable error message.</summary>
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
