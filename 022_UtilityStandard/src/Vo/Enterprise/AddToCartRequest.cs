/*
 * Carries what is needed to add an invoice to a cart: invoice and account numbers, workstation and
 * location context, session links, a return URL and an array of payment lines. Because it extends
 * AbstractBaseRequest, the serialized contract also includes UserId and Password. With no Order
 * set, DataContractSerializer writes the base members first and then orders each class's members
 * alphabetically.
 */
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Enterprise
{
  [DataContract]
  public class AddToCartRequest : AbstractBaseRequest
  {
    /// <summary>
    /// Integer members default to 0 when never set or when the serialized input leaves them out, so
    /// 0 cannot be told apart from unset.
    /// </summary>
    private int invoiceNbr;
    private int can;
    private string appType;
    private string processUserId;
    private string finPayData;
    private string workStationId;
    private string locationId;
    private string function;
    private string functionDesc;
    private string returnUrl;
    private int dependentSessionId;
    private int priority;
    private string postPayFlag;
    /// <summary>
    /// Held as a string, not a DateTime, so this class does no date parsing or format check.
    /// </summary>
    private string transExpDate;
    private int sessionId;
    private AddToCartPaymentDetails[] addToCartPaymentDetailList;

    [DataMember]
    public int InvoiceNbr
    {
      get { return invoiceNbr; }
      set { invoiceNbr = value; }
    }
    [DataMember]
    public int Can
    {
      get { return can; }
      set { can = value; }
    }
    [DataMember]
    public string AppType
    {
      get { return appType; }
      set { appType = value; }
    }
    [DataMember]
    public string ProcessUserId
    {
      get { return processUserId; }
      set { processUserId = value; }
    }
    [DataMember]
    public string FinPayData
    {
      get { return finPayData; }
      set { finPayData = value; }
    }
    [DataMember]
    public string WorkStationId
    {
      get { return workStationId; }
      set { workStationId = value; }
    }
    [DataMember]
    public string LocationId
    {
      get { return locationId; }
      set { locationId = value; }
    }
    [DataMember]
    public string Function
    {
      get { return function; }
      set { function = value; }
    }
    [DataMember]
    public string FunctionDesc
    {
      get { return functionDesc; }
      set { functionDesc = value; }
    }
    [DataMember]
    public string ReturnUrl
    {
      get { return returnUrl; }
      set { returnUrl = value; }
    }

    [DataMember]
    public int DependentSessionId
    {
      get { return dependentSessionId; }
      set { dependentSessionId = value; }
    }
    [DataMember]
    public int Priority
    {
      get { return priority; }
      set { priority = value; }
    }
    /// <summary>
    /// The property is spelled PostpayFlag while its field is postPayFlag; the serialized member
    /// name comes from the property, so both ends must use PostpayFlag.
    /// </summary>
    [DataMember]
    public string PostpayFlag
    {
      get { return postPayFlag; }
      set { postPayFlag = value; }
    }
    [DataMember]
    public string TransExpDate
    {
      get { return transExpDate; }
      set { transExpDate = value; }
    }
    [DataMember]
    public int SessionId
    {
      get { return sessionId; }
      set { sessionId = value; }
    }

    /// <summary>
    /// Null until assigned; each element is one AddToCartPaymentDetails line, and the array may be
    /// empty.
    /// </summary>
    [DataMember]
    public AddToCartPaymentDetails[] AddToCartPaymentDetailList
    {
      get { return addToCartPaymentDetailList; }
      set { addToCartPaymentDetailList = value; }
    }
  }
}
