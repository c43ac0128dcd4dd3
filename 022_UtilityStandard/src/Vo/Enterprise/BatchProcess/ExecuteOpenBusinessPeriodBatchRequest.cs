/*
 * Request for the open-business-period batch: locations, execution modes and business date, marked
 * for both DataContract and Newtonsoft.Json serialization with explicit JSON names locations,
 * executionmodes and busDt.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Enterprise.BatchProcess
{
    [Serializable]
    [DataContract]
    public class ExecuteOpenBusinessPeriodBatchRequest
    {
        [DataMember]
        [JsonProperty(PropertyName = "locations")]
        public string[] Locations { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "executionmodes")]
        public string[] Executionmodes { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "busDt")]
        public DateTime BusDt { get; set; }
    }
}
