/*
 * Carries five values for one customer tab: the number as int?, and the status, date and amount
 * due as unformatted strings.
 */
namespace Utility.Standard.Vo.IFTA
{
    public class CustomerIFTAtabVo
    {
        public int? Can { get; set; }
        public string StatusCode { get; set; }
        public string StatusEffDate { get; set; }
        public string LicensStatus { get; set; }
        public string TotalOutstandingDue { get; set; }
    }
}
