/*
 * One flat request carrying a customer id, fleet number, status code, effective date and fleet
 * expiration year, all as strings.
 */
namespace Utility.Standard.Vo.MCE
{
    public class IFTAStatusRequestVo
    {
        public string CustomerID { get; set; }
        public string FleetNumber { get; set; }
        public string StatusCode { get; set; }
        public string EffectiveDate { get; set; }
        public string FleetExpirationYear { get; set; }
    }
}
