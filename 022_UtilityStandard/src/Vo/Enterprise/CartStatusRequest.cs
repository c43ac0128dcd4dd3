/*
 * Requests a cart status for one business day and location, on top of the inherited credentials.
 */
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Enterprise
{
  [DataContract]
  public class CartStatusRequest : AbstractBaseRequest
  {
    [DataMember]
    public DateTime BusinessDay { get; set; }
    [DataMember]
    public string LocationId { get; set; }
  }
}
