/*
 * Result of one health check; Json.NET writes its properties as status, label and name, and the
 * checkers here use 0 for pass and -1 for fail.
 */
using Newtonsoft.Json;


namespace Utility.Standard.HealthInfo.vo
{
    public class HealthCheckerOutputVO
    {
        [JsonProperty(PropertyName = "status")]
        public int Status { get; set; }
        [JsonProperty(PropertyName = "label")]
        public string Label { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
