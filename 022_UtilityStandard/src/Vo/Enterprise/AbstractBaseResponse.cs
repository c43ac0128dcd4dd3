/*
 * Holds the status code, status description, error message and error flag shared by responses such
 * as CartStatusResponse. The two error members also get fixed camel-case JSON names for
 * Newtonsoft.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Enterprise
{
  [DataContract]
  public class AbstractBaseResponse
  {
    [DataMember]
    public int ExecStatusCode { get; set; }
    [DataMember]
    public string ExecStatusDesc { get; set; }
    [JsonProperty("errorMessage")]
    [DataMember]
    public string ErrorMessage { get; set; }
    [JsonProperty("errorFlag")]
    [DataMember]
    public string ErrorFlag { get; set; }
  }
}
