/*
 * Holds one permit tab's values: a nullable account number, with insurance company, expiry date,
 * policy number, combined liability and status all kept as strings.
 */
namespace Utility.Core.Models.Customer
{
    public class CustomerPERMITtabVM : BaseViewModel
    {

        public int? Can { get; set; }

        public string InsCompanyName { get; set; }

        public string InsExpDt { get; set; }

        public string InsPolicyNbr { get; set; }

        public string CombLiability { get; set; }

        public string status { get; set; }
    }
}
