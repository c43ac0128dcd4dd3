/*
 * Serves as a data-contract base that carries a user id and password. AddToCartRequest and
 * CartStatusRequest inherit it and serialize both members with their own.
 */
using System.Runtime.Serialization;

using Unity;

using Utility.Standard.Util;

namespace Utility.Standard.Vo.Enterprise
{
  [DataContract]
  public class AbstractBaseRequest
  {
    private string userId;
    private string password;

    [DataMember]
    public string UserId
    {
      get { return userId; }
      set { userId = value; }
    }
    [DataMember]
    public string Password
    {
      get { return password; }
      set { password = value; }
    }
  }
}
