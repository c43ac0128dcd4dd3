/*
 * Carries the fields of a cart maintenance request, each mapped to a JSON name for Newtonsoft.Json
 * and marked as a data-contract member. Every property is declared with new. Where
 * AbstractBaseRequest has a member with the same name, this one hides it, so code holding the
 * object as AbstractBaseRequest reads and writes the base member, a separate value. Several JSON
 * names differ from the property names, and DataMember sets no Name, so the two serializers use
 * different keys for the same value.
 */
using GenUtil.Dto.Enterprise;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace GenUtil.Dto.vo
{
    [DataContract]
    public class MaintainCartRequest : AbstractBaseRequest
    {
        /// <summary>
        /// Newtonsoft.Json writes this as "appCan", but the data-contract serializer writes it as
        /// "Can"; SessionNbr and InvoiceNbr follow the same "app" prefix pattern.
        /// </summary>
        [JsonProperty("appCan")]
        [DataMember]
        new public int Can { get; set; }
        [JsonProperty("SrvcProviderCan")]
        [DataMember]
        new public int SrvcProviderCan { get; set; }
        [JsonProperty("appSessionNbr")]
        [DataMember]
        new public int SessionNbr { get; set; }
        [JsonProperty("locId")]
        [DataMember]
        new public string LocId { get; set; }
        /// <summary>
        /// The JSON key is "workstationId" with a lower-case s, unlike the property name
        /// WorkStationId.
        /// </summary>
        [JsonProperty("workstationId")]
        [DataMember]
        new public string WorkStationId { get; set; }
        [JsonProperty("appType")]
        [DataMember]
        new public string AppType { get; set; }
        [JsonProperty("srvcTransType")]
        [DataMember]
        new public string SrvcTransType { get; set; }
        [JsonProperty("cartStatus")]
        [DataMember]
        new public string CartStatus { get; set; }
        [JsonProperty("vinOrDlNo")]
        [DataMember]
        new public string VinOrDlNo { get; set; }
        [JsonProperty("plateNbr")]
        [DataMember]
        new public string PlateNbr { get; set; }
        [JsonProperty("userType")]
        [DataMember]
        new public string UserType { get; set; }
        [JsonProperty("appInvoiceNbr")]
        [DataMember]
        new public int InvoiceNbr { get; set; }
        [JsonProperty("officeId")]
        [DataMember]
        new public string OfficeId { get; set; }
        [JsonProperty("depInvId")]
        [DataMember]
        new public int DepInvId { get; set; }
        [JsonProperty("payAmt")]
        [DataMember]
        new public string PayAmt { get; set; }
        [JsonProperty("finTransData")]
        [DataMember]
        new public string FinTransData { get; set; }
        [JsonProperty("function")]
        [DataMember]
        new public string Function { get; set; }
        [JsonProperty("functionDesc")]
        [DataMember]
        new public string FunctionDesc { get; set; }
        [JsonProperty("processUserId")]
        [DataMember]
        new public string ProcessUserId { get; set; }
        /// <summary>
        /// The JSON key "srvcTransFeeDtos" drops the Mv prefix of the property name.
        /// </summary>
        [JsonProperty("srvcTransFeeDtos")]
        [DataMember]
        new public System.Collections.Generic.List<MvSrvcTransFeeDto> MvSrvcTransFeeDtos { get; set; }
    }
}
