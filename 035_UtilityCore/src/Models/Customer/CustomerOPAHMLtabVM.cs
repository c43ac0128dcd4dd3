/*
 * Holds one customer tab's status header: a nullable account number from a numeric field capped at
 * nine characters, and status code, effective date, license status and amount due as strings. Any
 * nine-digit value fits an int, because 999,999,999 is below 2,147,483,647.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
namespace Utility.Core.Models.Customer
{
    public class CustomerOPAHMLtabVM : BaseViewModel
    {

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? Can { get; set; }

        public string StatusCode { get; set; }

        public string StatusEffDate { get; set; }

        public string LicenseStatus { get; set; }

        public string TotalOutstandingDue { get; set; }
    }
}
