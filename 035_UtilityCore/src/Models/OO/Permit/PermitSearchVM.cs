/*
 * Holds the search criteria for a permit lookup screen. It has six text fields, each labelled from
 * AppResources and tagged with input rules, and two flags the page reads to choose which grids to
 * show. Every criterion is a string, so numeric ones such as the account number stay text rather
 * than failing to bind. Fields left unset are null, and both flags default to false.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using static Utility.Core.Util.cBaseTextboxFilterAttribute;
using static Utility.Core.Util.cRangeAttribute;
using static Utility.Core.Util.cTextboxFilterAttribute;
using static Utility.Core.Util.cTextBoxMaxlengthAttribute;

namespace Utility.Core.Models.OO.Permit
{
    public class PermitSearchVM : OOBaseViewModel
    {
        /// <summary>
        /// The label is the AppResources property named by nameof, so renaming that resource breaks
        /// the build rather than the page.
        /// </summary>
        [Display(Name = nameof(AppResources.lblAccountNo), ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(RangeType.AccountNo)]
        [cTextBoxMaxlength(MaxLengthType.AccountNo)]
        public string accountNo { get; set; }

        [Display(Name = nameof(AppResources.lblUSDotNo), ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(MaxLengthType.UsdotNo)]
        [cRange(RangeType.UsdotNo)]
        public string UsdotNo { get; set; }

        [Display(Name = nameof(AppResources.lblTin), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(MaxLengthType.TIN)]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(RangeType.TIN)]
        public string Tin { get; set; }

        [Display(Name = nameof(AppResources.lblAccountName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(MaxLengthType.LegalName)]
        public string LegalName { get; set; }

        [Display(Name = nameof(AppResources.lblDbaName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(MaxLengthType.LegalName)]
        public string DbaName { get; set; }

        [Display(Name = nameof(AppResources.lblPermitNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(MaxLengthType.PermitNo)]
        public string PermitNo { get; set; }

        /// <summary>
        /// Both flags default to false, so neither grid is flagged for display until code sets
        /// them.
        /// </summary>
        public bool isDisplayGrid { get; set; }

        public bool isDisplayCopyFromGrid { get; set; }
    }
}
