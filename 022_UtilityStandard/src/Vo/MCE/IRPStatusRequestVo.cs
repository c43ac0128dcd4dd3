/*
 * A flat status request for a customer fleet; every field, including the effective date and the
 * expiration year and month, is a plain string.
 */
namespace Utility.Standard.Vo.MCE
{
    public class IRPStatusRequestVo
    {
        public string CustomerID { get; set; }
        public string FleetNumber { get; set; }
        public string StatusCode { get; set; }
        public string EffectiveDate { get; set; }
        public string FleetExpirationYear { get; set; }
        public string FleetExpirationMonth { get; set; }
    }
}
