/*
 * Holds one customer tab's summary: a nullable account number limited to nine numeric characters,
 * and status code, status date, license status and outstanding amount as strings. Nine characters
 * keep the number inside int range, because 999,999,999 is below int.MaxValue.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Customer
{
    public class CustomerIFTAtabVM : BaseViewModel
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
