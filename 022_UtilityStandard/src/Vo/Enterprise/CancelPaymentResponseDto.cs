/*
 * Returns the outcome of a cancel-payment call as an error code, a message and an AppErrors
 * object. It serializes under both data contract and Newtonsoft names.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Utility.Standard.Util;

namespace Utility.Standard.Vo.Enterprise
{
  [System.Serializable]
  [DataContract]
  public class CancelPaymentResponseDto
  {
    /// <summary>
    /// Starts as a new AppErrors, so Error is non-null on a new instance; the setter can still
    /// replace it with null.
    /// </summary>
    private AppErrors appErrors = new AppErrors();

    [DataMember]
    [JsonProperty(PropertyName = "errorCode")]
    public int ErrorCode { get; set; }

    [DataMember]
    [JsonProperty(PropertyName = "errorMsg")]
    public string ErrorMsg { get; set; }

    [DataMember]
    [JsonProperty(PropertyName = "appError")]
    public AppErrors Error { get => appErrors; set => appErrors = value; }
  }
}
