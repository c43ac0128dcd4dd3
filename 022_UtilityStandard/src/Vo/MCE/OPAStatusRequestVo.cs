/*
 * A flat status request: customer id, status code, effective date and authority type, all strings.
 */
namespace Utility.Standard.Vo.MCE
{
    public class OPAStatusRequestVo
    {
        public string CustomerID { get; set; }
        public string StatusCode { get; set; }
        public string EffectiveDate { get; set; }
        public string AuthorityType { get; set; }
    }
}
