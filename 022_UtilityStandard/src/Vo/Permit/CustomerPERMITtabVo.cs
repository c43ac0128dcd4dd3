/*
 * Flat holder of a customer's insurance details: a nullable Can value, company name, expiry date,
 * policy number, combined liability and status.
 */
namespace Utility.Standard.Vo.Permit
{
    public class CustomerPERMITtabVo
    {
        public int? Can { get; set; }
        public string InsCompanyName { get; set; }
        public string InsExpDt { get; set; }
        public string InsPolicyNbr { get; set; }
        public string CombLiability { get; set; }
        public string status { get; set; }
    }
}
