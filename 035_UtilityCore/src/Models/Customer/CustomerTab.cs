/*
 * Holds the common header of a customer tab: a nullable account number from a digits-only field of
 * at most nine characters, and status code and effective date as strings.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Customer
{
    public class CustomerTab:BaseViewModel
    {

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? Can { get; set; }

        public string StatusCode { get; set; }

        public string StatusEffDate { get; set; }
        
    }
}
