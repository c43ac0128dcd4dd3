/*
 * Holds account search inputs, each declared with a display label, a numeric-only filter, a range
 * type and a nine-character limit, plus a grid flag. It also defines a separate request type that
 * pairs a customer search type with its value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using static Utility.Core.Util.cBaseTextboxFilterAttribute;
using static Utility.Core.Util.cRangeAttribute;
using static Utility.Core.Util.cTextBoxMaxlengthAttribute;

namespace Utility.Core.Models.IRPAccount
{
    public class AccountSearchVM : BaseViewModel
    {
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblAccountNo), ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(RangeType.AccountNo)]
        [cTextBoxMaxlength(9)]
        public Int32? AccountNo { get; set; }

        /// <summary>
        /// The filter is numeric but the type is string, so leading zeros are kept and no integer
        /// conversion takes place on binding.
        /// </summary>
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblMCECustomerID), ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(RangeType.MCECustomerID)]
        [cTextBoxMaxlength(9)]
        public string MCECustomerID { get; set; }

        /// <summary>
        /// The range check here reuses RangeType.TIN, and NSCNu below reuses RangeType.UsdotNo.
        /// Label and range type are set independently, so changing one does not change the other.
        /// </summary>
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblParentRn), ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(RangeType.TIN)]
        [cTextBoxMaxlength(9)]
        public string MVID { get; set; }

        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblNSCNu), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(RangeType.UsdotNo)]
        public Int32? NSCNu { get; set; }

        public bool isDisplayCustGrid { get; set; }
    }

    /// <summary>
    /// This Api requires request body in form payload structure.
    /// </summary>
    public class MCECustomerInquirySearch
    {
        /// <summary>
        /// custSearchType selects which identifier custSearchValue holds. The value is a plain
        /// string whatever the type, and this class performs no per-type check on it.
        /// </summary>
        public Standard.Vo.MCE.MCECustomerInquirySearchTypes custSearchType { get; set; }
        public string custSearchValue { get; set; }

    }
}
