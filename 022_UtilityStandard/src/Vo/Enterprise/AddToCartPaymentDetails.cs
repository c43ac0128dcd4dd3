/*
 * Describes one payment line of an add-to-cart request: a pay type, an amount and a GL code.
 * AddToCartRequest holds an array of these.
 */
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Enterprise
{
  [DataContract]
  public class AddToCartPaymentDetails
  {
    private string payType;
    /// <summary>
    /// Decimal avoids binary floating-point rounding on amounts and stays 0 when never set.
    /// </summary>
    private decimal amount;
    private string glCode;

    [DataMember]
    public string PayType
    {
      get { return payType; }
      set { payType = value; }
    }
    [DataMember]
    public decimal Amount
    {
      get { return amount; }
      set { amount = value; }
    }
    [DataMember]
    public string GlCode
    {
      get { return glCode; }
      set { glCode = value; }
    }
  }
}
