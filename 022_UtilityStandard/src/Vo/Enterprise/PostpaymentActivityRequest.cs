/*
 * A request carrying cart, invoice, user, location, delivery, quarterly-plan and batch flags for
 * post-payment processing. Every property has both DataMember and an explicit JsonProperty key.
 * The Newtonsoft.Json key is fixed by that string, while DataContractSerializer uses the C#
 * property name. Renaming a property changes only the latter.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Utility.Standard.Vo.Enterprise
{
    [DataContract]
    public class PostpaymentActivityRequest
    {
        [DataMember]
        [JsonProperty(PropertyName = "workStationId")]
        public string WorkStationId { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "cartId")]
        public int CartId { get; set; }
        /// <summary>
        /// The JSON keys are not a uniform lowercase of the property names: "processUserID",
        /// "iPAddress" and "isinternal" keep their own casing. A client must send exactly these
        /// strings for Newtonsoft.Json to bind them reliably.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "processUserID")]
        public string ProcessUserID { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "locationId")]
        public string LocationId { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "deliveryTxt")]
        public string DeliveryTxt { get; set; }
        /// <summary>
        /// InvoiceId, FinTransId, TransId, SessionNbr and CashDrawId are non-nullable ints, so a
        /// missing value arrives as 0.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "invoiceId")]
        public int InvoiceId { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "deliveryType")]
        public string DeliveryType { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "fromApp")]
        public string FromApp { get; set; }
        /// <summary>
        /// PaymentDate is a plain string with no parsing here, so its format depends entirely on
        /// the sender and receiver.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "paymentDate")]
        public string PaymentDate { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "userLangPref")]
        public string UserLangPref { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "finTransId")]
        public int FinTransId { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "transId")]
        public int TransId { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "sessionNbr")]
        public int SessionNbr { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "mainFrameUserId")]
        public string MainFrameUserId { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "iPAddress")]
        public string IPAddress { get; set; }
        /// <summary>
        /// IsQuarterlyPayment, PlanNo and RemainingQuarters are set together for a quarterly plan.
        /// RemainingQuarters has no initializer and stays null when omitted.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "isQuarterlyPayment")]
        public bool IsQuarterlyPayment { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "planNo")]
        public string PlanNo { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "remainingQuarters")]
        public List<string> RemainingQuarters { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "isinternal")]
        public bool Isinternal { get; set; }
        /// <summary>
        /// MergePermitReportPath and ScriptToOpenActiveXForCredential use the same JSON keys as the
        /// matching properties on PostPaymentActivityResponse, so values can be copied across by
        /// name.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "mergePermitReportPath")]
        public string MergePermitReportPath { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "scriptToOpenActiveXForCredential")]
        public string ScriptToOpenActiveXForCredential { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "isLastInvRecord")]
        public bool IsLastInvRecord { get; set; }
        /// <summary>
        /// CashDrawId reads 0 when the payload omits it.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "cashDrawId")]
        public int CashDrawId { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "isFromPostPaymentSearch")]
        public bool IsFromPostPaymentSearch { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "officeId")]
        public string OfficeId { get; set; }
        /// <summary>
        /// The bool flags IsICCBatch, IsSkipRecord, IsLastInvRecord and IsFromPostPaymentSearch
        /// read false when absent from the payload.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "isICCBatch")]
        public bool IsICCBatch { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "isSkipRecord")]
        public bool IsSkipRecord { get; set; }

    }
}
