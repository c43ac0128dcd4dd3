/*
 * Adds a status string to the shared response status and error fields.
 */
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Enterprise
{
  [DataContract]
  public class CartStatusResponse:AbstractBaseResponse
  {
    [DataMember]
    public string Status { get; set; }
  }
}
