/*
 * Holds an account number and legal name, with current and previous amounts kept separately in CAD
 * and USD, an application type and an optional financial transaction id. All members are plain
 * get/set pairs over private fields.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Vo.Enterprise
{
  public class CancelPrepaidVo
  {
    private int accountNo;
    public int AccountNo { get { return accountNo; } set { accountNo = value; } }
    private string legalName;
    public string LegalName { get { return legalName; } set { legalName = value; } }
    private decimal currentAmtCAD;
    public decimal CurrentAmtCAD { get { return currentAmtCAD; } set { currentAmtCAD = value; } }
    private decimal currentAmtUSD;
    public decimal CurrentAmtUSD { get { return currentAmtUSD; } set { currentAmtUSD = value; } }
    private decimal prevoiusAmtUSD;
    public decimal PrevoiusAmtUSD { get { return prevoiusAmtUSD; } set { prevoiusAmtUSD = value; } }
    private decimal prevoiusAmtCAD;
    public decimal PrevoiusAmtCAD { get { return prevoiusAmtCAD; } set { prevoiusAmtCAD = value; } }
    private string applicationType;
    public string ApplicationType { get { return applicationType; } set { applicationType = value; } }
    /// <summary>
    /// Nullable so a missing transaction id reads as null, unlike the other numeric members, which
    /// default to 0.
    /// </summary>
    private int? finTransId;
    public int? FinTransId { get { return finTransId; } set { finTransId = value; } }
  }
}
