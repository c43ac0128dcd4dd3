/*
 * Carries the request to remove one invoice from a cart. The JsonProperty attributes fix the
 * camel-case JSON names that Json.NET reads and writes, whatever the C# property names are.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;


namespace Utility.Standard.Vo.Enterprise
{
    [DataContract]
    [Serializable()]
    public class RemoveInvoiceFromCartRequestVo
    {

        [JsonProperty("invoiceNbr")]
        public string InvoiceNbr { get; set; }

        [JsonProperty("userId")]
        public string UserId { get; set; }

        [JsonProperty("workStationId")]
        public string WorkStationId { get; set; }

        [JsonProperty("officeId")]
        public string OfficeId { get; set; }

        [JsonProperty("localeLanguage")]
        public string LocaleLanguage { get; set; }
    }
}
