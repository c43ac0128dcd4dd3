/*
 * Holds a nullable account number with status, status date, license status and outstanding total,
 * all kept as strings.
 */
namespace Utility.Standard.Vo.FTAX
{
  public class CustomerFTAXtabVo
  {
    public int? Can { get; set; }
    public string StatusCode { get; set; }
    public string StatusEffDate { get; set; }

    public string LicensStatus { get; set; }
    public string TotalOutstandingDue { get; set; } 

  }
}
