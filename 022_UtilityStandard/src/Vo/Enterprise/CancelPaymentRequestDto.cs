/*
 * Carries the fields sent to cancel a payment in a cart. Newtonsoft serializes it under the
 * camel-case names set in the JsonProperty attributes.
 */
using Newtonsoft.Json;

namespace Utility.Standard.Vo.Enterprise
{
  public class CancelPaymentRequestDto
  {
    /// <summary>
    /// The C# name SessionId is written to JSON as sessionNbr, so code that matches on the wire
    /// name must use sessionNbr.
    /// </summary>
    [JsonProperty(PropertyName = "sessionNbr")]
    public int SessionId { get; set; }

    [JsonProperty(PropertyName = "srvcTransId")]
    public int SrvcTransId { get; set; }

    [JsonProperty(PropertyName = "userId")]
    public string UserId { get; set; }

    [JsonProperty(PropertyName = "workStationId")]
    public string WorkStationId { get; set; }

    [JsonProperty(PropertyName = "invoiceNbr")]
    public int InvoiceNbr { get; set; }

    [JsonProperty(PropertyName = "userLanguagePref")]
    public string UserLanguagePref { get; set; }

    /// <summary>
    /// The JSON name is iPAddress with exactly that casing, while the property is Ipaddress.
    /// </summary>
    [JsonProperty(PropertyName = "iPAddress")]
    public string Ipaddress { get; set; }

    [JsonProperty(PropertyName = "mainFrameUserId")]
    public string MainFrameUserId { get; set; }

    [JsonProperty(PropertyName = "officeId")]
    public string OfficeId { get; set; }

    [JsonProperty(PropertyName = "cartId")]
    public int CartId { get; set; }

    /// <summary>
    /// A bool defaults to false, so an unset value serializes as false.
    /// </summary>
    [JsonProperty(PropertyName = "isNotCartCleanUp")]
    public bool IsNotCartCleanUp { get; set; }

    [JsonProperty(PropertyName = "programGrp")]
    public string ProgramGrp { get; set; }
  }
}
