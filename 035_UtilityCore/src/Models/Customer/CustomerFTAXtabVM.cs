/*
 * Holds the header values of one customer tab: a nullable account number from a digits-only field
 * of at most nine characters, plus status, effective date, license status and amount due as
 * display strings. Nine digits always fit an int, since 999,999,999 is below 2,147,483,647.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using Utility.Core.Util;

namespace Utility.Core.Models.Customer
{
    public class CustomerFTAXtabVM : BaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? Can { get; set; }

        public string StatusCode { get; set; }

        public string StatusEffDate { get; set; }

        public string LicensStatus { get; set; }

        public string TotalOutstandingDue { get; set; }
    }
}
