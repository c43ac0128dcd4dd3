using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
  /// <summary>
  /// No list is initialised here, so each is null until assigned. EVREVANCodeDistibution and
  /// glCodeDistibution are separate lists of the same type.
  /// </summary>
  public class CashDrawerTransReportCartDetailVO
  {
    public List<GLCodeDistibution> EVREVANCodeDistibution { get; set; }
    public List<PaymentDetails> paymentDetails { get; set; }
    public string CashDrawerId { get; set; }
    public string CashDrawerUserId { get; set; }
    public string ServiseLoc { get; set; }
    public int CustomerNo { get; set; }
    public string LegalName { get; set; }
    public string cartNo { get; set; }
    public bool ispopup { get; set; }
    public List<GLCodeDistibution> glCodeDistibution { get; set; }
    public List<CartDetails> cartDetails { get; set; }
    public string PaymentCurrencyType { get; set; }

  }
}
